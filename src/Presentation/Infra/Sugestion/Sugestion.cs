using Presentation.Infra.Lookup;

namespace Presentation.Infra.Sugestion
{
    /// <summary>
    /// One option of a suggestion list: an option of a LookupTextBox.
    /// </summary>
    public class Sugestion : LookupItem
    {
        public Sugestion(int id, string descricao) : base(id, descricao) { }
    }
}
