// Stand-in for the backend server's sign-in, user preferences, system parameters, companies,
// business units, users, accounts, agricultural years, cost centres, fixed assets and their
// maintenance specialties, and change log. Sign-in is a plain check against the users,
// passwords and privileges of the data file.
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
            rotas["SistemaAPI/Empresas"] = r => dados.Empresas;
            rotas["SistemaAPI/UnidadesDeNegocio"] = r => dados.UnidadesDeNegocio;
            rotas["SistemaAPI/Usuarios"] = r => dados.Usuarios.Select(u => new UsuarioDTO { Id = u.Id, Nome = u.Nome, Ativo = u.Ativo }).ToList();
            rotas["ContabilidadeAPI/ContasContabeis"] = r => dados.ContasContabeis;
            rotas["ControleAgricolaAPI/AnosAgricolas"] = r => dados.AnosAgricolas;
            rotas["ContabilidadeAPI/CentrosDeCustos"] = r => dados.CentrosDeCustos;
            rotas["PatrimonioAPI/ItensDeImobilizado"] = r => dados.ItensDeImobilizado;
            rotas["PatrimonioAPI/Especialidades"] = r => dados.Especialidades;

            // The change log of one record, oldest first.
            rotas["SistemaAPI/HistoricoDeTransacoes"] = r =>
            {
                var registro = r.Le<Transacao>();
                return dados.HistoricoDeTransacoes.Where(t => t.Tabela == registro.Tabela && t.IdRegistro == registro.IdRegistro)
                    .Select(t => new HistoricoDeTransacaoDTO { DataEHora = t.DataEHora, NomeDoUsuario = t.NomeDoUsuario, Operacao = t.Operacao }).ToList();
            };
        }
    }
}
