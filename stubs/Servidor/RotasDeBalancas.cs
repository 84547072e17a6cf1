// Stand-in for the backend server's scale routes (EstoquesAPI/Balancas) and the farms the scales
// serve, working on the data in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;
using DataTransfer.Proxy;
using Infra.Service;
using Listas = Constants.Constants;

namespace Servidor
{
    public static class RotasDeBalancas
    {
        public static void Registra(Dictionary<string, Func<Requisicao, object>> rotas, Dados dados)
        {
            var balancas = dados.Balancas;
            BalancaDTO procura(int id) => balancas.FirstOrDefault(b => b.Id == id) ?? throw new RecusaException("Balança não encontrada!");

            rotas["ControleAgricolaAPI/Fazendas"] = r => dados.Fazendas;

            BalancaProxy proxy(BalancaDTO b) => new BalancaProxy
            {
                Id = b.Id,
                Nome = b.Nome,
                Prefixo = b.Prefixo,
                Comunicacao = b.Comunicacao,
                Situacao = b.Ativa ? "Ativa" : "Inativa",
                NomeDoUsuarioBloqueador = b.NomeDoUsuarioBloqueador,
                DataEHoraDoBloqueio = b.DataEHoraDoBloqueio,
                IdBalancaAuxiliar = b.IdBalancaAuxiliar
            };

            rotas["EstoquesAPI/Balancas"] = r => balancas.Select(proxy).ToList();

            // The scales whose authorised users include the user of the id.
            rotas["EstoquesAPI/Balancas/Autorizadas"] = r => balancas.Where(b => b.IdsUsuariosAutorizados?.Contains(r.Id) == true).Select(proxy).ToList();

            rotas["EstoquesAPI/Balancas/Balanca"] = r => balancas.FirstOrDefault(b => b.Id == r.Id);

            // Checks again what the scale dialog checks; the lock stays as the server has it.
            rotas["EstoquesAPI/Balancas/Salva"] = r =>
            {
                var balanca = r.Le<BalancaDTO>();
                if (!dados.Empresas.Any(e => e.Id == balanca.IdEmpresa))
                    throw new RecusaException("Empresa não informada!");
                if (string.IsNullOrWhiteSpace(balanca.Nome))
                    throw new RecusaException("Nome não informado!");
                if (balanca.Comunicacao == "TCP-IP")
                {
                    if (!new ValidadorDeEnderecoIP().Valida(balanca.EnderecoIP))
                        throw new RecusaException("Endereço IP inválido!");
                    if (balanca.NumeroDaPorta == null || balanca.NumeroDaPorta < 1 || balanca.NumeroDaPorta > 65535)
                        throw new RecusaException("Número da porta inválido!");
                }
                else if (balanca.Comunicacao == "Serial")
                {
                    if (string.IsNullOrWhiteSpace(balanca.Prefixo))
                        throw new RecusaException("Prefixo não informado!");
                    if (!Listas.PortasSeriais.Valores.Contains(balanca.Porta) || !Listas.TaxasDeTransmissao.Valores.Contains(balanca.TaxaDeTransmissao)
                        || !Listas.BitsDeDados.Valores.Contains(balanca.BitsDeDados) || !Listas.Paridades.Valores.Contains(balanca.Paridade)
                        || !Listas.BitsDeParada.Valores.Contains(balanca.BitsDeParada) || !Listas.ControlesDeFluxo.Valores.Contains(balanca.ControleDeFluxo))
                        throw new RecusaException("Configuração da porta serial inválida!");
                }
                else
                    throw new RecusaException("Comunicação inválida!");
                if (!Listas.PadroesDeLeituraDeBalanca.Padroes.Contains(balanca.PadraoDeLeitura))
                    throw new RecusaException("Padrão de leitura inválido!");
                var atual = balancas.FirstOrDefault(b => b.Id == balanca.Id && b.Id != 0);
                balanca.NomeDoUsuarioBloqueador = atual?.NomeDoUsuarioBloqueador;
                balanca.DataEHoraDoBloqueio = atual?.DataEHoraDoBloqueio;
                return Dados.Salva(balancas, balanca).identificador;
            };

            // Refused while the scale is locked or has weighings.
            rotas["EstoquesAPI/Balancas/Exclui"] = r =>
            {
                var balanca = procura(r.Le<int>());
                if (balanca.DataEHoraDoBloqueio != null)
                    throw new RecusaException($"A balança {balanca.Nome} está bloqueada e não pode ser excluída!");
                if (dados.Pesagens.Any(p => p.IdBalanca == balanca.Id))
                    throw new RecusaException($"A balança {balanca.Nome} possui pesagens e não pode ser excluída!");
                balancas.Remove(balanca);
                return null;
            };

            rotas["EstoquesAPI/Balancas/Desbloqueia"] = r =>
            {
                var balanca = procura(r.Le<int>());
                balanca.NomeDoUsuarioBloqueador = null;
                balanca.DataEHoraDoBloqueio = null;
                return null;
            };

            // An offline weighing station takes the scale: nobody else weighs on it until the
            // station closes. Answers the scale's last ticket number, which the station goes on
            // from.
            rotas["EstoquesAPI/Balancas/Bloqueia"] = r =>
            {
                var balanca = procura(r.Le<int>());
                if (balanca.DataEHoraDoBloqueio != null)
                    throw new RecusaException($"A balança {balanca.Nome} já está bloqueada por {balanca.NomeDoUsuarioBloqueador}!");
                balanca.NomeDoUsuarioBloqueador = r.Usuario.Nome;
                balanca.DataEHoraDoBloqueio = DateTime.Now;
                return dados.Pesagens.Where(p => p.IdBalanca == balanca.Id).Select(p => p.NumeroDoTicket).DefaultIfEmpty().Max();
            };

            // The station gives the scale back once its weighings are uploaded.
            rotas["EstoquesAPI/Balancas/EncerraPesagemOffline"] = rotas["EstoquesAPI/Balancas/Desbloqueia"];
        }
    }
}
