using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// The stock card of an item at a location (and lot) in a period: the balance before it, then
    /// each movement with the balance after it.
    /// </summary>
    public class FichaDeEstoqueDTO
    {
        public string NomeDoItem { get; set; }
        public string NomeDoLocal { get; set; }
        public string Unidade { get; set; }
        public List<Movimento> Movimentos { get; set; } = new List<Movimento>();

        public class Movimento
        {
            public DateTime Data { get; set; }
            public string Origem { get; set; }
            public string NumeroDocumento { get; set; }
            public string NumeroDoLote { get; set; }
            public string Historico { get; set; }
            public decimal? QuantidadeEntrada { get; set; }
            public decimal? QuantidadeSaida { get; set; }
            public decimal? Valor { get; set; }
            public decimal QuantidadeSaldo { get; set; }
            public decimal ValorSaldo { get; set; }
            public decimal? CustoMedio { get; set; }
        }
    }
}
