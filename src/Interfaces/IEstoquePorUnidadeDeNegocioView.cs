/*
 * View contract for asking a stock-movement query by storage location, item, lot number and date
 * range.
 */
using GRBase.generico;
using System;

namespace PelviZa.Interfaces
{
    public interface IEstoquePorUnidadeDeNegocioView : IView
    {
        void ConsultaMovimentacao(int idLocalDeArmazenagem, int idItemDeEstoque, string numeroDoLote, DateTime dataInicial, DateTime dataFinal);
    }
}
