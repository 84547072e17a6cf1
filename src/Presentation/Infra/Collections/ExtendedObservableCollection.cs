using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Infra.Type;

namespace Presentation.Infra.Collections
{
    /// <summary>
    /// The WPF list of ExtendedBindingList: keeps every item added through AddItem and shows
    /// only those that match the last search.
    /// </summary>
    public class ExtendedObservableCollection<T> : ObservableCollection<T>
    {
        private readonly List<T> todos = new List<T>();

        public void AddItem(T item)
        {
            todos.Add(item);
            Add(item);
        }

        public void ClearAll()
        {
            todos.Clear();
            Clear();
        }

        /// <summary>
        /// The direction of the last Sort, null before any.
        /// </summary>
        public ListSortDirection? SortDirection { get; private set; }

        private string propriedadeOrdenada;

        /// <summary>
        /// Orders the items, those shown and all of them, by the value of the property: ascending,
        /// or descending when the same property was last sorted ascending.
        /// </summary>
        public void Sort(string propriedade)
        {
            SortDirection = propriedade == propriedadeOrdenada && SortDirection == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;
            propriedadeOrdenada = propriedade;
            var ordenados = ExtendedBindingList<T>.ordena(todos, propriedade, SortDirection.Value);
            todos.Clear();
            todos.AddRange(ordenados);
            var mostrados = ExtendedBindingList<T>.ordena(this, propriedade, SortDirection.Value);
            Clear();
            foreach (var item in mostrados)
                Add(item);
        }

        /// <summary>
        /// Shows the items whose text or number properties contain the text, ignoring case; an
        /// empty text shows them all.
        /// </summary>
        public void Search(string texto)
        {
            Clear();
            foreach (var item in todos.Where(i => ExtendedBindingList<T>.contem(i, texto)))
                Add(item);
        }
    }
}
