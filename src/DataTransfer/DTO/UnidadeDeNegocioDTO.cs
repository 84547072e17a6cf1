namespace DataTransfer.DTO
{
    /// <summary>
    /// A business unit. Units are grouped under parent units; a child unit (one with a parent) is
    /// where stock is kept.
    /// </summary>
    public class UnidadeDeNegocioDTO
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public int? IdUnidadePai { get; set; }
        public bool Ativa { get; set; }
    }
}
