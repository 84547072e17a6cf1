/*
 * Caches the stock groups by Id. Grupos returns the cached list itself, not a copy.
 */
using System.Collections.Generic;
using DataTransfer.DTO;

namespace Facilities.Caches
{
    public class GrupoDeEstoqueCache : CacheDeRegistros<GrupoDeEstoqueDTO>
    {
        public GrupoDeEstoqueCache() : base("EstoquesAPI/GruposDeEstoque", g => g.Id) { }

        public List<GrupoDeEstoqueDTO> Grupos => Registros;
    }
}
