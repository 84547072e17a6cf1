namespace Presentation.Infra.Lookup
{
    /// <summary>
    /// One option of a LookupTextBox: the record's id and the text shown for it.
    /// </summary>
    public class LookupItem
    {
        public LookupItem(int id, string descricao)
        {
            Id = id;
            Descricao = descricao;
        }

        public int Id { get; }
        public string Descricao { get; }

        public override string ToString() => Descricao;
    }
}
