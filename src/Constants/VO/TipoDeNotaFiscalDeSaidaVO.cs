/*
 * Offers the two purposes of a sale invoice, Venda and Remessa, as shared instances that Tipos
 * lists and that show as their Nome.
 */
using System.Collections.Generic;

namespace Constants.VO
{
    /// <summary>
    /// The purpose of a sale invoice made from a dispatch weighing.
    /// </summary>
    public class TipoDeNotaFiscalDeSaidaVO
    {
        public static readonly TipoDeNotaFiscalDeSaidaVO Venda = new TipoDeNotaFiscalDeSaidaVO { Id = 1, Nome = "Venda" };
        public static readonly TipoDeNotaFiscalDeSaidaVO Remessa = new TipoDeNotaFiscalDeSaidaVO { Id = 2, Nome = "Remessa" };

        public int Id { get; set; }
        public string Nome { get; set; }

        /// <summary>
        /// With no Equals override, another instance with the same Id is not equal to these.
        /// </summary>
        public static List<TipoDeNotaFiscalDeSaidaVO> Tipos() => new List<TipoDeNotaFiscalDeSaidaVO> { Venda, Remessa };

        public override string ToString() => Nome;
    }
}
