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
    }
}
