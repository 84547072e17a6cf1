/*
 * View contract for logging technical losses, asking the user to pick a lot for a stock item.
 */
using DataTransfer.DTO;
using GRBase.generico;

namespace PelviZa.Interfaces
{
    public interface ILancamentoDeQuebrasTecnicasView : IView
    {
        LoteDeEstoqueDTO SelecionaLoteDeEstoque(ItemDeEstoqueDTO itemDeEstoque);
    }
}
