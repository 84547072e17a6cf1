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

        /// <summary>
        /// Answers the romaneio as saved, with its Id and TimeStamp; it links its weighing.
        /// </summary>
        public static RomaneioDeEntradaDTO SalvaRomaneioDeEntrada(string sessionId, RomaneioDeEntradaDTO romaneio) => RestClient.Post<RomaneioDeEntradaDTO>("GraosAPI/RomaneiosDeEntrada/Salva", romaneio);

        public static ClassificacaoDeProdutoDTO SalvaClassificacaoDeProduto(string sessionId, ClassificacaoDeProdutoDTO classificacao) => RestClient.Post<ClassificacaoDeProdutoDTO>("GraosAPI/ClassificacoesDeProdutos/Salva", classificacao);
    }
}
