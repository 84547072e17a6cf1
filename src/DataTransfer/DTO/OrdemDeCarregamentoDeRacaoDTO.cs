namespace DataTransfer.DTO
{
    /// <summary>
    /// An order to load feed onto a truck.
    /// </summary>
    public class OrdemDeCarregamentoDeRacaoDTO
    {
    }
}
