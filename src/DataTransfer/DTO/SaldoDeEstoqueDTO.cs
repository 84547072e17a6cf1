namespace DataTransfer.DTO
{
    /// <summary>
    /// The balance of an item at one location and lot (none for the stock without lot).
    /// </summary>
    public class SaldoDeEstoqueDTO
    {
        public int IdLocal { get; set; }
        public LoteDeEstoqueDTO Lote { get; set; }
        public decimal Quantidade { get; set; }
    }
}
