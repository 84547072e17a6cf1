using System;

namespace DataTransfer.DTO
{
    /// <summary>
    /// The balance of one item at one location and lot; the last row of a list is the TOTAL
    /// (IdLocal 0).
    /// </summary>
    public class SaldoEmEstoquePorLocalDTO
    {
        public int IdLocal { get; set; }
        public string NomeDoLocal { get; set; }
        public int? IdLote { get; set; }
        public string NumeroDoLote { get; set; }
        public DateTime? ValidadeDoLote { get; set; }
        /// <summary>
        /// The shelf address of the item at the location, "Secao - Prateleira", or "" with none.
        /// </summary>
        public string EnderecoDeEstoque { get; set; }
        public decimal Quantidade { get; set; }
        public decimal? CustoMedio { get; set; }
        public decimal Valor { get; set; }
    }
}
