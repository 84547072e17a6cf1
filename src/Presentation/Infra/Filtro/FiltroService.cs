using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Domain.selectable;
using Infra.Type;

namespace Presentation.Infra.Filtro
{
    /// <summary>
    /// The auto-filter of a list: each filtered property keeps one option per value, and a row is
    /// shown while the options of its values stay ticked.
    /// </summary>
    public class FiltroService<T>
    {
        private ExtendedBindingList<T> originalData = new ExtendedBindingList<T>();
        private List<Filtro> filtros = new List<Filtro>();

        public List<T> FilteredData { get; private set; } = new List<T>();

        /// <summary>
        /// New rows drop the filters; Filtros puts them back.
        /// </summary>
        public ExtendedBindingList<T> OriginalData
        {
            get => originalData;
            set
            {
                originalData = value;
                Filtros = new List<Filtro>();
            }
        }

        public List<Filtro> Filtros
        {
            get => filtros;
            set
            {
                filtros = value;
                ApplyFilters();
            }
        }

        /// <summary>
        /// The options of the property, one per value of the rows, ordered by value; a value that
        /// was unticked stays so. The same list is answered each time, so ticks written into it
        /// hold on ApplyFilters.
        /// </summary>
        public SelectableList GetOptions(string propriedade)
        {
            var filtro = filtros.FirstOrDefault(f => f.Propriedade == propriedade);
            if (filtro == null)
                filtros.Add(filtro = new Filtro { Propriedade = propriedade });
            var desmarcados = filtro.Opcoes.Where(o => !o.Selected).Select(o => o.Tag).ToList();
            var descritor = descritorDe(propriedade);
            var valores = originalData.Select(linha => descritor.GetValue(linha)).OrderBy(v => v, Comparer<object>.Default).Select(texto).Distinct().ToList();
            filtro.Opcoes.Clear();
            foreach (var valor in valores)
                filtro.Opcoes.Add(new SelectableItem(!desmarcados.Contains(valor), filtro.Opcoes.Count, valor == string.Empty ? "(vazio)" : valor, valor));
            return filtro.Opcoes;
        }

        public bool IsFiltered(string propriedade) => filtros.Any(f => f.Propriedade == propriedade && f.Opcoes.Any(o => !o.Selected));

        public void ApplyFilters()
        {
            var regras = filtros.Select(f => (descritor: descritorDe(f.Propriedade), desmarcados: f.Opcoes.Where(o => !o.Selected).Select(o => o.Tag).ToList())).ToList();
            FilteredData = originalData.Where(linha => regras.All(r => !r.desmarcados.Contains(texto(r.descritor.GetValue(linha))))).ToList();
        }

        /// <summary>
        /// The value as the option shows it: a date without its time, empty for none.
        /// </summary>
        private static string texto(object valor) => valor is DateTime data ? data.ToString("dd/MM/yyyy") : Convert.ToString(valor) ?? string.Empty;

        private static PropertyDescriptor descritorDe(string propriedade) => TypeDescriptor.GetProperties(typeof(T)).Find(propriedade, false);

        public class Filtro
        {
            public string Propriedade { get; set; }
            public SelectableList Opcoes { get; } = new SelectableList();
        }
    }
}
