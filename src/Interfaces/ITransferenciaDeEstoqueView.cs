/*
 * Extends IView with one call returning a lot for a stock item.
 */
using DataTransfer.DTO;
using GRBase.generico;

namespace PelviZa.Interfaces
{
    public interface ITransferenciaDeEstoqueView : IView
    {
        LoteDeEstoqueDTO SelecionaLoteDeEstoque(ItemDeEstoqueDTO itemDeEstoque);
    }
}
