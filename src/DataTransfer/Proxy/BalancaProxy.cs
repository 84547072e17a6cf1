using System;

namespace DataTransfer.Proxy
{
    /// <summary>
    /// A row of the scale list: Situacao is "Ativa" or "Inativa".
    /// </summary>
    public class BalancaProxy
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public string Prefixo { get; set; }
        public string Comunicacao { get; set; }
        public string Situacao { get; set; }
        public string NomeDoUsuarioBloqueador { get; set; }
        public DateTime? DataEHoraDoBloqueio { get; set; }
        public int? IdBalancaAuxiliar { get; set; }
    }
}
