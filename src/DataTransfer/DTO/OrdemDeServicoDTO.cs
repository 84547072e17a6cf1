/*
 * Holds a service order as plain data: its header fields plus nested lists of operators, plots and
 * inputs, each list created empty so callers can add to it without a null check.
 */
using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// A service order of the farm: the plots (Lavouras) it works on in an agricultural year, its
    /// operators, and the inputs (Insumos) it needs from stock.
    /// </summary>
    public class OrdemDeServicoDTO
    {
        public int Id { get; set; }
        public int IdAnoAgricola { get; set; }
        public DateTime DataDeEmissao { get; set; }
        public string NomeDaCultura { get; set; }
        public string CodigosDosTalhoes { get; set; }
        /// <summary>
        /// Situacao is free text; nothing here checks its value.
        /// </summary>
        public string Situacao { get; set; }
        public decimal AreaTotal { get; set; }
        public List<Operador> Operadores { get; set; } = new List<Operador>();
        public List<Lavoura> Lavouras { get; set; } = new List<Lavoura>();
        public List<Insumo> Insumos { get; set; } = new List<Insumo>();

        public class Operador
        {
            public string Nome { get; set; }
        }

        public class Lavoura
        {
            public string CodigoDoTalhao { get; set; }
            public decimal Area { get; set; }
            /// <summary>
            /// Nullable, so a plot may carry no cost center.
            /// </summary>
            public int? IdCentroDeCusto { get; set; }
        }

        public class Insumo
        {
            public int IdItemDeEstoque { get; set; }
            public string NomeDoItem { get; set; }
            public string NomeDaUnidade { get; set; }
            public decimal QuantidadeTotal { get; set; }
            /// <summary>
            /// Nullable, so an input may have no debit account; NomeDaContaDebito travels alongside
            /// it as the name to show.
            /// </summary>
            public int? IdContaDebito { get; set; }
            public string NomeDaContaDebito { get; set; }
        }
    }
}
