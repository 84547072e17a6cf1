using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// The movements of a period at one location, item by item, each exit valued first in,
    /// first out, with the balance after it.
    /// </summary>
    public class RelatorioDeMovimentacaoDeEstoquePepsDTO
    {
        public List<ItemDeEstoque> ItensDeEstoque { get; set; } = new List<ItemDeEstoque>();

        public class ItemDeEstoque
        {
            public int Id { get; set; }
            public string Nome { get; set; }
            public string NomeDoGrupo { get; set; }
            public string AbreviaturaDaUnidade { get; set; }
            public List<Movimento> Movimentos { get; set; } = new List<Movimento>();
        }

        public class Movimento
        {
            public DateTime DataReferencia { get; set; }
            public int Id { get; set; }
            public string Natureza { get; set; }
            public string NumeroDoLote { get; set; }
            public string Origem { get; set; }
            public string NumeroDocumento { get; set; }
            public string NomeDoUsuario { get; set; }
            public string Historico { get; set; }
            public decimal QuantidadeDaMovimentacao { get; set; }
            public decimal ValorTotalDaMovimentacao { get; set; }
            /// <summary>
            /// For an exit, the entries it was taken from, oldest first.
            /// </summary>
            public string DescricaoDoSuprimento { get; set; }
            public decimal QuantidadeSaldo { get; set; }
            public decimal ValorSaldo { get; set; }
        }
    }
}
