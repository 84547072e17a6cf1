/*
 * A user name paired with its password.
 */
namespace DataTransfer.DTO
{
    public class CredenciaisDTO
    {
        public string Usuario { get; set; }
        public string Senha { get; set; }
    }
}
