/*
 * A feed category, with only its Id and display name.
 */
namespace DataTransfer.DTO
{
    public class CategoriaDeRacaoDTO
    {
        public int Id { get; set; }
        public string Nome { get; set; }
    }
}
