using System;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Why the weight of an issued ticket was not wholly linked to documents: the justified
    /// weight counts as linked, on each side.
    /// </summary>
    public class JustificativaDeDiferencaDePesagemDTO
    {
        public class UsuarioDTO
        {
            public int Id { get; set; }
            public string Nome { get; set; }
        }

        public int Id { get; set; }
        public DateTime Data { get; set; }
        public int IdPesagem { get; set; }
        public string NomeDaBalanca { get; set; }
        public int NumeroDoTicket { get; set; }
        public int PesoJustificadoEntrada { get; set; }
        public int PesoJustificadoSaida { get; set; }
        public UsuarioDTO Usuario { get; set; }
        public string Texto { get; set; }
        public DateTime TimeStamp { get; set; }
    }
}
