using DataTransfer.DTO;
using WebserviceClients.Rest;

namespace WebserviceClients.Services
{
    /// <summary>
    /// The server's crop-planning operations, in the same form as Estoques.
    /// </summary>
    public static class PlanejamentoAgricola
    {
        public static LavourasDoAnoSafraECulturaDTO ListaLavourasDoAnoSafraECultura(string sessionId, int idAnoAgricola, string safra, int idCultura, int idBalanca)
            => RestClient.Post<LavourasDoAnoSafraECulturaDTO>("PlanejamentoAgricolaAPI/LavourasDoAnoSafraECultura", new { idAnoAgricola, safra, idCultura, idBalanca });
    }
}
