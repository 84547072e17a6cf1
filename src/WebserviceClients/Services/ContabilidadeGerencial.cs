using DataTransfer.DTO;
using WebserviceClients.Rest;

namespace WebserviceClients.Services
{
    /// <summary>
    /// The server's management accounting.
    /// </summary>
    public static class ContabilidadeGerencial
    {
        /// <summary>
        /// The accounting entry of a document (origin text, as "Fabricação", and the document's
        /// id), or null when it has none.
        /// </summary>
        public static LancamentoContabilDTO ConsultaLancamentoContabilPorOrigem(string sessionId, string origem, int id) => RestClient.Post<LancamentoContabilDTO>("ContabilidadeAPI/LancamentosContabeis/ConsultaPorOrigem", new LancamentoContabilDTO { Origem = origem, IdOrigem = id });
    }
}
