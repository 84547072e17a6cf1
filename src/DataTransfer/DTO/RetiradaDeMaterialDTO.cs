using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// A withdrawal of materials of a request at its storage location: one movement per material,
    /// each optionally linked to a weighing. TimeStampDaRequisicao is the request's TimeStamp as
    /// it was read.
    /// </summary>
    public class RetiradaDeMaterialDTO
    {
        public int IdRequisicaoDeMaterial { get; set; }
        public DateTime TimeStampDaRequisicao { get; set; }
        public int IdLocalDeArmazenagem { get; set; }
        public DateTime Data { get; set; }
        public List<Movimento> Movimentos { get; set; } = new List<Movimento>();

        public class Movimento
        {
            public DateTime DataEHora { get; set; }
            /// <summary>
            /// "SAIDA" for a withdrawal, "ENTRADA" for a return.
            /// </summary>
            public string Natureza { get; set; }
            public int IdItem { get; set; }
            public string NomeDoItem { get; set; }
            public string NomeDaUnidade { get; set; }
            public string EnderecoDeEstoque { get; set; }
            public int IdContaDebito { get; set; }
            public string NomeDoUsuario { get; set; }
            public LoteDTO Lote { get; set; }
            public decimal Quantidade { get; set; }
            public bool IsEntregaDireta { get; set; }
            public int? IdPesagem { get; set; }
            public string DescricaoDaPesagem { get; set; }
            public decimal? PesoLiquido { get; set; }
        }

        public class LoteDTO
        {
            public int Id { get; set; }
            public string Numero { get; set; }
            public DateTime? DataDeValidade { get; set; }
            public DateTime TimeStamp { get; set; }
        }
    }
}
