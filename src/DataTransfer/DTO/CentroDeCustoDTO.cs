namespace DataTransfer.DTO
{
    public class CentroDeCustoDTO
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public bool Ativo { get; set; }
    }
}
