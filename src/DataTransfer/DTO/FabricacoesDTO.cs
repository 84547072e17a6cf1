/*
 * Lists manufacturing runs as flat rows. Each Item repeats its run's date and production number
 * and holds the product's ids, lot, quantity and display names, so a list needs no further
 * lookups.
 */
using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// The manufacturing runs of a period, one line each with its product.
    /// </summary>
    public class FabricacoesDTO
    {
        /// <summary>
        /// Starts empty, so a period with no runs gives an empty list rather than null.
        /// </summary>
        public List<Item> Itens { get; set; } = new List<Item>();

        public class Item
        {
            public int Id { get; set; }
            public DateTime Data { get; set; }
            public string NumeroProducao { get; set; }
            public int IdItemDeEstoque { get; set; }
            public int IdLocalDeArmazenagem { get; set; }
            public string NumeroDoLote { get; set; }
            public decimal Quantidade { get; set; }
            public string NomeDoItemDeEstoque { get; set; }
            public string NomeDoLocalDeArmazenagem { get; set; }
            public string AbreviaturaDaUnidadeDeMedida { get; set; }
        }
    }
}
