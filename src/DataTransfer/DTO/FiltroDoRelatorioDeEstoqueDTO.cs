using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// What the stock reports list: the balances at the end of DataReferencia of the items of the
    /// chosen groups at the chosen locations; the items without balance too when
    /// IsListarItensSemSaldo, and the purchases still to be received when IsIncluirComprasAReceber.
    /// </summary>
    public class FiltroDoRelatorioDeEstoqueDTO
    {
        public DateTime DataReferencia { get; set; }
        public List<int> IdsLocaisDeArmazenagem { get; set; } = new List<int>();
        public List<int> IdsGruposDeEstoque { get; set; } = new List<int>();
        public bool IsListarItensSemSaldo { get; set; }
        public bool IsIncluirComprasAReceber { get; set; }

        public FiltroDoRelatorioDeEstoqueDTO Clona()
        {
            var copia = new FiltroDoRelatorioDeEstoqueDTO();
            Copia(this, copia);
            return copia;
        }

        /// <summary>
        /// The id lists are copied, so the two filters never share one.
        /// </summary>
        public static void Copia(FiltroDoRelatorioDeEstoqueDTO origem, FiltroDoRelatorioDeEstoqueDTO destino)
        {
            destino.DataReferencia = origem.DataReferencia;
            destino.IdsLocaisDeArmazenagem = new List<int>(origem.IdsLocaisDeArmazenagem);
            destino.IdsGruposDeEstoque = new List<int>(origem.IdsGruposDeEstoque);
            destino.IsListarItensSemSaldo = origem.IsListarItensSemSaldo;
            destino.IsIncluirComprasAReceber = origem.IsIncluirComprasAReceber;
        }
    }
}
