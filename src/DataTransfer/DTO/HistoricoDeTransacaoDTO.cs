using System;

namespace DataTransfer.DTO
{
    /// <summary>
    /// One entry of a record's change log: when, who, and what was done ("Inclusão",
    /// "Alteração", "Exclusão").
    /// </summary>
    public class HistoricoDeTransacaoDTO
    {
        public DateTime DataEHora { get; set; }
        public string NomeDoUsuario { get; set; }
        public string Operacao { get; set; }
    }
}
