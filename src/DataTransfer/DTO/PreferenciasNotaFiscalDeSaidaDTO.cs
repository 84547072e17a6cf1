namespace DataTransfer.DTO
{
    /// <summary>
    /// The user's choices for new sale invoices (kept as JSON in the preference
    /// PreferenciasNotaFiscalDeSaida); 0 is no choice.
    /// </summary>
    public class PreferenciasNotaFiscalDeSaidaDTO
    {
        public int IdEmpresa { get; set; }
        public int IdInscricaoEstadual { get; set; }
    }
}
