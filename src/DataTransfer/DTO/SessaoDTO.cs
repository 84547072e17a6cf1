using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// What the server answers to a sign-in: the session id, the user, the privileges and the
    /// preferences that the user saved.
    /// </summary>
    public class SessaoDTO
    {
        public string SessionId { get; set; }
        public UsuarioDTO Usuario { get; set; }
        public List<int> Privilegios { get; set; } = new List<int>();
        public Dictionary<string, string> Preferencias { get; set; } = new Dictionary<string, string>();
    }
}
