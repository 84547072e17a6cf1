namespace DataTransfer.DTO
{
    public class ItemDeEstoqueDTO
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public int IdUnidade { get; set; }
        public int IdGrupo { get; set; }
    }
}
