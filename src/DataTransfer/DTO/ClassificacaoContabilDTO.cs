namespace DataTransfer.DTO
{
    /// <summary>
    /// Where an invoice item is booked in the accounts.
    /// </summary>
    public class ClassificacaoContabilDTO
    {
    }
}
