/*
 * Carries an entry receipt between layers as plain properties: ids with the names shown beside
 * them, the vehicle, weights, freight and price figures, and the discounts. No property here
 * computes or checks another. PesoLiquido, PesoLimpoESeco and PesoBaseFrete hold whatever the
 * sender set.
 */
using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// The entry receipt of grain from a crop, made from a finished reception weighing.
    /// </summary>
    public class RomaneioDeEntradaDTO
    {
        /// <summary>
        /// Declares no members of its own.
        /// </summary>
        public class Desconto
        {
        }

        public int Id { get; set; }
        /// <summary>
        /// Nullable, so a receipt may have no origin receipt number.
        /// </summary>
        public int? NumeroRomaneioOrigem { get; set; }
        public string TipoDeOrigem { get; set; }
        public int IdPesagem { get; set; }
        public string DescricaoDaPesagem { get; set; }
        public DateTime DataDaEntrada { get; set; }
        public int IdAnoAgricola { get; set; }
        public string AnoFormatado { get; set; }
        public string Safra { get; set; }
        public int IdFazenda { get; set; }
        /// <summary>
        /// Nullable, so a receipt may name no crop.
        /// </summary>
        public int? IdLavoura { get; set; }
        public int IdProdutor { get; set; }
        public string NomeDoProdutor { get; set; }
        public int IdItemDeEstoque { get; set; }
        public string NomeDoItemDeEstoque { get; set; }
        public int IdLocalDeArmazenagem { get; set; }
        public string NomeDoLocalDeArmazenagem { get; set; }
        public int? IdTabelaDeClassificacao { get; set; }
        public int? IdTransportadora { get; set; }
        public string NomeDoMotorista { get; set; }
        public string PlacaDoVeiculo1 { get; set; }
        public string PlacaDoVeiculo2 { get; set; }
        public decimal PesoBruto { get; set; }
        public decimal Tara { get; set; }
        public decimal PesoLiquido { get; set; }
        public decimal PesoLimpoESeco { get; set; }
        public decimal PesoBaseFrete { get; set; }
        public decimal FretePorTonelada { get; set; }
        public decimal PrecoReferenciaDescontoFrete { get; set; }
        public decimal ValorUnitario { get; set; }
        /// <summary>
        /// Has no initializer, unlike the other list properties of these DTOs, so it is null on a
        /// new instance until assigned. Code that reads it has to allow for null.
        /// </summary>
        public List<Desconto> Descontos { get; set; }
        public DateTime TimeStamp { get; set; }
    }
}
