using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// One item-registration process with its events, oldest first: the first is its creation,
    /// and the user of that event is the creator. Item data travels as the item's JSON.
    /// </summary>
    public class ProcessoDeCadastroDeItemDeEstoqueDTO
    {
        public int Id { get; set; }
        public string Operacao { get; set; }
        public string Situacao { get; set; }
        /// <summary>
        /// The item that the process alters, or, once an inclusion is approved, the new item.
        /// </summary>
        public int? IdOrigem { get; set; }
        /// <summary>
        /// The altered item as it was when the process began; null for an inclusion.
        /// </summary>
        public string DadosOriginais { get; set; }
        public List<EventoDTO> Eventos { get; set; } = new List<EventoDTO>();

        public class EventoDTO
        {
            public DateTime DataEHora { get; set; }
            /// <summary>
            /// The item as this event left it; null for an event that carries no item.
            /// </summary>
            public string Dados { get; set; }
            public int IdUsuario { get; set; }
            public UsuarioDTO Usuario { get; set; }
            public string Comentarios { get; set; }
        }
    }
}
