/*
 * Caches the companies by Id. Empresas hands out the cached list itself, while EmpresasAtivas
 * builds a new filtered list on each read.
 */
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;

namespace Facilities.Caches
{
    public class EmpresaCache : CacheDeRegistros<EmpresaDTO>
    {
        public EmpresaCache() : base("SistemaAPI/Empresas", e => e.Id) { }

        public List<EmpresaDTO> Empresas => Registros;

        public List<EmpresaDTO> EmpresasAtivas => Registros.Where(e => e.Ativa).ToList();
    }
}
