/*
 * Holds one service order as a picker row shows it. CodigosDosTalhoes is a single string, not a
 * list.
 */
using System;

namespace DataTransfer.Proxy
{
    /// <summary>
    /// A row of the service-order pickers.
    /// </summary>
    public class OrdemDeServicoProxy
    {
        public int Id { get; set; }
        public DateTime DataDeEmissao { get; set; }
        public string NomeDaCultura { get; set; }
        public string CodigosDosTalhoes { get; set; }
        public string Situacao { get; set; }
        public decimal AreaTotal { get; set; }
    }
}
