// Stand-in for the backend server's sign-in, user preferences and system parameters. Sign-in
// is a plain check against the users, passwords and privileges of the data file.
using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;

namespace Servidor
{
    public static class RotasDeSistema
    {
        public const string Autentica = "AutenticacaoAPI/Autentica";

        public static void Registra(Dictionary<string, Func<Requisicao, object>> rotas, Dados dados, Dictionary<string, Usuario> sessoes)
        {
            rotas[Autentica] = r =>
            {
                var credenciais = r.Le<CredenciaisDTO>();
                var usuario = dados.Usuarios.FirstOrDefault(u => string.Equals(u.Login, credenciais.Usuario, StringComparison.OrdinalIgnoreCase) && u.Senha == credenciais.Senha)
                    ?? throw new RecusaException("Usuário ou senha inválidos!", 401);
                var sessao = new SessaoDTO
                {
                    SessionId = Guid.NewGuid().ToString("N"),
                    Usuario = new UsuarioDTO { Id = usuario.Id, Nome = usuario.Nome },
                    Privilegios = usuario.Privilegios,
                    Preferencias = usuario.Preferencias
                };
                sessoes[sessao.SessionId] = usuario;
                return sessao;
            };
            rotas["AutenticacaoAPI/SalvaPreferencia"] = r =>
            {
                var preferencia = r.Le<KeyValuePair<string, string>>();
                r.Usuario.Preferencias[preferencia.Key] = preferencia.Value;
                return null;
            };
            rotas["SistemaAPI/ParametrosDeSistema"] = r => dados.ParametrosDeSistema;
        }
    }
}
