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
    public class ExtendedBindingList<T> : BindingList<T>, ITypedList
    {
        private readonly List<T> todos = new List<T>();

        /// <summary>
        /// Every item added, whether the last search shows it or not.
        /// </summary>
        public IReadOnlyList<T> Todos => todos;

        public ExtendedBindingList() { }

        public ExtendedBindingList(List<T> itens) => Add(itens);

        /// <summary>
        /// The index of the last item shown, -1 with none.
        /// </summary>
        public int LastIndex => Count - 1;

        public void AddItem(T item)
        {
            todos.Add(item);
            base.Add(item);
        }

        /// <summary>
        /// The same as AddItem: BindingList's own Add would show the item without keeping it, and
        /// the next search or sort would drop it.
        /// </summary>
        public new void Add(T item) => AddItem(item);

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
        /// The same from the position inicio on (1 is the first item); the items before it always
        /// show.
        /// </summary>
        public void Search(string texto, int inicio) => mostra(todos.Where((i, indice) => indice < inicio - 1 || contem(i, texto)));

        /// <summary>
        /// Keeps and shows just these items, telling the bindings once.
        /// </summary>
        public void Replace(List<T> itens)
        {
            todos.Clear();
            todos.AddRange(itens);
            mostra(itens);
        }

        /// <summary>
        /// Orders the items, those shown and all of them, by the value of the property.
        /// </summary>
        public void Sort(string propriedade) => Sort(propriedade, ListSortDirection.Ascending);

        /// <summary>
        /// The same in either direction; a null value counts as the smallest.
        /// </summary>
        public void Sort(string propriedade, ListSortDirection direcao)
        {
            var ordenados = ordena(todos, propriedade, direcao);
            todos.Clear();
            todos.AddRange(ordenados);
            mostra(ordena(this, propriedade, direcao));
        }

        internal static List<T> ordena(IEnumerable<T> itens, string propriedade, ListSortDirection direcao)
        {
            var descritor = TypeDescriptor.GetProperties(typeof(T))[propriedade];
            return (direcao == ListSortDirection.Ascending ? itens.OrderBy(i => descritor.GetValue(i)) : itens.OrderByDescending(i => descritor.GetValue(i))).ToList();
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
                base.Add(item);
            RaiseListChangedEvents = isNotificar;
            ResetBindings();
        }

        /// <summary>
        /// The columns of T, whatever the first item is: Mono's grids would otherwise read the
        /// properties of the first item's own type, and a subclass orders them otherwise.
        /// </summary>
        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors) => TypeDescriptor.GetProperties(typeof(T));

        public string GetListName(PropertyDescriptor[] listAccessors) => typeof(T).Name;

        internal static bool contem(T item, string texto)
        {
            return string.IsNullOrEmpty(texto)
                || TypeDescriptor.GetProperties(item).Cast<PropertyDescriptor>()
                    .Select(p => p.GetValue(item))
                    .Any(v => (v is string || v is IFormattable) && v.ToString().IndexOf(texto, StringComparison.CurrentCultureIgnoreCase) >= 0);
        }
    }
}
