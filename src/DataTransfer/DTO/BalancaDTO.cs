using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// A weighing scale of a company: how it is read (a serial port with its settings, or an IP
    /// address and port), its reading pattern and correction, its ticket layout, the users and
    /// farms it serves, and who locked it for an offline station.
    /// </summary>
    public class BalancaDTO
    {
        public int Id { get; set; }
        public bool Ativa { get; set; }
        public string Nome { get; set; }
        public string Prefixo { get; set; }
        public int IdEmpresa { get; set; }
        public string Comunicacao { get; set; }
        public string EnderecoIP { get; set; }
        public int? NumeroDaPorta { get; set; }
        public string Porta { get; set; }
        public string TaxaDeTransmissao { get; set; }
        public string BitsDeDados { get; set; }
        public string Paridade { get; set; }
        public string BitsDeParada { get; set; }
        public string ControleDeFluxo { get; set; }
        public string PadraoDeLeitura { get; set; }
        /// <summary>
        /// Multiplies each weight read.
        /// </summary>
        public decimal CoeficienteDeCorrecao { get; set; }
        public int? IdBalancaAuxiliar { get; set; }
        public string LayoutTicket { get; set; }
        public List<int> IdsUsuariosAutorizados { get; set; }
        public List<int> IdsFazendasAutorizadas { get; set; }
        public string NomeDoUsuarioBloqueador { get; set; }
        public DateTime? DataEHoraDoBloqueio { get; set; }
        public DateTime TimeStamp { get; set; }
    }
}
