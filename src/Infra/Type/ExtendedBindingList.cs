using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Infra.Type
{
    /// <summary>
    /// A BindingList that keeps every item added through AddItem and shows only those that match
    /// the last search.
    /// </summary>
    public class ExtendedBindingList<T> : BindingList<T>
    {
        private readonly List<T> todos = new List<T>();

        /// <summary>
        /// Every item added, whether the last search shows it or not.
        /// </summary>
        public IReadOnlyList<T> Todos => todos;

        public void AddItem(T item)
        {
            todos.Add(item);
            Add(item);
        }

        public void Add(IEnumerable<T> itens)
        {
            foreach (var item in itens)
                AddItem(item);
        }

        public void RemoveItem(T item)
        {
            todos.Remove(item);
            Remove(item);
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
        public void Search(string texto) => mostra(todos.Where(i => contem(i, texto)));

        /// <summary>
        /// Orders the items, those shown and all of them, by the value of the property.
        /// </summary>
        public void Sort(string propriedade)
        {
            var descritor = TypeDescriptor.GetProperties(typeof(T))[propriedade];
            var ordenados = todos.OrderBy(i => descritor.GetValue(i)).ToList();
            todos.Clear();
            todos.AddRange(ordenados);
            mostra(this.OrderBy(i => descritor.GetValue(i)));
        }

        /// <summary>
        /// Shows only these items, telling the bindings once.
        /// </summary>
        private void mostra(IEnumerable<T> itens)
        {
            var lista = itens.ToList();
            var isNotificar = RaiseListChangedEvents;
            RaiseListChangedEvents = false;
            Clear();
            foreach (var item in lista)
                Add(item);
            RaiseListChangedEvents = isNotificar;
            ResetBindings();
        }

        private static bool contem(T item, string texto)
        {
            return string.IsNullOrEmpty(texto)
                || TypeDescriptor.GetProperties(item).Cast<PropertyDescriptor>()
                    .Select(p => p.GetValue(item))
                    .Any(v => (v is string || v is IFormattable) && v.ToString().IndexOf(texto, StringComparison.CurrentCultureIgnoreCase) >= 0);
        }
    }
}
