using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// The accounting entry of a document (Origem names its kind, IdOrigem the document): debit
    /// and credit lines (partidas) of equal totals.
    /// </summary>
    public class LancamentoContabilDTO
    {
        public int Id { get; set; }
        public DateTime Data { get; set; }
        public string Historico { get; set; }
        public string Origem { get; set; }
        public int IdOrigem { get; set; }
        public List<PartidaDTO> Partidas { get; set; } = new List<PartidaDTO>();

        /// <summary>
        /// One line: an account and either its debit or its credit value.
        /// </summary>
        public class PartidaDTO
        {
            public int IdContaContabil { get; set; }
            public string NomeDaContaContabil { get; set; }
            public decimal? ValorDebito { get; set; }
            public decimal? ValorCredito { get; set; }
        }
    }
}
