using System.Collections.Generic;
using System.Collections.ObjectModel;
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
