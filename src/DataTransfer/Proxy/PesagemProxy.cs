using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;

namespace DataTransfer.Proxy
{
    /// <summary>
    /// A row of the weighing list: the weighing with its farm and crop, its classification and
    /// the documents linked to it. The balance to link follows the linked weight, as in
    /// PesagemDTO.
    /// </summary>
    public class PesagemProxy
    {
        /// <summary>
        /// A document made from the weighing (romaneio, invoice, requisition, justification of a
        /// difference...) and the weight it took: Id is the document's.
        /// </summary>
        public class DocumentoVinculado
        {
            public int Id { get; set; }
            public int IdPesagem { get; set; }
            public string Tipo { get; set; }
            public string Numero { get; set; }
            public decimal Peso { get; set; }
            public DateTime DataDeReferencia { get; set; }
        }

        public int Id { get; set; }
        public Guid Guid { get; set; }
        public string PrefixoDaBalanca { get; set; }
        public int NumeroDoTicket { get; set; }
        public string TipoDeMovimentacao { get; set; }
        public string NomeDoMotorista { get; set; }
        public string PrimeiraPlaca { get; set; }
        public string SegundaPlaca { get; set; }
        public DateTime? DataEHoraDaEntrada { get; set; }
        public DateTime? DataEHoraDaSaida { get; set; }
        public int? PesoNaEntrada { get; set; }
        public int? PesoNaSaida { get; set; }
        public int? PesoLiquido { get; set; }
        public DateTime? DataEHoraDaEmissaoDoTicket { get; set; }
        public DateTime? DataEHoraDoCancelamento { get; set; }
        public int? IdItemDeEstoque { get; set; }
        public string NomeDoItemDeEstoque { get; set; }
        public int? IdUnidadeDeMedida { get; set; }
        public string AbreviaturaDaUnidadeDeMedida { get; set; }
        public int? IdFazenda { get; set; }
        public string NomeDaFazenda { get; set; }
        public int? IdLavoura { get; set; }
        public string DescricaoDaLavoura => IdLavoura == null ? null : LavouraProxy.Descreve(NomeDaCultura, NomeDoAnoAgricola, CodigoDoTalhao, NomeDaVariedade);
        public string NomeDoAnoAgricola { get; set; }
        public string Safra { get; set; }
        public string CodigoDoTalhao { get; set; }
        public string NomeDaCultura { get; set; }
        public string NomeDaVariedade { get; set; }
        public decimal? AreaDaLavoura { get; set; }
        public string Observacoes { get; set; }
        public int? IdClassificacao { get; set; }
        public List<DocumentoVinculado> DocumentosVinculados { get; set; }
        public int NumeroDeDocumentosVinculados { get; set; }
        public int PesoVinculadoEntrada { get; set; }
        public int PesoVinculadoSaida { get; set; }

        public int SaldoAVincularEntrada => TipoDeMovimentacao == "Recepção" || TipoDeMovimentacao == "Recepção/Expedição" ? PesoLiquido.GetValueOrDefault() - PesoVinculadoEntrada : 0;
        public int SaldoAVincularSaida => TipoDeMovimentacao == "Expedição" || TipoDeMovimentacao == "Recepção/Expedição" ? PesoLiquido.GetValueOrDefault() - PesoVinculadoSaida : 0;

        /// <summary>
        /// The row of a weighing: each of its values that the row has.
        /// </summary>
        public static PesagemProxy De(PesagemDTO pesagem)
        {
            var proxy = new PesagemProxy();
            foreach (var propriedade in typeof(PesagemProxy).GetProperties().Where(p => p.CanWrite))
            {
                var origem = typeof(PesagemDTO).GetProperty(propriedade.Name);
                if (origem != null)
                    propriedade.SetValue(proxy, origem.GetValue(pesagem));
            }
            return proxy;
        }
    }
}
