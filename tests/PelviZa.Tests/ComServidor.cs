using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using DataTransfer.DTO;
using Facilities.Caches;
using Facilities.classes;
using Servidor;
using WebserviceClients.Rest;
using WebserviceClients.Services;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PelviZa.Tests
{
    /// <summary>
    /// Each test gets its own server replacement, loaded from the data file, on a free loopback
    /// port that the client's UrlDoServidor setting is pointed at, and its own folder for the
    /// files the program writes; then it signs in.
    /// </summary>
    public abstract class ComServidor : IDisposable
    {
        private readonly ServidorHttp servidor;

        protected ComServidor(string usuario = "admin")
        {
            RestClient.Url = $"http://localhost:{PortaLivre()}/";
            Dados = Dados.Carrega(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Dados.json"));
            servidor = new ServidorHttp(Dados);
            servidor.Inicia(RestClient.Url);
            FileWriter.Pasta = Pasta;
            Entra(usuario, usuario);
            // The caches outlive a test: each test reads them again from its own server.
            foreach (var cache in typeof(Cache).GetProperties().Select(p => p.GetValue(null)).OfType<CacheBase>())
                cache.Carrega();
            CacheLocal.Usuarios = null;
            CacheLocal.Balancas = null;
            CacheLocal.Fazendas = null;
            CacheLocal.CentrosDeCustosAtivos = null;
            CacheLocal.NomesDeRequisitantesDeMateriais = null;
            CacheLocal.Especialidades = null;
        }

        protected static int PortaLivre()
        {
            var ouvinte = new TcpListener(IPAddress.Loopback, 0);
            ouvinte.Start();
            var porta = ((IPEndPoint)ouvinte.LocalEndpoint).Port;
            ouvinte.Stop();
            return porta;
        }

        /// <summary>
        /// The data the server works on, for a test to post its own movements.
        /// </summary>
        protected Dados Dados { get; }

        protected static void Entra(string usuario, string senha)
        {
            Login.Credenciais = new CredenciaisDTO { Usuario = usuario, Senha = senha };
            Login.Session = Autenticacao.Autentica(Login.Credenciais, false);
            RestClient.SessionId = Login.SessionId;
        }

        /// <summary>
        /// A folder of the test's own for the files the program writes (exports, receipts,
        /// tickets); it goes with the test.
        /// </summary>
        protected string Pasta { get; } = Path.Combine(Path.GetTempPath(), "PelviZa.Tests." + Guid.NewGuid().ToString("N"));

        public virtual void Dispose()
        {
            servidor.Dispose();
            if (Directory.Exists(Pasta))
                Directory.Delete(Pasta, true);
        }
    }
}
