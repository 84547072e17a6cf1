namespace GRBase.Interfaces
{
    /// <summary>
    /// A ViewModel that a search box narrows down: the box writes what the user types.
    /// </summary>
    public interface ISearchable
    {
        string TextToSearch { get; set; }
    }
}
