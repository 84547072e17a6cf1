using System;

namespace DataTransfer.DTO
{
    /// <summary>
    /// A period of dates, both included.
    /// </summary>
    public class BasicPeriodoDTO
    {
        public BasicPeriodoDTO() { }

        public BasicPeriodoDTO(DateTime dataInicial, DateTime dataFinal)
        {
            DataInicial = dataInicial;
            DataFinal = dataFinal;
        }

        public DateTime DataInicial { get; set; }
        public DateTime DataFinal { get; set; }
        /// <summary>
        /// Whether the bound counts, where a caller leaves it open (Fabricações).
        /// </summary>
        public bool ConsiderarDataInicial { get; set; }
        public bool ConsiderarDataFinal { get; set; }

        /// <summary>
        /// "01/03/2026 a 31/03/2026".
        /// </summary>
        public string Descricao => $"{DataInicial:dd/MM/yyyy} a {DataFinal:dd/MM/yyyy}";
    }
}
