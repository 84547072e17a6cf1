using DataTransfer.DTO;
using Facilities.Caches;
using Facilities.classes;
using WebserviceClients.Rest;
using WebserviceClients.Services;

namespace GRBase.cadastro
{
    /// <summary>
    /// What the item editor's OK does with the edited item, apart from its window.
    /// </summary>
    public static class CadastroDeItemDeEstoque
    {
        /// <summary>
        /// An item edited for an event of a process goes to that process. Else, with the system
        /// parameter HABILITAR_PROCESSO_CADASTRO_ITENS_ESTOQUE on, the item opens a process
        /// (Inclusão of a new item, Alteração of an existing one) and is not saved. Else the item
        /// is saved, and gets its Id and TimeStamp.
        /// </summary>
        public static void Salva(ItemDeEstoqueDTO item, EventoDeItemDeEstoqueDTO evento = null)
        {
            if (evento == null && Cache.ParametroDeSistemaCache.ValorDeParametroAsBool("HABILITAR_PROCESSO_CADASTRO_ITENS_ESTOQUE"))
                evento = new EventoDeItemDeEstoqueDTO { TipoDeEvento = item.Id == 0 ? "Inclusão" : "Alteração", ItemDeEstoque = item };
            if (evento != null)
            {
                RestClient.Post<ItemDeEstoqueDTO>("EstoquesAPI/ProcessosDeCadastroDeItensDeEstoque/SalvaEvento", evento);
                return;
            }
            var identificador = Estoques.SalvaItemDeEstoque(Login.SessionId, item);
            item.Id = identificador.Id;
            item.TimeStamp = identificador.TimeStamp;
        }
    }
}
