namespace DataTransfer.DTO
{
    /// <summary>
    /// A document linked to a weighing, as the picker offers it.
    /// </summary>
    public class VinculoDePesagemDTO
    {
        public string TipoDeDocumento { get; set; }
        public int IdDocumento { get; set; }
        public string Descricao { get; set; }
    }
}
