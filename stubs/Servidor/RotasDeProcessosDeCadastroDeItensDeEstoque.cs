// Stand-in for the backend server's item-registration processes
// (EstoquesAPI/ProcessosDeCadastroDeItensDeEstoque), working on the data in memory: with the
// approval process on, a new or changed item waits in a process, as the item's JSON in its
// events, until a reviewer approves it into the items.
using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;
using Newtonsoft.Json;

namespace Servidor
{
    public static class RotasDeProcessosDeCadastroDeItensDeEstoque
    {
        private const string Pendente = "Pendente";

        public static void Registra(Dictionary<string, Func<Requisicao, object>> rotas, Dados dados)
        {
            const string Rota = "EstoquesAPI/ProcessosDeCadastroDeItensDeEstoque/";
            var processos = dados.ProcessosDeCadastroDeItensDeEstoque;

            // The processes of the situations the filter asks for, the creators apart.
            rotas[Rota + "ListaProcessos"] = r =>
            {
                var filtro = r.Le<FiltroDeProcessosDeCadastroDeItensDeEstoqueDTO>();
                var situacoes = new[] { (filtro.IsConsiderarPendentes, Pendente), (filtro.IsConsiderarAprovados, "Aprovado"), (filtro.IsConsiderarReprovados, "Reprovado"), (filtro.IsConsiderarCancelados, "Cancelado") }
                    .Where(s => s.Item1).Select(s => s.Item2).ToList();
                var lista = processos.Where(p => situacoes.Contains(p.Situacao) && isVisivel(p, r.Usuario)).ToList();
                return new ProcessosDeCadastroDeItensDeEstoqueDTO
                {
                    Processos = lista.Select(p => new ProcessosDeCadastroDeItensDeEstoqueDTO.ProcessoDTO
                    {
                        Id = p.Id,
                        Operacao = p.Operacao,
                        DataEHoraAtualizacao = p.Eventos.Last().DataEHora,
                        IdUsuarioCriacao = criador(p),
                        IdOrigem = p.IdOrigem,
                        NomeDoItem = JsonConvert.DeserializeObject<ItemDeEstoqueDTO>(p.Eventos.Last(e => e.Dados != null).Dados).Nome,
                        Situacao = p.Situacao
                    }).ToList(),
                    Usuarios = dados.Usuarios.Where(u => lista.Any(p => criador(p) == u.Id)).Select(u => new UsuarioDTO { Id = u.Id, Nome = u.Nome, Ativo = u.Ativo }).ToList()
                };
            };

            rotas[Rota + "Processo"] = r => processo(processos, r.Id, r.Usuario);

            // IdProcesso 0 opens a process; any other event needs a pending process. An approval
            // saves the latest item data into the items, under the items' own rules.
            rotas[Rota + "SalvaEvento"] = r =>
            {
                var evento = r.Le<EventoDeItemDeEstoqueDTO>();
                var usuario = r.Usuario;
                if (evento.IdProcesso == 0)
                    return abre(dados, evento.ItemDeEstoque, usuario);
                var p = processo(processos, evento.IdProcesso, usuario);
                if (p.Situacao != Pendente)
                    throw new RecusaException($"O processo {p.Id} está {p.Situacao.ToLower()} e não aceita novos eventos!");
                ItemDeEstoqueDTO item = null;
                switch (evento.TipoDeEvento)
                {
                    case "Alteração":
                        exige(usuario, p.Operacao == "Inclusão" ? 146 : 147);
                        item = confere(dados, evento.ItemDeEstoque, p.IdOrigem);
                        break;
                    case "Aprovação":
                        exige(usuario, 1299);
                        if (evento.ItemDeEstoque != null)
                            item = confere(dados, evento.ItemDeEstoque, p.IdOrigem);
                        var aprovado = item?.Clona() ?? JsonConvert.DeserializeObject<ItemDeEstoqueDTO>(p.Eventos.Last(e => e.Dados != null).Dados);
                        aprovado.Id = p.IdOrigem ?? 0;
                        RotasDeItensDeEstoque.Salva(dados, aprovado, usuario);
                        p.IdOrigem = aprovado.Id;
                        p.Situacao = "Aprovado";
                        registra(p, item, usuario, evento.Comentarios);
                        return aprovado;
                    case "Reprovação":
                        exige(usuario, 1299);
                        p.Situacao = "Reprovado";
                        break;
                    case "Cancelamento":
                        if (!usuario.Privilegios.Contains(1300) && !(usuario.Privilegios.Contains(1301) && criador(p) == usuario.Id))
                            throw new RecusaException("Usuário sem permissão para cancelar este processo!");
                        p.Situacao = "Cancelado";
                        break;
                    case "Comentário":
                        exige(usuario, 1302);
                        break;
                    default:
                        throw new RecusaException($"Evento desconhecido: {evento.TipoDeEvento}");
                }
                registra(p, item, usuario, evento.Comentarios);
                return null;
            };
        }

