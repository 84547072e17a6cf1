namespace DataTransfer.DTO
{
    /// <summary>
    /// A weighing made on a scale.
    /// </summary>
    public class PesagemDTO
    {
        public int Id { get; set; }
        public int IdBalanca { get; set; }
    }
}
