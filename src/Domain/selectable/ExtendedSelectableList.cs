using System.Collections.Generic;
using System.Linq;
using Infra.Type;

namespace Domain.selectable
{
    /// <summary>
    /// A searchable pick list whose ticked options give the chosen ids.
    /// </summary>
    public class ExtendedSelectableList : ExtendedBindingList<SelectableItem>
    {
        public List<int> SelectedIds() => Todos.Where(i => i.Selected).Select(i => i.Id).ToList();
    }
}
