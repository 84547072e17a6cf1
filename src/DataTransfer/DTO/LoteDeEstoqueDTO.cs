using System;

namespace DataTransfer.DTO
{
    /// <summary>
    /// A lot of a stock item (for the items whose stock is controlled by lot).
    /// </summary>
    public class LoteDeEstoqueDTO
    {
        public int Id { get; set; }
        public int IdItemDeEstoque { get; set; }
        public string Numero { get; set; }
        public DateTime? DataDeValidade { get; set; }
        public DateTime TimeStamp { get; set; }
    }
}
