using System;
using System.Linq;
using DataTransfer.Proxy;

namespace DataTransfer.DTO
{
    /// <summary>
    /// A weighing made on a scale: the truck's entry and exit weights and times, what it carried
    /// and from which crop, its ticket, and the weight of the documents linked to it. The balance
    /// to link is the net weight less the linked weight, on the sides its movement type has.
    /// </summary>
    public class PesagemDTO
    {
        public int Id { get; set; }
        public Guid Guid { get; set; }
        public int IdBalanca { get; set; }
        public string PrefixoDaBalanca { get; set; }
        public string NomeDaBalanca { get; set; }
        public int IdEmpresa { get; set; }
        public int NumeroDoTicket { get; set; }
        /// <summary>
        /// "Recepção", "Expedição", "Recepção/Expedição" or "Pesagem avulsa".
        /// </summary>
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
        public string NomeDoAnoAgricola { get; set; }
        public string Safra { get; set; }
        public string CodigoDoTalhao { get; set; }
        public string NomeDaCultura { get; set; }
        public string NomeDaVariedade { get; set; }
        public decimal? AreaDaLavoura { get; set; }
        public string Observacoes { get; set; }
        public int NumeroDeDocumentosVinculados { get; set; }
        public int PesoVinculadoEntrada { get; set; }
        public int PesoVinculadoSaida { get; set; }
        public DateTime TimeStamp { get; set; }

        public string DescricaoDaLavoura => IdLavoura == null ? null : LavouraProxy.Descreve(NomeDaCultura, NomeDoAnoAgricola, CodigoDoTalhao, NomeDaVariedade);
        public bool IsRecepcao => TipoDeMovimentacao == "Recepção";
        public bool IsExpedicao => TipoDeMovimentacao == "Expedição";
        public bool IsRecepcaoExpedicao => TipoDeMovimentacao == "Recepção/Expedição";
        public bool IsPesagemAvulsa => TipoDeMovimentacao == "Pesagem avulsa";
        public int SaldoAVincularEntrada => IsRecepcao || IsRecepcaoExpedicao ? PesoLiquido.GetValueOrDefault() - PesoVinculadoEntrada : 0;
        public int SaldoAVincularSaida => IsExpedicao || IsRecepcaoExpedicao ? PesoLiquido.GetValueOrDefault() - PesoVinculadoSaida : 0;

        /// <summary>
        /// "BRS/012 - 10/03/2026 14:20 - ABC1D23": the scale's prefix, the ticket, the exit (else
        /// entry) time and the first plate.
        /// </summary>
        public string Descricao => $"{PrefixoDaBalanca}/{NumeroDoTicket:000} - {DataEHoraDaSaida ?? DataEHoraDaEntrada:dd/MM/yyyy HH:mm} - {PrimeiraPlaca}";

        /// <summary>
        /// Whether the truck entered (else left) within the dates.
        /// </summary>
        public bool IsNoPeriodo(DateTime dataInicial, DateTime dataFinal)
        {
            var data = (DataEHoraDaEntrada ?? DataEHoraDaSaida)?.Date;
            return data >= dataInicial.Date && data <= dataFinal.Date;
        }

        public PesagemDTO Clona() => (PesagemDTO)MemberwiseClone();

        public static void Copia(PesagemDTO origem, PesagemDTO destino)
        {
            foreach (var propriedade in typeof(PesagemDTO).GetProperties().Where(p => p.CanWrite))
                propriedade.SetValue(destino, propriedade.GetValue(origem));
        }
    }
}
