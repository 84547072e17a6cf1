/*
 * Builds suggestions by first making the records' lookup options and then copying each option's id
 * and text into a Sugestion. This way a suggestion always reads exactly as the matching lookup
 * option does.
 */
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;
using Presentation.Infra.Lookup;

namespace Presentation.Infra.Sugestion
{
    /// <summary>
    /// Makes the suggestions from records, each shown as its lookup option is.
    /// </summary>
    public class SugestionFactory
    {
        public List<Sugestion> Cria(IEnumerable<ItemDeEstoqueDTO> itens) => sugestoes(new LookupItemsFactory().Cria(itens));

        public List<Sugestion> Cria(IEnumerable<CentroDeCustoDTO> centros) => sugestoes(new LookupItemsFactory().Cria(centros));

        public List<Sugestion> Cria(IEnumerable<AnoAgricolaDTO> anos) => sugestoes(new LookupItemsFactory().Cria(anos));

        /// <summary>
        /// Copies rather than casts, since the lookup factory makes plain LookupItem objects, not
        /// Sugestion ones.
        /// </summary>
        private static List<Sugestion> sugestoes(IEnumerable<LookupItem> opcoes) => opcoes.Select(o => new Sugestion(o.Id, o.Descricao)).ToList();
    }
}
