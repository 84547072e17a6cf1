using System;

namespace DataTransfer.DTO
{
    /// <summary>
    /// A technical loss: the quantity of an item written off at a location (and lot) on a date,
    /// the percentage of the balance it took.
    /// </summary>
    public class QuebraTecnicaDTO
    {
        public int Id { get; set; }
        public DateTime Data { get; set; }
        public int IdItemDeEstoque { get; set; }
        public int IdLocalDeArmazenagem { get; set; }
        public string NumeroDoLote { get; set; }
        public decimal Quantidade { get; set; }
        public decimal Percentagem { get; set; }
    }
}
