using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// The stock summary: one row per item, its balance summed over the filter's locations.
    /// </summary>
    public class RelatorioDeEstoqueDTO
    {
        public List<Detalhe> Detalhes { get; set; } = new List<Detalhe>();

        public class Detalhe
        {
            public int IdItemDeEstoque { get; set; }
            public int IdGrupoDeEstoque { get; set; }
            public string NomeDoGrupoDeEstoque { get; set; }
            public string NomeDoItemDeEstoque { get; set; }
            public string Aplicacao { get; set; }
            /// <summary>
            /// The abbreviation of the item's unit.
            /// </summary>
            public string Unidade { get; set; }
            public decimal? EstoqueMinimo { get; set; }
            public decimal? Quantidade { get; set; }
            public decimal? Valor { get; set; }
            /// <summary>
            /// Valor / Quantidade to 4 places; null without quantity.
            /// </summary>
            public decimal? CustoMedio { get; set; }
            /// <summary>
            /// Null unless the filter asks for the purchases to be received.
            /// </summary>
            public decimal? QuantidadeAReceber { get; set; }
        }
    }
}
