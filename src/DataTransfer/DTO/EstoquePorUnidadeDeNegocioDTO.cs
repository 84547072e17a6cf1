/*
 * Carries the stock of a period as nested lists. Unidades holds Unidade, each Unidade holds
 * Grupos, each Grupo holds Locais, and each Local holds Itens, the leaf rows. Every list starts
 * empty, so a tree can be built by adding rows without null checks.
 */
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// The stock of a period as a tree: business unit › group › location › item (and lot), each
    /// with its opening, entries, exits (positive) and closing; every level sums its children.
    /// </summary>
    public class EstoquePorUnidadeDeNegocioDTO
    {
        public List<Unidade> Unidades { get; set; } = new List<Unidade>();

        /// <summary>
        /// Levels above Item carry values only, with no quantities and no closing field. The
        /// closing value is opening plus entries minus exits, so 100 + 40 − 30 gives 110.
        /// </summary>
        public class Unidade
        {
            public string Nome { get; set; }
            public decimal ValorInicial { get; set; }
            public decimal ValorEntradas { get; set; }
            public decimal ValorSaidas { get; set; }
            public List<Grupo> Grupos { get; set; } = new List<Grupo>();
        }

        public class Grupo
        {
            public string Nome { get; set; }
            public decimal ValorInicial { get; set; }
            public decimal ValorEntradas { get; set; }
            public decimal ValorSaidas { get; set; }
            public List<Local> Locais { get; set; } = new List<Local>();
        }

        public class Local
        {
            public string Nome { get; set; }
            public decimal ValorInicial { get; set; }
            public decimal ValorEntradas { get; set; }
            public decimal ValorSaidas { get; set; }
            public List<Item> Itens { get; set; } = new List<Item>();
        }

        /// <summary>
        /// Unlike the upper levels, this row stores quantities and both closing figures.
        /// QuantidadeFinal is QuantidadeInicial + QuantidadeEntradas − QuantidadeSaidas, so 10 + 5
        /// − 3 gives 12. The same holds for the values.
        /// </summary>
        public class Item
        {
            public int Id { get; set; }
            /// <summary>
            /// Repeats the id of the location that holds the row.
            /// </summary>
            public int IdLocal { get; set; }
            public string Nome { get; set; }
            public string NumeroDoLote { get; set; }
            public decimal QuantidadeInicial { get; set; }
            public decimal QuantidadeEntradas { get; set; }
            public decimal QuantidadeSaidas { get; set; }
            public decimal QuantidadeFinal { get; set; }
            public decimal ValorInicial { get; set; }
            public decimal ValorEntradas { get; set; }
            public decimal ValorSaidas { get; set; }
            public decimal ValorFinal { get; set; }
        }
    }
}
