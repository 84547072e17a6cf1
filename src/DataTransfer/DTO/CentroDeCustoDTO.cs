namespace DataTransfer.DTO
{
    public class CentroDeCustoDTO
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public bool Ativo { get; set; }
        /// <summary>
        /// The business unit that the cost centre belongs to.
        /// </summary>
        public int IdUnidade { get; set; }
    }
}
