using System;
using System.Configuration;
using System.Diagnostics;

namespace Facilities.classes
{
    /// <summary>
    /// Prints a written file with the command of the setting ComandoDeImpressao, which gets the
    /// file's path as its argument (for example lp).
    /// </summary>
    public static class ImpressorDeArquivo
    {
        public static string Comando { get; set; } = ConfigurationManager.AppSettings["ComandoDeImpressao"];

        /// <summary>
        /// Waits for the command, so a printer that refuses the file shows its error.
        /// </summary>
        public static void Imprime(string caminho)
        {
            if (string.IsNullOrWhiteSpace(Comando))
                throw new Exception("Nenhum comando de impressão configurado (ComandoDeImpressao)!");
            var inicio = new ProcessStartInfo(Comando, $"\"{caminho}\"") { UseShellExecute = false, RedirectStandardError = true };
            using (var processo = Process.Start(inicio))
            {
                var erro = processo.StandardError.ReadToEnd();
                processo.WaitForExit();
                if (processo.ExitCode != 0)
                    throw new Exception($"A impressão falhou: {erro}");
            }
        }
    }
}
