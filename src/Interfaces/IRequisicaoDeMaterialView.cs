/*
 * View contract for one material requisition, choosing service orders from a supplied list and
 * editing an item.
 */
using DataTransfer.DTO;
using DataTransfer.Proxy;
using GRBase.generico;
using System.Collections.Generic;

namespace PelviZa.Interfaces
{
    public interface IRequisicaoDeMaterialView : IView
    {
        List<OrdemDeServicoProxy> SelecionaOrdensDeServico(List<OrdemDeServicoProxy> ordens);
        /// <summary>
        /// Receives the parent requisition alongside the item being edited.
        /// </summary>
        bool EditaItem(RequisicaoDeMaterialDTO.Item item, RequisicaoDeMaterialDTO requisicao);
    }
}
