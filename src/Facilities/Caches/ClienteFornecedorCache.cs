/*
 * Caches the clients and suppliers by Id and lists the active ones that are marked as suppliers.
 */
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;

namespace Facilities.Caches
{
    public class ClienteFornecedorCache : CacheDeRegistros<ClienteFornecedorDTO>
    {
        public ClienteFornecedorCache() : base("ComprasAPI/ClientesFornecedores", c => c.Id) { }

        public List<ClienteFornecedorDTO> FornecedoresAtivos => Registros.Where(c => c.IsFornecedor && c.Ativo).ToList();
    }
}
