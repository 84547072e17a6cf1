using System;

namespace DataTransfer.DTO
{
    /// <summary>
    /// The period of the stock movement report.
    /// </summary>
    public class FiltroDoRelatorioDeMovimentacaoDeEstoqueDTO
    {
        public DateTime DataInicial { get; set; }
        public DateTime DataFinal { get; set; }
    }
}
