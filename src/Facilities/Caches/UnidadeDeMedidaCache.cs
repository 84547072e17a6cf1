using System.Collections.Generic;
using DataTransfer.DTO;

namespace Facilities.Caches
{
    public class UnidadeDeMedidaCache : CacheDeRegistros<UnidadeDeMedidaDTO>
    {
        public UnidadeDeMedidaCache() : base("EstoquesAPI/UnidadesDeMedida", u => u.Id) { }

        public List<UnidadeDeMedidaDTO> Unidades => Registros;
    }
}
