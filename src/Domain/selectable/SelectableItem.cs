using GRBase.viewModel;

namespace Domain.selectable
{
    /// <summary>
    /// One option of a pick list: its id and text, whether it is ticked, and the object it stands
    /// for.
    /// </summary>
    public class SelectableItem : VmBase
    {
        private bool selected;

        public SelectableItem(bool selected, int id, string caption, string tag)
        {
            this.selected = selected;
            Id = id;
            Caption = caption;
            Tag = tag;
        }

        public bool Selected
        {
            get => selected;
            set
            {
                if (selected == value) return;
                selected = value;
                notify();
            }
        }

        public int Id { get; }
        public string Caption { get; }
        public string Tag { get; }
        public object Objeto { get; set; }
    }
}
