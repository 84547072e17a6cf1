using System;

namespace DataTransfer.DTO
{
    /// <summary>
    /// The period and the location of the FIFO (PEPS) movement report.
    /// </summary>
    public class FiltroDoRelatorioDeMovimentacaoDeEstoquePepsDTO
    {
        public DateTime DataInicial { get; set; }
        public DateTime DataFinal { get; set; }
        public int IdLocalDeArmazenagem { get; set; }
    }
}
