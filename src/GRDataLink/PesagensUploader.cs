using System;
using System.Linq;
using DataTransfer.DTO;
using WebserviceClients.Rest;

namespace GRDataLink
{
    /// <summary>
    /// The offline weighing station's upload queue, kept in its store: each weighing saved at the
    /// station waits there until it is sent to the server.
    /// </summary>
    public static class PesagensUploader
    {
        private static LocalDataLink local => (LocalDataLink)DataLinkProxy.DataLink;

        public static int NumeroDePesagensParaUpload => local.Fila.Count;

        /// <summary>
        /// Queues the weighing as it is now, in place of an earlier state of it.
        /// </summary>
        public static void IncluiPesagemNaFila(PesagemDTO pesagem) => local.IncluiNaFila(pesagem);

        /// <summary>
        /// Sends the queued weighings to the server in order, each leaving the queue once the
        /// server has it, and tells informa (when given) of each one sent.
        /// </summary>
        public static void ProcessaPesagens(Action<string> informa)
        {
            foreach (var pesagem in local.Fila.ToList())
            {
                RestClient.Post<IdentificadorDTO>("EstoquesAPI/Pesagens/Sincroniza", pesagem);
                local.RetiraDaFila(pesagem);
                informa?.Invoke($"Ticket {pesagem.PrefixoDaBalanca}/{pesagem.NumeroDoTicket} enviado.");
            }
        }
    }
}
