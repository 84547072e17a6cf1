/*
 * Carries one grain classification of a weighing: the weighing's ticket and vehicle, the crop,
 * farm and table it used, and the measured values in Itens.
 */
using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// The grain classification of a weighed load: one item per variable of the classification
    /// table.
    /// </summary>
    public class ClassificacaoDeProdutoDTO
    {
        public class Item
        {
            public int IdVariavel { get; set; }
            public string NomeDaVariavel { get; set; }
            /// <summary>
            /// Null leaves the variable without a value.
            /// </summary>
            public decimal? Valor { get; set; }
        }

        public int Id { get; set; }
        public DateTime DataEHora { get; set; }
        public string Tipo { get; set; }
        public int IdPesagem { get; set; }
        public string PrefixoDaBalanca { get; set; }
        public int NumeroDoTicket { get; set; }
        public string PlacaDoVeiculo { get; set; }
        public int IdCultura { get; set; }
        public string NomeDaCultura { get; set; }
        /// <summary>
        /// Nullable, so a classification may have no farm.
        /// </summary>
        public int? IdFazenda { get; set; }
        public string NomeDaFazenda { get; set; }
        public int IdTabela { get; set; }
        public string NomeDaTabela { get; set; }
        public int? QuantidadeBase { get; set; }
        /// <summary>
        /// Has no initializer, so it is null until set; check for null before adding items.
        /// </summary>
        public List<Item> Itens { get; set; }
        public DateTime TimeStamp { get; set; }
    }
}
