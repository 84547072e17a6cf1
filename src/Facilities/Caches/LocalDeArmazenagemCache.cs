/*
 * Caches the storage locations by Id and narrows them to the locations the signed-in user is
 * authorised for. That filter reads Login.IdUsuario, so it needs a session with a user.
 */
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;
using Facilities.classes;

namespace Facilities.Caches
{
    public class LocalDeArmazenagemCache : CacheDeRegistros<LocalDeArmazenagemDTO>
    {
        public LocalDeArmazenagemCache() : base("EstoquesAPI/LocaisDeArmazenagem", l => l.Id) { }

        public List<LocalDeArmazenagemDTO> Locais => Registros;

        /// <summary>
        /// The locations whose authorised users include the signed-in user.
        /// </summary>
        public List<LocalDeArmazenagemDTO> LocaisPermitidos => Registros.Where(l => l.IdsUsuariosAutorizados.Contains(Login.IdUsuario)).ToList();
    }
}
