/*
 * View contract for a requisition item, asking the user to pick a lot for a stock item.
 */
using DataTransfer.DTO;
using GRBase.generico;

namespace PelviZa.Interfaces
{
    public interface IItemDeRequisicaoDeMaterialView : IView
    {
        LoteDeEstoqueDTO SelecionaLoteDeEstoque(ItemDeEstoqueDTO itemDeEstoque);
    }
}
