using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// A material request of a storage location: its materials (Itens), and for a request made
    /// from service orders (Origem "Ordem de Serviço") the orders and their plots. Situacao is
    /// "Aguardando aprovação", "Aprovada" or "Encerrada". From the server each material comes with
    /// what was withdrawn of it (net of returns) and its balance, and Movimentos lists the
    /// withdrawals and returns.
    /// </summary>
    public class RequisicaoDeMaterialDTO
    {
        public int Id { get; set; }
        public DateTime DataDeEmissao { get; set; }
        public string Situacao { get; set; }
        public string Origem { get; set; }
        public int IdLocalDeArmazenagem { get; set; }
        public string NomeDoLocalDeArmazenagem { get; set; }
        public int IdAnoAgricola { get; set; }
        public string NomeDoAnoAgricola { get; set; }
        public int? IdCentroDeCusto { get; set; }
        public string NomeDoCentroDeCusto { get; set; }
        public string NomeRequisitante { get; set; }
        public string NomeDoAprovador { get; set; }
        public string NumeroOS { get; set; }
        public string Observacao { get; set; }
        public string NumerosDasOrdens { get; set; }
        public string NomeDosTalhoes { get; set; }
        public string NomeDasCulturas { get; set; }
        public bool PossuiSaldoARetirar { get; set; }
        public List<Item> Itens { get; set; } = new List<Item>();
        public List<Ordem> Ordens { get; set; } = new List<Ordem>();
        public List<Lavoura> Lavouras { get; set; } = new List<Lavoura>();
        public List<Movimento> Movimentos { get; set; } = new List<Movimento>();
        public DateTime TimeStamp { get; set; }

        public class Item
        {
            public int Id { get; set; }
            public int IdRequisicaoDeMaterial { get; set; }
            public int IdItemDeEstoque { get; set; }
            public string NomeDoItemDeEstoque { get; set; }
            public int IdUnidadeDeMedida { get; set; }
            public string AbreviaturaDaUnidadeDeMedida { get; set; }
            public decimal Quantidade { get; set; }
            public decimal QuantidadeRetirada { get; set; }
            /// <summary>
            /// Quantidade less QuantidadeRetirada: what is still to be withdrawn.
            /// </summary>
            public decimal Saldo { get; set; }
            public string Destino { get; set; }
            public int? IdContaDebito { get; set; }
            public string NomeDaContaDebito { get; set; }
            public int? IdItemDeImobilizado { get; set; }
            public string DescricaoDeItemDeImobilizado { get; set; }
            public string CodigoDeFrota { get; set; }
            public string UnidadeDeTrabalho { get; set; }
            public string Especialidade { get; set; }
            public decimal LeituraHorimetro { get; set; }
            public string EnderecoDeEstoque { get; set; }
            public LoteDTO Lote { get; set; }
            public string Gtin { get; set; }
            /// <summary>
            /// Gtin is to be written on the stock item when the request is saved.
            /// </summary>
            public bool IsAssociarGtin { get; set; }

            public Item Clona() => (Item)MemberwiseClone();

            public static void Copia(Item origem, Item destino)
            {
                foreach (var propriedade in typeof(Item).GetProperties())
                    propriedade.SetValue(destino, propriedade.GetValue(origem));
            }
        }

        public class Ordem
        {
            public int IdRequisicaoDeMaterial { get; set; }
            public int IdOrdemDeServico { get; set; }
            public DateTime DataDeEmissao { get; set; }
            public string NomeDaCultura { get; set; }
            public string CodigoDoTalhao { get; set; }
            public string Situacao { get; set; }
            public int NumeroDeLavouras { get; set; }
            public decimal AreaTotal { get; set; }
        }

        public class Lavoura
        {
            public int IdOrdemDeServico { get; set; }
            public string CodigoDoTalhao { get; set; }
            public decimal Area { get; set; }
            public int? IdCentroDeCusto { get; set; }
        }

        /// <summary>
        /// A withdrawal (Natureza "SAIDA") or return ("ENTRADA") of one of the materials.
        /// </summary>
        public class Movimento
        {
            public DateTime Data { get; set; }
            public string Natureza { get; set; }
            public int IdItemDeEstoque { get; set; }
            public decimal Quantidade { get; set; }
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
