/*
 * Carries a sale invoice with its company, state registration, agricultural year, source weighing,
 * items and volumes; each item may list the crops its quantity came from. Itens and Volumes start
 * empty, while NotasReferenciadas and each item's LavourasDeOrigem start null.
 */
using System;
using System.Collections.Generic;
using Constants.VO;

namespace DataTransfer.DTO
{
    /// <summary>
    /// A sale (dispatch) invoice, with its items and volumes; one made from a weighing names the
    /// weighing.
    /// </summary>
    public class NotaFiscalDeSaidaDTO
    {
        /// <summary>
        /// Inside NotaFiscalDeSaidaDTO this nested type hides the namespace's ItemDeEstoqueDTO, so
        /// ItemDTO.ItemDeEstoque is this slim shape; code outside must name it
        /// NotaFiscalDeSaidaDTO.ItemDeEstoqueDTO, and code inside must qualify the full item type
        /// with its namespace.
        /// </summary>
        public class ItemDeEstoqueDTO
        {
            public int Id { get; set; }
            public string Nome { get; set; }
            public int IdGrupo { get; set; }
            public int IdContaDeEstoque { get; set; }
            public int IdUnidadeDeMedida { get; set; }
            public int? IdCultura { get; set; }
            public bool IsIncideIS { get; set; }
        }

        public class LavouraDeOrigemDTO
        {
            public int IdLavoura { get; set; }
            public string CodigoDoTalhao { get; set; }
            public string NomeDaVariedade { get; set; }
            public decimal AreaPlantada { get; set; }
            public decimal Quantidade { get; set; }
        }

        public class ItemDTO
        {
            public ItemDeEstoqueDTO ItemDeEstoque { get; set; }
            public string Especificacoes { get; set; }
            /// <summary>
            /// Separate from ItemDeEstoque.IdUnidadeDeMedida, and only this one may be null.
            /// </summary>
            public int? IdUnidadeDeMedida { get; set; }
            public string AbreviaturaDaUnidadeDeMedida { get; set; }
            public decimal Quantidade { get; set; }
            public decimal ValorUnitario { get; set; }
            /// <summary>
            /// Stored, not computed from Quantidade and ValorUnitario; nothing here keeps the three
            /// consistent, so a caller changing one must update the others.
            /// </summary>
            public decimal ValorTotal { get; set; }
            /// <summary>
            /// No initializer: null until set, so readers must check before iterating or adding.
            /// </summary>
            public List<LavouraDeOrigemDTO> LavourasDeOrigem { get; set; }
        }

        public class VolumeDTO
        {
            public string Especie { get; set; }
            /// <summary>
            /// Each volume field is nullable, so a volume may leave its count or weights blank.
            /// </summary>
            public int? Quantidade { get; set; }
            public int? PesoBruto { get; set; }
            public int? PesoLiquido { get; set; }
        }

        public class NotaReferenciadaDTO
        {
        }

        public int Id { get; set; }
        public TipoDeNotaFiscalDeSaidaVO Tipo { get; set; }
        public int TipoDeNotaFiscal { get; set; }
        public int? NumeroNotaFiscal { get; set; }
        public string SerieNotaFiscal { get; set; }
        public DateTime DataDeEmissao { get; set; }
        public DateTime DataDeSaida { get; set; }
        public int IdEmpresa { get; set; }
        public string NomeDaEmpresa { get; set; }
        public int? IdInscricaoEstadual { get; set; }
        public string NumeroDaInscricaoEstadual { get; set; }
        public string DescricaoDaInscricaoEstadual { get; set; }
        public int? IdAnoAgricola { get; set; }
        public string NomeDoAnoAgricola { get; set; }
        public int IdPesagem { get; set; }
        public string PrefixoDaBalanca { get; set; }
        public int NumeroDoTicketDePesagem { get; set; }
        public DateTime DataEHoraDaPesagem { get; set; }
        public string PlacaDoVeiculo { get; set; }
        public string PlacaDoReboque { get; set; }
        public string PrimeiraPlacaDoVeiculo { get; set; }
        /// <summary>
        /// Itens and Volumes start empty, so a new invoice can take items and volumes without
        /// creating the lists first.
        /// </summary>
        public List<ItemDTO> Itens { get; set; } = new List<ItemDTO>();
        public List<VolumeDTO> Volumes { get; set; } = new List<VolumeDTO>();
        /// <summary>
        /// Unlike Itens and Volumes, starts null.
        /// </summary>
        public List<NotaReferenciadaDTO> NotasReferenciadas { get; set; }
        public DateTime TimeStamp { get; set; }
    }
}
