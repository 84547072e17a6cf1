/*
 * View contract for the stock report. It edits the report filter and drills into one item's stock
 * across several storage locations at a reference date.
 */
using DataTransfer.DTO;
using GRBase.generico;
using System;
using System.Collections.Generic;

namespace PelviZa.Interfaces
{
    public interface IRelatorioDeEstoqueView : IView
    {
        bool EditaFiltro(FiltroDoRelatorioDeEstoqueDTO filtro);
        /// <summary>
        /// Passes the item's name and unit abbreviation along with the location ids.
        /// </summary>
        void ConsultaEstoquePorLocal(List<int> idsLocaisDeArmazenagem, int idItemDeEstoque, string nomeDoItemDeEstoque, string abreviaturaDaUnidadeDeMedida, DateTime dataReferencia);
    }
}
