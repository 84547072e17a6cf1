namespace DataTransfer.DTO
{
    /// <summary>
    /// A weighing scale.
    /// </summary>
    public class BalancaDTO
    {
        public int Id { get; set; }
        public string Nome { get; set; }
    }
}
