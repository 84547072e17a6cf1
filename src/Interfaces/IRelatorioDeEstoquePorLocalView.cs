/*
 * Contract for the per-location stock report. It covers querying movement of an item lot, editing
 * the report filter, and posting an inventory entry with its adjustment and accounting accounts.
 * Unlike most views here, it does not extend IView.
 */
using DataTransfer.DTO;
using Domain.dto;
using GRBase.generico;

namespace PelviZa.Interfaces
{
    public interface IRelatorioDeEstoquePorLocalView
    {
        bool ConsultaMovimentacao(int idLocalDeArmazenagem, int idItemDeEstoque, int idLote, string numeroDoLote);
        bool EditaFiltro(FiltroDoRelatorioDeEstoqueDTO filtro);
        /// <summary>
        /// Takes the stock, credit and debit accounts together with the implantation and
        /// adjustment.
        /// </summary>
        bool LancaInventario(ImplantacaoDeEstoqueDTO lancamento, AjusteDeEstoqueDTO ajuste, ContaContabilDTO contaDeEstoque, ContaContabilDTO contaCredito, ContaContabilDTO contaDebito);
    }
}
