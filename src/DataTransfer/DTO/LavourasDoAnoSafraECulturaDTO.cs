namespace DataTransfer.DTO
{
    /// <summary>
    /// The crops of an agricultural year, season and culture that a romaneio may name.
    /// </summary>
    public class LavourasDoAnoSafraECulturaDTO
    {
    }
}
