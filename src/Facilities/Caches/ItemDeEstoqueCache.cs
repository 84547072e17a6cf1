/*
 * Caches the stock items by Id. Itens is the cached list itself, which CacheLocal.Racoes filters,
 * while ItensAtivos builds a new list on each read.
 */
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;

namespace Facilities.Caches
{
    public class ItemDeEstoqueCache : CacheDeRegistros<ItemDeEstoqueDTO>
    {
        public ItemDeEstoqueCache() : base("EstoquesAPI/ItensDeEstoque", i => i.Id) { }

        public List<ItemDeEstoqueDTO> Itens => Registros;

        public List<ItemDeEstoqueDTO> ItensAtivos => Registros.Where(i => i.Ativo).ToList();
    }
}
