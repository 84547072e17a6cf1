/*
 * Caches the fixed assets by Id. CacheLocal.ItensDeImobilizado reads and clears this same
 * instance, and ItensAtivos builds a new list on each read.
 */
using System.Collections.Generic;
using System.Linq;
using DataTransfer.Proxy;

namespace Facilities.Caches
{
    public class ItemDeImobilizadoCache : CacheDeRegistros<ItemDeImobilizadoProxy>
    {
        public ItemDeImobilizadoCache() : base("PatrimonioAPI/ItensDeImobilizado", i => i.Id) { }

        public List<ItemDeImobilizadoProxy> Itens => Registros;

        public List<ItemDeImobilizadoProxy> ItensAtivos => Registros.Where(i => i.Ativo).ToList();
    }
}
