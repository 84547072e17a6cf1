/*
 * Caches the business units by Id and lists the units that have a parent unit, either all of them
 * or only the active ones.
 */
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;

namespace Facilities.Caches
{
    public class UnidadeDeNegocioCache : CacheDeRegistros<UnidadeDeNegocioDTO>
    {
        public UnidadeDeNegocioCache() : base("SistemaAPI/UnidadesDeNegocio", u => u.Id) { }

        /// <summary>
        /// The units that sit under a parent unit.
        /// </summary>
        public List<UnidadeDeNegocioDTO> UnidadesFilhas => Registros.Where(u => u.IdUnidadePai != null).ToList();

        /// <summary>
        /// Builds on UnidadesFilhas, so each read filters the records twice and returns a new list.
        /// </summary>
        public List<UnidadeDeNegocioDTO> UnidadesFilhasAtivas => UnidadesFilhas.Where(u => u.Ativa).ToList();
    }
}
