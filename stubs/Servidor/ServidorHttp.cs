// Stand-in for the backend server: listens over HTTP on a loopback address and answers each
// route that the program calls, from the data in memory. A refused request answers 400 (401 for
// sign-in and session) with the message as its body, which the program's RestClient shows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace Servidor
{
    public class ServidorHttp : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, Func<Requisicao, object>> rotas = new Dictionary<string, Func<Requisicao, object>>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Usuario> sessoes = new Dictionary<string, Usuario>();
        private readonly Dados dados;

        public ServidorHttp(Dados dados)
        {
            this.dados = dados;
            RotasDeSistema.Registra(rotas, dados, sessoes);
            RotasDeEstoques.Registra(rotas, dados);
            RotasDeItensDeEstoque.Registra(rotas, dados);
            RotasDeProcessosDeCadastroDeItensDeEstoque.Registra(rotas, dados);
            RotasDeRequisicoes.Registra(rotas, dados);
            RotasDeOrdensDeServico.Registra(rotas, dados);
            RotasDeBalancas.Registra(rotas, dados);
            RotasDeRelatoriosDeEstoque.Registra(rotas, dados);
            RotasDeSaldosDeEstoque.Registra(rotas, dados);
            RotasDeEstoquePorLocal.Registra(rotas, dados);
            RotasDeEstoquePorUnidadeDeNegocio.Registra(rotas, dados);
            RotasDePesagens.Registra(rotas, dados);
            RotasDeFabricacoes.Registra(rotas, dados);
            RotasDeQuebrasTecnicas.Registra(rotas, dados);
            Contabilidade.Registra(rotas, dados);
            RotasDeDocumentosDePesagens.Registra(rotas, dados);
        }

        public void Inicia(string url)
        {
            listener.Prefixes.Add(url);
            listener.Start();
            new Thread(atende) { IsBackground = true }.Start();
        }

        public void Dispose() => listener.Close();

        private void atende()
        {
            while (listener.IsListening)
            {
                HttpListenerContext contexto;
                try
                {
                    contexto = listener.GetContext();
                }
                catch (Exception) when (!listener.IsListening)
                {
                    return;
                }
                responde(contexto);
            }
        }

        private void responde(HttpListenerContext contexto)
        {
            int status = 200;
            string texto;
            try
            {
                string corpo;
                using (var reader = new StreamReader(contexto.Request.InputStream, Encoding.UTF8))
                    corpo = reader.ReadToEnd();
                var rota = contexto.Request.Url.AbsolutePath.Trim('/');
                if (!rotas.TryGetValue(rota, out var rotina))
                    throw new RecusaException($"Rota desconhecida: {rota}", 404);
                lock (dados)
                {
                    var requisicao = new Requisicao(corpo, contexto.Request.QueryString["id"], usuario(rota, contexto.Request.Headers["SessionId"]));
                    texto = JsonConvert.SerializeObject(rotina(requisicao));
                }
            }
            catch (RecusaException ex)
            {
                status = ex.Status;
                texto = ex.Message;
            }
            catch (Exception ex)
            {
                status = 500;
                texto = ex.Message;
            }
            var bytes = Encoding.UTF8.GetBytes(texto);
            contexto.Response.StatusCode = status;
            contexto.Response.ContentType = status == 200 ? "application/json; charset=utf-8" : "text/plain; charset=utf-8";
            contexto.Response.ContentLength64 = bytes.Length;
            contexto.Response.OutputStream.Write(bytes, 0, bytes.Length);
            contexto.Response.Close();
        }

        /// <summary>
        /// Every route but the sign-in needs the session that the sign-in gave.
        /// </summary>
        private Usuario usuario(string rota, string sessionId)
        {
            if (rota.Equals(RotasDeSistema.Autentica, StringComparison.OrdinalIgnoreCase))
                return null;
            if (sessionId == null || !sessoes.TryGetValue(sessionId, out var usuario))
                throw new RecusaException("Sessão inválida! Entre novamente.", 401);
            return usuario;
        }
    }

    public class Requisicao
    {
        private readonly string corpo;
        private readonly string id;

        public Requisicao(string corpo, string id, Usuario usuario)
        {
            this.corpo = corpo;
            this.id = id;
            Usuario = usuario;
        }

        public Usuario Usuario { get; }
        public int Id => int.Parse(id);
        public T Le<T>() => JsonConvert.DeserializeObject<T>(corpo);
    }

    /// <summary>
    /// A request the server refuses, with the message the user sees.
    /// </summary>
    public class RecusaException : Exception
    {
        public RecusaException(string mensagem, int status = 400) : base(mensagem) => Status = status;

        public int Status { get; }
    }
}
