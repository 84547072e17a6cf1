/*
 * Carries a purchase invoice with its company, supplier, agricultural year, optional weighing,
 * items, tax withholdings, referenced invoices and accounting entry. MergeRetencoes completes the
 * withholding list from a list of tax names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infra.Type;

namespace DataTransfer.DTO
{
    /// <summary>
    /// A supplier's (purchase) invoice, with its items and the taxes withheld; one made from a
    /// weighing names the weighing.
    /// </summary>
    public class NotaFiscalDeCompraDTO
    {
        public class EmpresaDTO
        {
            public int Id { get; set; }
            public string CnpjCpf { get; set; }
            public string NomeFantasia { get; set; }
            public string RazaoSocial { get; set; }
        }

        public class ItemDTO
        {
            public int IdItem { get; set; }
            public string NomeDoItemDeEstoque { get; set; }
            public string Especificacoes { get; set; }
            public string AbreviaturaDaUnidade { get; set; }
            public decimal? FatorDeConversaoParaKg { get; set; }
            public decimal Quantidade { get; set; }
            public string Destino { get; set; }
            public ClassificacaoContabilDTO ClassificacaoContabil { get; set; }
        }

        public class RetencaoDTO
        {
            public string NomeDoImposto { get; set; }
        }

        public class RetencoesDeImpostosDTO
        {
            /// <summary>
            /// Has no initializer, so it is null until set; MergeRetencoes reads it and needs
            /// Retencoes and this list in place.
            /// </summary>
            public List<RetencaoDTO> Itens { get; set; }
        }

        public class NotaReferenciadaDTO
        {
        }

        public int Id { get; set; }
        public int? NumeroNotaFiscal { get; set; }
        public string SerieNotaFiscal { get; set; }
        public DateTime DataDeEmissao { get; set; }
        public DateTime DataDeEntrada { get; set; }
        public DateTime? DataDeVencimento { get; set; }
        public EmpresaDTO Empresa { get; set; }
        public int? IdInscricaoEstadual { get; set; }
        public int IdFornecedor { get; set; }
        public string NomeDoFornecedor { get; set; }
        public string NomeFantasiaDoFornecedor { get; set; }
        public int IdAnoAgricola { get; set; }
        public string NomeDoAnoAgricola { get; set; }
        public int IdPesagem { get; set; }
        public string DescricaoDaPesagem { get; set; }
        public ExtendedBindingList<ItemDTO> Itens { get; set; }
        public RetencoesDeImpostosDTO Retencoes { get; set; }
        public List<NotaReferenciadaDTO> NotasReferenciadas { get; set; }
        public LancamentoContabilDTO LancamentoContabil { get; set; }
        public DateTime TimeStamp { get; set; }

        /// <summary>
        /// Gives the invoice a withholding, at zero, for each tax that has one and it lacks.
        /// </summary>
        public void MergeRetencoes(List<string> nomesDosImpostos)
        {
            // A name counts as present only on exact, case-sensitive equality. The filter runs
            // lazily, once per name, after the earlier adds, so a name repeated in
            // nomesDosImpostos is added once: with existing ["IRRF"] and names ["IRRF", "INSS",
            // "INSS"], only one INSS is added. A null nomesDosImpostos, Retencoes or Itens throws.
            foreach (var nome in nomesDosImpostos.Where(n => !Retencoes.Itens.Any(r => r.NomeDoImposto == n)))
                Retencoes.Itens.Add(new RetencaoDTO { NomeDoImposto = nome });
        }
    }
}
