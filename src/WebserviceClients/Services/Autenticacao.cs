using DataTransfer.DTO;
using WebserviceClients.Rest;

namespace WebserviceClients.Services
{
    public static class Autenticacao
    {
        /// <summary>
        /// Signs the user in and returns the new session; wrong credentials come back as an
        /// exception with the server's message. The callers' flag (always false) changes nothing
        /// here.
        /// </summary>
        public static SessaoDTO Autentica(CredenciaisDTO credenciais, bool flag)
        {
            return RestClient.Post<SessaoDTO>("AutenticacaoAPI/Autentica", credenciais);
        }
    }
}
