using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;

namespace Facilities.Caches
{
    public class UnidadeDeMedidaCache : CacheDeRegistros<UnidadeDeMedidaDTO>
    {
        public UnidadeDeMedidaCache() : base("EstoquesAPI/UnidadesDeMedida", u => u.Id) { }

        public List<UnidadeDeMedidaDTO> Unidades => Registros;

        public List<UnidadeDeMedidaDTO> UnidadesAtivas => Registros.Where(u => u.IsAtiva).ToList();

        /// <summary>
        /// The active units that lead to the same basic unit as the item's unit; none without an
        /// item.
        /// </summary>
        public List<UnidadeDeMedidaDTO> UnidadesAtivasCompativeis(ItemDeEstoqueDTO item) => UnidadesAtivas.Where(u => item != null && basica(u.Id) == basica(item.IdUnidade)).ToList();

        private int basica(int id)
        {
            var unidade = Consulta(id);
            return unidade?.UnidadeBasica == null ? id : basica(unidade.UnidadeBasica.Id);
        }
    }
}
