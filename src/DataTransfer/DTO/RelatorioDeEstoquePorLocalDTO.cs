using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// The stock per location: one row per location, item and lot, its balance at the filter's
    /// date.
    /// </summary>
    public class RelatorioDeEstoquePorLocalDTO
    {
        public List<Item> Itens { get; set; } = new List<Item>();

        public class Item
        {
            public int IdLocalDeArmazenagem { get; set; }
            public string NomeDoLocalDeArmazenagem { get; set; }
            public int IdGrupoDeEstoque { get; set; }
            public string NomeDoGrupoDeEstoque { get; set; }
            public int IdItemDeEstoque { get; set; }
            public string NomeDoItemDeEstoque { get; set; }
            public string AbreviaturaDaUnidade { get; set; }
            /// <summary>
            /// Null for the stock kept without lot.
            /// </summary>
            public int? IdLote { get; set; }
            public string NumeroDoLote { get; set; }
            public DateTime? ValidadeDoLote { get; set; }
            public string Secao { get; set; }
            public string Prateleira { get; set; }
            public decimal? EstoqueMinimo { get; set; }
            public decimal Quantidade { get; set; }
            public decimal Valor { get; set; }
            /// <summary>
            /// Valor / Quantidade to 4 places (0 without quantity), so that it follows a new
            /// quantity and value.
            /// </summary>
            public decimal CustoMedio => Quantidade == 0 ? 0 : Math.Round(Valor / Quantidade, 4);
        }
    }
}
