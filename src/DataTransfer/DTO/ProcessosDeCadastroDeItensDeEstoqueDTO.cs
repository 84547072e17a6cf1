using System;
using System.Collections.Generic;
using System.Linq;

namespace DataTransfer.DTO
{
    /// <summary>
    /// The list of item-registration processes: each process names its creator by Id, and the
    /// creators come once each in Usuarios.
    /// </summary>
    public class ProcessosDeCadastroDeItensDeEstoqueDTO
    {
        public List<ProcessoDTO> Processos { get; set; } = new List<ProcessoDTO>();
        public List<UsuarioDTO> Usuarios { get; set; } = new List<UsuarioDTO>();

        /// <summary>
        /// Points each process at its creator among Usuarios.
        /// </summary>
        public void Denormaliza()
        {
            foreach (var processo in Processos)
                processo.UsuarioCriacao = Usuarios.FirstOrDefault(u => u.Id == processo.IdUsuarioCriacao);
        }

        public class ProcessoDTO
        {
            public int Id { get; set; }
            /// <summary>
            /// "Inclusão" of a new item or "Alteração" of the item IdOrigem.
            /// </summary>
            public string Operacao { get; set; }
            public DateTime? DataEHoraAtualizacao { get; set; }
            public int IdUsuarioCriacao { get; set; }
            public UsuarioDTO UsuarioCriacao { get; set; }
            public int? IdOrigem { get; set; }
            public string NomeDoItem { get; set; }
            /// <summary>
            /// Pendente, Aprovado, Reprovado or Cancelado.
            /// </summary>
            public string Situacao { get; set; }
        }
    }
}
