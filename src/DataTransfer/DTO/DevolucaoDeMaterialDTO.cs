using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// A return of withdrawn materials of a request to its storage location; its movements have
    /// the shape of a withdrawal's.
    /// </summary>
    public class DevolucaoDeMaterialDTO
    {
        public int IdRequisicaoDeMaterial { get; set; }
        public DateTime TimeStampDaRequisicao { get; set; }
        public int IdLocalDeArmazenagem { get; set; }
        public DateTime Data { get; set; }
        public List<RetiradaDeMaterialDTO.Movimento> Movimentos { get; set; } = new List<RetiradaDeMaterialDTO.Movimento>();
    }
}
