using System.Collections.Generic;
using DataTransfer.DTO;
using DataTransfer.Proxy;
using WebserviceClients.Rest;

namespace WebserviceClients.Services
{
    /// <summary>
    /// More of the server's stock operations, in the same form as Estoques.
    /// </summary>
    public static class Estoques2
    {
        public static IEnumerable<BalancaProxy> ListaBalancas(string sessionId) => RestClient.Get<List<BalancaProxy>>("EstoquesAPI/Balancas");

        /// <summary>
        /// The whole scale, or null when the server has none with the id.
        /// </summary>
        public static BalancaDTO ConsultaBalanca(string sessionId, int id) => RestClient.Get<BalancaDTO>("EstoquesAPI/Balancas/Balanca", id);

        public static void ExcluiBalanca(string sessionId, int id) => RestClient.Post("EstoquesAPI/Balancas/Exclui", id);
    }
}
