using DataTransfer.DTO;
using WebserviceClients.Rest;

namespace WebserviceClients.Services
{
    /// <summary>
    /// The server's purchase operations, in the same form as Estoques.
    /// </summary>
    public static class Compras
    {
        public static NotaFiscalDeCompraDTO ConsultaNotaFiscalDeCompra(string sessionId, int id) => RestClient.Get<NotaFiscalDeCompraDTO>("ComprasAPI/NotasFiscaisDeCompra/Nota", id);

        /// <summary>
        /// Answers the invoice as saved, with its Id and TimeStamp; it links its weighing.
        /// </summary>
        public static NotaFiscalDeCompraDTO SalvaNotaFiscalDeCompra(string sessionId, NotaFiscalDeCompraDTO nota) => RestClient.Post<NotaFiscalDeCompraDTO>("ComprasAPI/NotasFiscaisDeCompra/Salva", nota);
    }
}
