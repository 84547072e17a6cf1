// Stand-in for the backend server: a console program that serves the program's routes from the
// data file beside it, kept in memory until it stops.
using System;
using System.Configuration;
using System.IO;
using System.Threading;

namespace Servidor
{
    internal static class Program
    {
        private static void Main()
        {
            var url = ConfigurationManager.AppSettings["Url"];
            var dados = Dados.Carrega(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Dados.json"));
            using (var servidor = new ServidorHttp(dados))
            {
                servidor.Inicia(url);
                Console.WriteLine($"Servidor ouvindo em {url}");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
