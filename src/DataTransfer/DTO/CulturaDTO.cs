namespace DataTransfer.DTO
{
    /// <summary>
    /// A crop (soy, corn, ...), to which a grain item may belong.
    /// </summary>
    public class CulturaDTO
    {
        public int Id { get; set; }
        public string Nome { get; set; }
    }
}
