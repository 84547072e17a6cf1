using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// The technical losses of one item on one date: one line per location and lot with its
    /// balance, the percentage lost and the cost centre charged, all debited to one account in
    /// one agricultural year.
    /// </summary>
    public class LancamentoDeQuebrasTecnicasDTO
    {
        public DateTime Data { get; set; }
        public int IdItemDeEstoque { get; set; }
        public decimal Percentagem { get; set; }
        public int IdContaContabil { get; set; }
        public string DescricaoDaContaContabil { get; set; }
        public int IdAnoAgricola { get; set; }
        public List<Item> Itens { get; set; } = new List<Item>();

        public class Item
        {
            public int IdLocalDeArmazenagem { get; set; }
            public string NomeDoLocalDeArmazenagem { get; set; }
            public LoteDTO Lote { get; set; }
            public decimal QuantidadeEmEstoque { get; set; }
            public decimal PercentagemQuebra { get; set; }
            public decimal QuantidadeQuebra { get; set; }
            public int IdCentroDeCusto { get; set; }
            public int IdUnidadeDeNegocio { get; set; }
            public string NomeDoCentroDeCusto { get; set; }
        }

        public class LoteDTO
        {
            public int Id { get; set; }
            public string Numero { get; set; }
            public DateTime? DataDeValidade { get; set; }
            public DateTime TimeStamp { get; set; }
        }
    }
}
