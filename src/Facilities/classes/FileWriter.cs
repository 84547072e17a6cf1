using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Facilities.classes
{
    /// <summary>
    /// Writes the files the program makes (PDF, spreadsheets) into the folder of the setting
    /// PastaDosArquivos (the system's temporary folder when empty) and opens them with the command
    /// of the setting VisualizadorDeArquivos (an empty command only writes the file).
    /// </summary>
    public static class FileWriter
    {
        public static string Pasta { get; set; } = ConfigurationManager.AppSettings["PastaDosArquivos"];
        public static string Visualizador { get; set; } = ConfigurationManager.AppSettings["VisualizadorDeArquivos"];

        /// <summary>
        /// Writes the content under the name (characters a file name cannot hold become "_"), by
        /// default a PDF named after the current time, and answers the file's path.
        /// </summary>
        public static string Write(MemoryStream conteudo, string nome = null)
        {
            var pasta = string.IsNullOrEmpty(Pasta) ? Path.Combine(Path.GetTempPath(), "PelviZa") : Pasta;
            Directory.CreateDirectory(pasta);
            nome = nome ?? $"{DateTime.Now:yyyyMMddHHmmssfff}.pdf";
            var caminho = Path.Combine(pasta, string.Concat(nome.Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c)));
            File.WriteAllBytes(caminho, conteudo.ToArray());
            return caminho;
        }

        /// <summary>
        /// Hands the file to the viewer command, without waiting for it.
        /// </summary>
        public static void Abre(string caminho)
        {
            if (!string.IsNullOrWhiteSpace(Visualizador))
                Process.Start(new ProcessStartInfo(Visualizador, $"\"{caminho}\"") { UseShellExecute = false });
        }
    }
}
