using System;
using System.Collections.Generic;

namespace DataTransfer.Proxy
{
    /// <summary>
    /// A row of the request list. PossuiSaldoARetirar is "Sim" or "Não"; the joined names list
    /// the request's service orders, plots and crops.
    /// </summary>
    public class RequisicaoDeMaterialProxy
    {
        public int Id { get; set; }
        public DateTime? DataDeEmissao { get; set; }
        public string Situacao { get; set; }
        public string NomeDoLocalDeArmazenagem { get; set; }
        public string PossuiSaldoARetirar { get; set; }
        public string NomeRequisitante { get; set; }
        public string NomeDoAprovador { get; set; }
        public string NumerosDasOrdens { get; set; }
        public string NumeroOS { get; set; }
        public string NomeDosTalhoes { get; set; }
        public string NomeDasCulturas { get; set; }
        /// <summary>
        /// The fixed assets that the materials are for.
        /// </summary>
        public List<ItemDeImobilizadoProxy> ItensDeImobilizado { get; set; }
        public string Observacao { get; set; }
    }
}
