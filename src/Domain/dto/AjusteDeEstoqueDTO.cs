using System;
using DataTransfer.DTO;

namespace Domain.dto
{
    /// <summary>
    /// The adjustment that an inventory count posts: an entry (ENTRADA) or exit (SAIDA) of the
    /// difference at the location (and lot), in the agricultural year, with its accounting entry.
    /// </summary>
    public class AjusteDeEstoqueDTO
    {
        public int Id { get; set; }
        public DateTime Data { get; set; }
        public string Natureza { get; set; }
        public LocalDeArmazenagemDTO Local { get; set; }
        public ItemDeEstoqueDTO Item { get; set; }
        public LoteDTO Lote { get; set; }
        public decimal Quantidade { get; set; }
        public decimal Valor { get; set; }
        public int IdAnoAgricola { get; set; }
        public LancamentoContabilDTO LancamentoContabil { get; set; }

        public class LocalDeArmazenagemDTO
        {
            public int Id { get; set; }
            public string Nome { get; set; }
        }

        public class ItemDeEstoqueDTO
        {
            public int Id { get; set; }
            public int IdUnidade { get; set; }
            public bool ControlarEstoquePorLote { get; set; }
            public string Nome { get; set; }
        }

        public class LoteDTO
        {
            public int Id { get; set; }
            public string Numero { get; set; }
            public DateTime? DataDeValidade { get; set; }
        }
    }
}
