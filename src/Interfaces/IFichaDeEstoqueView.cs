/*
 * Extends IView for stock cards: parameterless CarregaArvore and SelecionaNode, bool-returning
 * editors for implantation, adjustment, transfer and beneficiamento DTOs, and choosing one
 * FichaDeEstoqueProxy from a list.
 */
using System.Collections.Generic;
using DataTransfer.DTO;
using DataTransfer.Proxy;
using Domain.dto;
using GRBase.generico;

namespace PelviZa.Interfaces
{
    public interface IFichaDeEstoqueView : IView
    {
        void CarregaArvore();
        void SelecionaNode();
        bool EditaImplantacaoDeSaldo(ImplantacaoDeEstoqueDTO implantacao);
        bool EditaAjuste(AjusteDeEstoqueDTO ajuste);
        bool EditaTransferencia(TransferenciaDeEstoqueDTO transferencia);
        FichaDeEstoqueProxy SelecionaFicha(List<FichaDeEstoqueProxy> fichas);
        bool EditaBeneficiamento(BeneficiamentoDTO beneficiamento, bool modoConsulta);
    }
}
