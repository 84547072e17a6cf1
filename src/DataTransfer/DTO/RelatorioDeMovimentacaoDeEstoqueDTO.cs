/*
 * Each Item is one flat report row for a stock movement, with the names of its item, group, lot,
 * location, account, cost centres and fixed asset already filled in. Denormaliza derives every
 * row's CustoMedio from its Valor and Quantidade. Nothing updates that value on its own, so call
 * Denormaliza after the rows are loaded and again whenever either input changes.
 */
using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Every stock movement of a period, each with the names of what it moved.
    /// </summary>
    public class RelatorioDeMovimentacaoDeEstoqueDTO
    {
        /// <summary>
        /// Starts as an empty list, never null, so Denormaliza can loop over it at once; on an
        /// empty list it does nothing.
        /// </summary>
        public List<Item> Itens { get; set; } = new List<Item>();

        /// <summary>
        /// Fills what each movement repeats from its own quantity and value: the unit cost.
        /// </summary>
        public void Denormaliza()
        {
            // Divides value by quantity and rounds to four places with Math.Round's default
            // banker's rounding. For example, Valor 100 and Quantidade 3 give 33.3333. A zero
            // quantity gives null instead, which avoids a DivideByZeroException.
            foreach (var item in Itens)
                item.CustoMedio = item.Quantidade == 0 ? (decimal?)null : Math.Round(item.Valor / item.Quantidade, 4);
        }

        public class Item
        {
            public DateTime DataReferencia { get; set; }
            public int Id { get; set; }
            public string Natureza { get; set; }
            public string Origem { get; set; }
            public int IdOrigem { get; set; }
            public string NumeroDocumento { get; set; }
            public string NomeDoUsuario { get; set; }
            public string Historico { get; set; }
            public int IdItem { get; set; }
            public string NomeDoItemDeEstoque { get; set; }
            public string NomeDoGrupoDeEstoque { get; set; }
            public string NumeroDoLote { get; set; }
            public string NomeDoLocalDeArmazenagem { get; set; }
            public string NomeDaContaContabil { get; set; }
            public string NomeDoCentroDeCustoDeLavoura { get; set; }
            public string NomeDoCentroDeCustoDeRequisicao { get; set; }
            public string NomeDoRequisitante { get; set; }
            public string CodigoDeFrotaDoItemDeImobilizado { get; set; }
            public string DescricaoDoItemDeImobilizado { get; set; }
            public decimal? LeituraHorimetro { get; set; }
            public decimal Quantidade { get; set; }
            public int IdUnidadeDeMedida { get; set; }
            public string AbreviaturaDaUnidadeDeMedida { get; set; }
            /// <summary>
            /// Stays null until Denormaliza runs, and stays null for any row with zero quantity.
            /// </summary>
            public decimal? CustoMedio { get; set; }
            public decimal Valor { get; set; }
            public string NomeDaCultura { get; set; }
            public string NomeDaFazenda { get; set; }
            public string CodigoDoTalhao { get; set; }
            public decimal? AreaDeAplicacao { get; set; }
        }
    }
}
