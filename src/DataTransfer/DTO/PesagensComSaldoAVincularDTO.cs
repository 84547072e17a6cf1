using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// The weighings whose net weight is not yet all linked to stock movements, with the weight
    /// (kg) still to be linked to entries and to exits.
    /// </summary>
    public class PesagensComSaldoAVincularDTO
    {
        public List<Pesagem> Pesagens { get; set; } = new List<Pesagem>();

        public class Pesagem
        {
            public int IdPesagem { get; set; }
            public int NumeroDoTicket { get; set; }
            public int IdItemDeEstoque { get; set; }
            public decimal PesoLiquido { get; set; }
            public decimal SaldoAVincularEntrada { get; set; }
            public decimal SaldoAVincularSaida { get; set; }
        }
    }
}
