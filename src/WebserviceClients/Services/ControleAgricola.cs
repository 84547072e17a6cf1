using DataTransfer.DTO;
using WebserviceClients.Rest;

namespace WebserviceClients.Services
{
    /// <summary>
    /// The server's farm operations (service orders), in the same form as Estoques.
    /// </summary>
    public static class ControleAgricola
    {
        /// <summary>
        /// The service orders of the ids, each with its operators, plots and inputs.
        /// </summary>
        public static OrdemDeServicoDTO[] ListaOrdensDeServicoIdentificadas(string sessionId, int[] ids) => RestClient.Post<OrdemDeServicoDTO[]>("ControleAgricolaAPI/OrdensDeServicos/Identificadas", ids);
    }
}
