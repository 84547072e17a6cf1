/*
 * Extends IView with calls to choose stock items from a list, choose a lot for one item, and edit
 * a lot.
 */
using DataTransfer.DTO;
using GRBase.generico;
using System.Collections.Generic;

namespace PelviZa.Interfaces
{
    public interface IBeneficiamentoView : IView
    {
        List<ItemDeEstoqueDTO> SelecionaItensDeEstoque(List<ItemDeEstoqueDTO> itensDeEstoque);
        LoteDeEstoqueDTO SelecionaLoteDeEstoque(ItemDeEstoqueDTO itemDeEstoque);
        bool EditaLoteDeEstoque(LoteDeEstoqueDTO lote, bool isModoConsulta);
    }
}
