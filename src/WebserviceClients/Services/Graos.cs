using DataTransfer.DTO;
using WebserviceClients.Rest;

namespace WebserviceClients.Services
{
    /// <summary>
    /// The server's grain operations, in the same form as Estoques.
    /// </summary>
    public static class Graos
    {
        public static RomaneioDeEntradaDTO ConsultaRomaneioDeEntrada(string sessionId, int id) => RestClient.Get<RomaneioDeEntradaDTO>("GraosAPI/RomaneiosDeEntrada/Romaneio", id);
    }
}
