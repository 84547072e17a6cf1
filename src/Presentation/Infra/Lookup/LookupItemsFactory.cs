/*
 * Turns each kind of record into lookup options by pairing its Id with one of its text properties.
 * All overloads go through a single generic helper, which keeps the records' order and makes
 * exactly one option per record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;
using DataTransfer.Proxy;

namespace Presentation.Infra.Lookup
{
    /// <summary>
    /// Makes the options of a LookupTextBox from records, each shown by its name.
    /// </summary>
    public class LookupItemsFactory
    {
        public List<LookupItem> Cria(IEnumerable<ItemDeEstoqueDTO> itens) => cria(itens, i => i.Id, i => i.Nome);

        public List<LookupItem> Cria(IEnumerable<LocalDeArmazenagemDTO> locais) => cria(locais, l => l.Id, l => l.Nome);

        public List<LookupItem> Cria(IEnumerable<AnoAgricolaDTO> anos) => cria(anos, a => a.Id, a => a.AnoFormatado);

        public List<LookupItem> Cria(IEnumerable<CentroDeCustoDTO> centros) => cria(centros, c => c.Id, c => c.Nome);

        /// <summary>
        /// Units show their Abreviatura and AnoAgricola records their AnoFormatado, so the shown
        /// text is not always a name.
        /// </summary>
        public List<LookupItem> Cria(IEnumerable<UnidadeDeMedidaDTO> unidades) => cria(unidades, u => u.Id, u => u.Abreviatura);

        public List<LookupItem> Cria(IEnumerable<ItemDeImobilizadoProxy> itens) => cria(itens, i => i.Id, i => i.CodigoDescricaoMarcaModelo);

        /// <summary>
        /// The list is built at once, so the records are enumerated a single time; duplicate
        /// records become separate options.
        /// </summary>
        private static List<LookupItem> cria<T>(IEnumerable<T> registros, Func<T, int> id, Func<T, string> descricao) => registros.Select(r => new LookupItem(id(r), descricao(r))).ToList();
    }
}
