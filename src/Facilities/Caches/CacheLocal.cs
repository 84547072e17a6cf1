using System.Collections.Generic;
using DataTransfer.DTO;
using WebserviceClients.Rest;

namespace Facilities.Caches
{
    /// <summary>
    /// Lists kept for the session that a screen renews by setting them to null: the next read
    /// fetches them again.
    /// </summary>
    public static class CacheLocal
    {
        private static List<UsuarioDTO> usuarios;

        public static List<UsuarioDTO> Usuarios
        {
            get => usuarios ?? (usuarios = RestClient.Get<List<UsuarioDTO>>("SistemaAPI/Usuarios"));
            set => usuarios = value;
        }
    }
}
