using System.ComponentModel;

namespace Domain.selectable
{
    /// <summary>
    /// The options of a column's auto-filter: one per value, ticked while its rows are shown.
    /// </summary>
    public class SelectableList : BindingList<SelectableItem>
    {
    }
}
