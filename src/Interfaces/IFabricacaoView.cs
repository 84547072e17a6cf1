/*
 * View contract for a fabrication screen, asking the user to pick stock items from a supplied list
 * or a lot for one item.
 */
using DataTransfer.DTO;
using GRBase.generico;
using System.Collections.Generic;

namespace PelviZa.Interfaces
{
    public interface IFabricacaoView : IView
    {
        List<ItemDeEstoqueDTO> SelecionaItensDeEstoque(List<ItemDeEstoqueDTO> itensDeEstoque);
        LoteDeEstoqueDTO SelecionaLoteDeEstoque(ItemDeEstoqueDTO itemDeEstoque);
    }
}
