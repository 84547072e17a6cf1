/*
 * Caches the ledger accounts by Id and lists the accounts whose result group is exactly "CUSTOS"
 * or "DESPESAS". The comparison is case-sensitive.
 */
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;

namespace Facilities.Caches
{
    public class ContaContabilCache : CacheDeRegistros<ContaContabilDTO>
    {
        public ContaContabilCache() : base("ContabilidadeAPI/ContasContabeis", c => c.Id) { }

        public List<ContaContabilDTO> Contas => Registros;

        public List<ContaContabilDTO> ContasDeCustosEDespesas => Registros.Where(c => c.GrupoDoDRE == "CUSTOS" || c.GrupoDoDRE == "DESPESAS").ToList();

        public ContaContabilDTO ConsultaContaPorId(int? id) => Consulta(id);
    }
}
