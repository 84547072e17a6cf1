/*
 * View contract for the material requisitions list. It edits the filter and a requisition, and
 * records a withdrawal or return against a given requisition. It also picks service orders from a
 * list and shows a requisition's balance by id.
 */
using DataTransfer.DTO;
using DataTransfer.Proxy;
using GRBase.generico;
using System.Collections.Generic;

namespace PelviZa.Interfaces
{
    public interface IRequisicoesDeMateriaisView : IView
    {
        bool EditaFiltro(FiltroDeRequisicoesDeMateriaisDTO filtro);
        bool EditaRequisicao(RequisicaoDeMaterialDTO requisicao);
        /// <summary>
        /// Withdrawal and return editors both receive the requisition they belong to.
        /// </summary>
        bool EditaRetirada(RequisicaoDeMaterialDTO requisicao, RetiradaDeMaterialDTO retirada);
        bool EditaDevolucao(RequisicaoDeMaterialDTO requisicao, DevolucaoDeMaterialDTO devolucao);
        List<OrdemDeServicoProxy> SelecionaOrdens(List<OrdemDeServicoProxy> ordens);
        void ApresentaBalancoDeRequisicao(int idRequisicao);
    }
}
