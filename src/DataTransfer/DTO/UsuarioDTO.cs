/*
 * Holds a user's id, name and whether the user is active.
 */
namespace DataTransfer.DTO
{
    public class UsuarioDTO
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public bool Ativo { get; set; }
    }
}
