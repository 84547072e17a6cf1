/*
 * Builds the fixed data a receipt prints from a request and one withdrawal or return. Both public
 * constructors pass their own title, date and moves to one private constructor. That constructor
 * copies the request's heading and turns each move into a detail row. Returns reuse the
 * withdrawal's Movimento type, so both receipts share one row shape.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;

namespace PelviZa.ViewModels
{
    /// <summary>
    /// What the receipt of a withdrawal or of a return prints: the request's heading and a row per
    /// material moved (those left at zero are not moved, so not printed).
    /// </summary>
    public class ReciboDeMovimentacaoDeEstoqueViewModel
    {
        public ReciboDeMovimentacaoDeEstoqueViewModel(RequisicaoDeMaterialDTO requisicao, RetiradaDeMaterialDTO retirada)
            : this("Recibo de Retirada de Materiais", requisicao, retirada.Data, retirada.Movimentos) { }

        public ReciboDeMovimentacaoDeEstoqueViewModel(RequisicaoDeMaterialDTO requisicao, DevolucaoDeMaterialDTO devolucao)
            : this("Recibo de Devolução de Materiais", requisicao, devolucao.Data, devolucao.Movimentos) { }

        private ReciboDeMovimentacaoDeEstoqueViewModel(string titulo, RequisicaoDeMaterialDTO requisicao, DateTime data, List<RetiradaDeMaterialDTO.Movimento> movimentos)
        {
            Titulo = titulo;
            IdRequisicao = requisicao.Id;
            NomeDoLocalDeArmazenagem = requisicao.NomeDoLocalDeArmazenagem;
            NomeDoRequisitante = requisicao.NomeRequisitante;
            NumerosDasOrdensDeServico = requisicao.NumerosDasOrdens;
            NomesDosTalhoes = requisicao.NomeDosTalhoes;
            // Only quantities above zero pass, so zero or negative moves are dropped; every row
            // gets the movement's single date, and the list is built once, here, with the order of
            // the moves kept.
            Detalhes = movimentos.Where(m => m.Quantidade > 0).Select(m => new Detalhe
            {
                DataDeReferencia = data,
                IdItemDeEstoque = m.IdItem,
                NomeDoItemDeEstoque = m.NomeDoItem,
                AbreviaturaDaUnidadeDeMedida = m.NomeDaUnidade,
                Quantidade = m.Quantidade
            }).ToList();
        }

        public string Titulo { get; }
        public int IdRequisicao { get; }
        public string NomeDoLocalDeArmazenagem { get; }
        public string NomeDoRequisitante { get; }
        public string NumerosDasOrdensDeServico { get; }
        public string NomesDosTalhoes { get; }
        public List<Detalhe> Detalhes { get; }

        /// <summary>
        /// Unlike the heading properties, a detail's properties are settable, so a row can still be
        /// changed after construction.
        /// </summary>
        public class Detalhe
        {
            public DateTime DataDeReferencia { get; set; }
            public int IdItemDeEstoque { get; set; }
            public string NomeDoItemDeEstoque { get; set; }
            public string AbreviaturaDaUnidadeDeMedida { get; set; }
            /// <summary>
            /// Always above zero for the rows built by this class, because of the filter in the
            /// constructor.
            /// </summary>
            public decimal Quantidade { get; set; }
        }
    }
}
