using System;

namespace DataTransfer.DTO
{
    /// <summary>
    /// An agricultural year ("2025/2026") and the dates it spans; a closed year is no longer
    /// active.
    /// </summary>
    public class AnoAgricolaDTO
    {
        public int Id { get; set; }
        public string AnoFormatado { get; set; }
        public DateTime DataInicial { get; set; }
        public DateTime DataFinal { get; set; }
        public bool Ativo { get; set; }
    }
}