        /// <summary>
        /// A new item opens an Inclusão (146), an existing one an Alteração (147) that keeps the
        /// item as it was.
        /// </summary>
        private static object abre(Dados dados, ItemDeEstoqueDTO item, Usuario usuario)
        {
            var original = item?.Id > 0 ? dados.ItensDeEstoque.FirstOrDefault(i => i.Id == item.Id) ?? throw new RecusaException("Item não encontrado!") : null;
            exige(usuario, original == null ? 146 : 147);
            var processos = dados.ProcessosDeCadastroDeItensDeEstoque;
            var p = new ProcessoDeCadastroDeItemDeEstoqueDTO
            {
                Id = processos.Select(o => o.Id).DefaultIfEmpty().Max() + 1,
                Operacao = original == null ? "Inclusão" : "Alteração",
                Situacao = Pendente,
                IdOrigem = original?.Id,
                DadosOriginais = original == null ? null : JsonConvert.SerializeObject(original)
            };
            registra(p, confere(dados, item, p.IdOrigem), usuario, null);
            processos.Add(p);
            return null;
        }

        /// <summary>
        /// The item of an event, for the process's item (none for an inclusion), checked as the
        /// items are; group and unit stay as their Ids.
        /// </summary>
        private static ItemDeEstoqueDTO confere(Dados dados, ItemDeEstoqueDTO item, int? idOrigem)
        {
            if (item == null)
                throw new RecusaException("Informe os dados do item!");
            item.Id = idOrigem ?? 0;
            item.Grupo = null;
            item.Unidade = null;
            RotasDeItensDeEstoque.Confere(dados, item);
            return item;
        }

        private static void registra(ProcessoDeCadastroDeItemDeEstoqueDTO p, ItemDeEstoqueDTO item, Usuario usuario, string comentarios)
        {
            p.Eventos.Add(new ProcessoDeCadastroDeItemDeEstoqueDTO.EventoDTO
            {
                DataEHora = DateTime.Now,
                Dados = item == null ? null : JsonConvert.SerializeObject(item),
                IdUsuario = usuario.Id,
                Usuario = new UsuarioDTO { Id = usuario.Id, Nome = usuario.Nome, Ativo = usuario.Ativo },
                Comentarios = comentarios
            });
        }

        /// <summary>
        /// The creator is the user of the first event.
        /// </summary>
        private static int criador(ProcessoDeCadastroDeItemDeEstoqueDTO p) => p.Eventos[0].IdUsuario;

        /// <summary>
        /// Privilege 1297 sees every process, 1298 those the user created.
        /// </summary>
        private static bool isVisivel(ProcessoDeCadastroDeItemDeEstoqueDTO p, Usuario usuario) =>
            usuario.Privilegios.Contains(1297) || usuario.Privilegios.Contains(1298) && criador(p) == usuario.Id;

        private static ProcessoDeCadastroDeItemDeEstoqueDTO processo(List<ProcessoDeCadastroDeItemDeEstoqueDTO> processos, int id, Usuario usuario) =>
            processos.FirstOrDefault(p => p.Id == id && isVisivel(p, usuario)) ?? throw new RecusaException("Processo não encontrado!");

        private static void exige(Usuario usuario, int privilegio)
        {
            if (!usuario.Privilegios.Contains(privilegio))
                throw new RecusaException("Usuário sem permissão para esta operação!");
        }
    }
}
