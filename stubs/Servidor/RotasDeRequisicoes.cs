// Stand-in for the backend server's material requests (EstoquesAPI/RequisicoesDeMateriais):
// the requests as saved, with what was withdrawn of each material read from the stock ledger.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DataTransfer.DTO;
using DataTransfer.Proxy;
using Newtonsoft.Json;

namespace Servidor
{
    public static class RotasDeRequisicoes
    {
        /// <summary>
        /// The ledger's origin of a withdrawal and of a return; IdOrigem is the request's Id.
        /// </summary>
        public const string OrigemRetirada = "RETIRADA";
        public const string OrigemDevolucao = "DEVOLUCAO";
        /// <summary>
        /// How a weighing names the withdrawal (the request) and the return that took weight
        /// from it.
        /// </summary>
        public const string VinculoDeRetirada = "REQUISIÇÃO DE MATERIAL";
        public const string VinculoDeDevolucao = "DEVOLUÇÃO DE MATERIAL";
        public const string Aguardando = "Aguardando aprovação";
        public const string Aprovada = "Aprovada";
        public const string Encerrada = "Encerrada";
        private const string Tabela = "REQUISIÇÕES DE MATERIAIS";
        private const int PrivilegioDeEncerramento = 79;

        public static void Registra(Dictionary<string, Func<Requisicao, object>> rotas, Dados dados)
        {
            var requisicoes = dados.RequisicoesDeMateriais;
            RequisicaoDeMaterialDTO requisicao(int id) => requisicoes.FirstOrDefault(q => q.Id == id) ?? throw new RecusaException("Requisição não encontrada!");

            // The requests of the emission dates asked for (each bound only when its flag is set)
            // whose situation the filter lists, by Id.
            rotas["EstoquesAPI/RequisicoesDeMateriais/Lista"] = r =>
            {
                var filtro = r.Le<FiltroDeRequisicoesDeMateriaisDTO>();
                return requisicoes
                    .Where(q => (!filtro.FiltrarDataInicial || q.DataDeEmissao.Date >= filtro.DataInicial.Date) && (!filtro.FiltrarDataFinal || q.DataDeEmissao.Date <= filtro.DataFinal.Date))
                    .Select(q => Completa(dados, q))
                    .Where(q => listada(filtro, q))
                    .OrderBy(q => q.Id)
                    .Select(q => new RequisicaoDeMaterialProxy
                    {
                        Id = q.Id,
                        DataDeEmissao = q.DataDeEmissao,
                        Situacao = q.Situacao,
                        NomeDoLocalDeArmazenagem = q.NomeDoLocalDeArmazenagem,
                        PossuiSaldoARetirar = q.PossuiSaldoARetirar ? "Sim" : "Não",
                        NomeRequisitante = q.NomeRequisitante,
                        NomeDoAprovador = q.NomeDoAprovador,
                        NumerosDasOrdens = q.NumerosDasOrdens,
                        NumeroOS = q.NumeroOS,
                        NomeDosTalhoes = q.NomeDosTalhoes,
                        NomeDasCulturas = q.NomeDasCulturas,
                        ItensDeImobilizado = q.Itens.Where(i => i.IdItemDeImobilizado != null).Select(i => i.IdItemDeImobilizado).Distinct()
                            .Select(id => dados.ItensDeImobilizado.FirstOrDefault(b => b.Id == id)).Where(b => b != null).ToList(),
                        Observacao = q.Observacao
                    }).ToList();
            };

            rotas["EstoquesAPI/RequisicoesDeMateriais/Requisicao"] = r => Completa(dados, requisicao(r.Id));

            // The names that requested before, in order.
            rotas["EstoquesAPI/RequisicoesDeMateriais/Requisitantes"] = r => requisicoes.Select(q => q.NomeRequisitante).Where(n => !string.IsNullOrWhiteSpace(n)).Distinct().OrderBy(n => n).ToList();

            // Checks again what the request editor checks; a new request awaits approval, a saved
            // one keeps its situation and approver, and keeps every material already withdrawn.
            rotas["EstoquesAPI/RequisicoesDeMateriais/Salva"] = r =>
            {
                var nova = r.Le<RequisicaoDeMaterialDTO>();
                valida(dados, nova);
                var atual = requisicoes.FirstOrDefault(q => q.Id == nova.Id);
                if (atual != null)
                {
                    var movimentada = Completa(dados, atual).Itens.FirstOrDefault(i => i.QuantidadeRetirada != 0 && !nova.Itens.Any(n => n.IdItemDeEstoque == i.IdItemDeEstoque));
                    if (movimentada != null)
                        throw new RecusaException($"Material {movimentada.NomeDoItemDeEstoque} já movimentado. Não é possível excluir!");
                    nova.Situacao = atual.Situacao;
                    nova.NomeDoAprovador = atual.NomeDoAprovador;
                }
                else
                {
                    nova.Situacao = Aguardando;
                    nova.NomeDoAprovador = null;
                }
                var proximaLinha = requisicoes.SelectMany(q => q.Itens).Select(i => i.Id).DefaultIfEmpty().Max();
                foreach (var item in nova.Itens)
                {
                    if (item.Id == 0)
                        item.Id = ++proximaLinha;
                    if (item.IsAssociarGtin)
                        dados.ItensDeEstoque.First(i => i.Id == item.IdItemDeEstoque).GTIN = item.Gtin;
                    item.IsAssociarGtin = false;
                    item.QuantidadeRetirada = item.Saldo = 0;
                    item.EnderecoDeEstoque = null;
                }
                nova.Movimentos = new List<RequisicaoDeMaterialDTO.Movimento>();
                var (identificador, isInclusao) = Dados.Salva(requisicoes, nova);
                foreach (var item in nova.Itens)
                    item.IdRequisicaoDeMaterial = identificador.Id;
                foreach (var ordem in nova.Ordens)
                    ordem.IdRequisicaoDeMaterial = identificador.Id;
                dados.RegistraTransacao(Tabela, identificador.Id, r.Usuario, isInclusao ? "Inclusão" : "Alteração");
                return identificador;
            };

            rotas["EstoquesAPI/RequisicoesDeMateriais/Aprova"] = r =>
            {
                var aprovada = requisicao(r.Le<int>());
                if (aprovada.Situacao == Encerrada)
                    throw new RecusaException("Requisição encerrada!");
                if (aprovada.Situacao == Aprovada)
                    throw new RecusaException("Requisição já aprovada!");
                aprovada.NomeDoAprovador = r.Usuario.Nome;
                return muda(dados, r, aprovada, Aprovada, "Aprovação");
            };

            rotas["EstoquesAPI/RequisicoesDeMateriais/Encerra"] = r =>
            {
                var encerrada = requisicao(r.Le<int>());
                if (encerrada.Situacao == Encerrada)
                    throw new RecusaException("A requisição já foi encerrada!");
                if (encerrada.Situacao != Aprovada)
                    throw new RecusaException("A requisição ainda não foi aprovada!");
                return muda(dados, r, encerrada, Encerrada, "Encerramento");
            };

            // Back to approved; only a user who may close requests may reopen them.
            rotas["EstoquesAPI/RequisicoesDeMateriais/Reabre"] = r =>
            {
                var reaberta = requisicao(r.Le<int>());
                if (!r.Usuario.Privilegios.Contains(PrivilegioDeEncerramento))
                    throw new RecusaException("Usuário sem permissão para reabrir requisições!");
                if (reaberta.Situacao != Encerrada)
                    throw new RecusaException("A requisição não está encerrada!");
                return muda(dados, r, reaberta, Aprovada, "Reabertura");
            };

            rotas["EstoquesAPI/RequisicoesDeMateriais/SalvaRetirada"] = r =>
            {
                var retirada = r.Le<RetiradaDeMaterialDTO>();
                return movimenta(dados, r, requisicao(retirada.IdRequisicaoDeMaterial), retirada.TimeStampDaRequisicao, retirada.Data, retirada.Movimentos, Estoque.Saida);
            };

            rotas["EstoquesAPI/RequisicoesDeMateriais/SalvaDevolucao"] = r =>
            {
                var devolucao = r.Le<DevolucaoDeMaterialDTO>();
                return movimenta(dados, r, requisicao(devolucao.IdRequisicaoDeMaterial), devolucao.TimeStampDaRequisicao, devolucao.Data, devolucao.Movimentos, Estoque.Entrada);
            };

            // Refused while the ledger holds a withdrawal of the request.
            rotas["EstoquesAPI/RequisicoesDeMateriais/Exclui"] = r =>
            {
                var excluida = requisicao(r.Le<int>());
                if (dados.MovimentosDeEstoque.Any(m => m.Origem == OrigemRetirada && m.IdOrigem == excluida.Id))
                    throw new RecusaException($"A requisição {excluida.Id} possui retiradas e não pode ser excluída!");
                requisicoes.Remove(excluida);
                dados.RegistraTransacao(Tabela, excluida.Id, r.Usuario, "Exclusão");
                return null;
            };
        }

        /// <summary>
        /// A copy of the request as saved, with the names of what it refers to, each material's
        /// withdrawn quantity (withdrawals less returns in the ledger), balance and shelf address,
        /// the withdrawals and returns, and the joined numbers and names of its orders.
        /// </summary>
        public static RequisicaoDeMaterialDTO Completa(Dados dados, RequisicaoDeMaterialDTO salva)
        {
            var requisicao = JsonConvert.DeserializeObject<RequisicaoDeMaterialDTO>(JsonConvert.SerializeObject(salva));
            requisicao.NomeDoLocalDeArmazenagem = dados.LocaisDeArmazenagem.FirstOrDefault(l => l.Id == requisicao.IdLocalDeArmazenagem)?.Nome;
            requisicao.NomeDoAnoAgricola = dados.AnosAgricolas.FirstOrDefault(a => a.Id == requisicao.IdAnoAgricola)?.AnoFormatado;
            requisicao.NomeDoCentroDeCusto = dados.CentrosDeCustos.FirstOrDefault(c => c.Id == requisicao.IdCentroDeCusto)?.Nome;
            requisicao.Movimentos = dados.MovimentosDeEstoque.Where(m => (m.Origem == OrigemRetirada || m.Origem == OrigemDevolucao) && m.IdOrigem == requisicao.Id)
                .OrderBy(m => m.Data).ThenBy(m => m.Id)
                .Select(m => new RequisicaoDeMaterialDTO.Movimento { Data = m.Data, Natureza = m.Natureza, IdItemDeEstoque = m.IdItem, Quantidade = m.Quantidade }).ToList();
            foreach (var item in requisicao.Itens)
            {
                var movimentos = requisicao.Movimentos.Where(m => m.IdItemDeEstoque == item.IdItemDeEstoque);
                item.QuantidadeRetirada = movimentos.Sum(m => m.Natureza == Estoque.Saida ? m.Quantidade : -m.Quantidade);
                item.Saldo = item.Quantidade - item.QuantidadeRetirada;
                var endereco = dados.EnderecosDeEstoque.FirstOrDefault(e => e.IdItem == item.IdItemDeEstoque && e.IdLocal == requisicao.IdLocalDeArmazenagem);
                item.EnderecoDeEstoque = endereco == null ? null : endereco.Secao + " - " + endereco.Prateleira;
                item.NomeDaContaDebito = dados.ContasContabeis.FirstOrDefault(c => c.Id == item.IdContaDebito)?.Nome;
            }
            foreach (var ordem in requisicao.Ordens)
                ordem.NumeroDeLavouras = requisicao.Lavouras.Count(l => l.IdOrdemDeServico == ordem.IdOrdemDeServico);
            requisicao.PossuiSaldoARetirar = requisicao.Itens.Any(i => i.Saldo > 0);
            requisicao.NumerosDasOrdens = string.Join(", ", requisicao.Ordens.Select(o => o.IdOrdemDeServico));
            requisicao.NomeDosTalhoes = string.Join(", ", requisicao.Lavouras.Select(l => l.CodigoDoTalhao).Distinct());
            requisicao.NomeDasCulturas = string.Join(", ", requisicao.Ordens.Select(o => o.NomeDaCultura).Distinct());
            return requisicao;
        }

        /// <summary>
        /// The withdrawals and returns of material requests that took weight from the weighing, one
        /// per request and kind.
        /// </summary>
        public static IEnumerable<PesagemProxy.DocumentoVinculado> VinculosDePesagem(Dados dados, int idPesagem) =>
            dados.MovimentosDeEstoque.Where(m => m.IdPesagem == idPesagem && (m.Origem == OrigemRetirada || m.Origem == OrigemDevolucao)).GroupBy(m => (m.Origem, m.IdOrigem))
                .Select(g => new PesagemProxy.DocumentoVinculado { Id = g.Key.IdOrigem, IdPesagem = idPesagem, Tipo = g.Key.Origem == OrigemRetirada ? VinculoDeRetirada : VinculoDeDevolucao, Numero = g.Key.IdOrigem.ToString(), Peso = g.Sum(m => m.PesoLiquido ?? 0), DataDeReferencia = g.Min(m => m.Data) });

        /// <summary>
        /// Posts a withdrawal (SAIDA) or a return (ENTRADA) of the request's materials at its
        /// location: each material moved (quantity above 0) with its lot, debit account, the user
        /// and the weighing it took its weight from. An exit is valued at the running average cost
        /// of the item at the location; a return at the cost at which the request withdrew it.
        /// Refused when the request changed since it was read, a withdrawal on a request not
        /// approved or above the balance plus the tolerance, a return on a closed request or above
        /// what was withdrawn, in a closed agricultural year, or a weighing of another item or
        /// without that much weight to link.
        /// </summary>
        private static object movimenta(Dados dados, Requisicao r, RequisicaoDeMaterialDTO salva, DateTime timeStamp, DateTime data, List<RetiradaDeMaterialDTO.Movimento> movimentos, string natureza)
        {
            var isRetirada = natureza == Estoque.Saida;
            if (salva.TimeStamp != timeStamp)
                throw new RecusaException("O registro foi alterado por outro usuário! Atualize a lista e tente novamente.");
            if (salva.Situacao == Encerrada)
                throw new RecusaException("A requisição já foi encerrada!");
            if (isRetirada && salva.Situacao != Aprovada)
                throw new RecusaException("A requisição ainda não foi aprovada!");
            var ano = dados.AnosAgricolas.FirstOrDefault(a => a.Id == salva.IdAnoAgricola);
            if (ano != null && !ano.Ativo)
                throw new RecusaException($"O ano {ano.AnoFormatado} já foi encerrado!");
            var requisicao = Completa(dados, salva);
            var tolerancia = decimal.TryParse(dados.ParametrosDeSistema.FirstOrDefault(p => p.Nome == "PERCENTAGEM_TOLERANCIA_RETIRADAS_ESTOQUE")?.Valor, NumberStyles.Number, CultureInfo.InvariantCulture, out var percentagem) ? percentagem : 0;
            var movidos = movimentos.Where(m => m.Quantidade > 0).ToList();
            var erros = new List<string>();
            foreach (var movimento in movidos)
            {
                var item = requisicao.Itens.FirstOrDefault(i => i.IdItemDeEstoque == movimento.IdItem);
                if (item == null)
                    erros.Add($"O material {movimento.NomeDoItem} não está na requisição!");
                else if (isRetirada && movimento.Quantidade > item.Saldo + item.Quantidade * tolerancia / 100)
                    erros.Add($"Quantidade informada de {item.NomeDoItemDeEstoque} está acima da margem de tolerância de {tolerancia:##0.##}%!");
                else if (!isRetirada && movimento.Quantidade > item.QuantidadeRetirada)
                    erros.Add($"Quantidade informada de {item.NomeDoItemDeEstoque} é superior à quantidade retirada!");
            }
            foreach (var vinculo in movidos.Where(m => m.IdPesagem != null).GroupBy(m => m.IdPesagem.Value))
            {
                var pesagem = dados.Pesagens.FirstOrDefault(p => p.Id == vinculo.Key && p.DataEHoraDoCancelamento == null);
                var completa = pesagem == null ? null : RotasDePesagens.Completa(dados, pesagem);
                if (completa == null)
                    erros.Add("Pesagem não encontrada!");
                else if (vinculo.Any(m => m.IdItem != completa.IdItemDeEstoque))
                    erros.Add($"A pesagem {completa.NumeroDoTicket} não é de {vinculo.First().NomeDoItem}!");
                else if (Math.Round(vinculo.Sum(m => m.PesoLiquido ?? 0)) > (isRetirada ? completa.SaldoAVincularSaida : completa.SaldoAVincularEntrada))
                    erros.Add($"A pesagem {completa.NumeroDoTicket} não tem esse peso a vincular!");
            }
            if (erros.Any())
                throw new RecusaException(string.Join(Environment.NewLine, erros));
            // The unit cost at which the request withdrew the item, net of its returns.
            decimal custo(int idItem)
            {
                var daRequisicao = dados.MovimentosDeEstoque.Where(m => (m.Origem == OrigemRetirada || m.Origem == OrigemDevolucao) && m.IdOrigem == salva.Id && m.IdItem == idItem).ToList();
                var quantidade = daRequisicao.Sum(m => m.Natureza == Estoque.Saida ? m.Quantidade : -m.Quantidade);
                return quantidade > 0 ? daRequisicao.Sum(m => m.Natureza == Estoque.Saida ? m.Valor : -m.Valor) / quantidade : 0;
            }
            Estoque.Lanca(dados, movidos.Select(m => new MovimentoDeEstoque
            {
                Data = data.Date,
                Natureza = natureza,
                IdItem = m.IdItem,
                IdLocal = salva.IdLocalDeArmazenagem,
                IdLote = m.Lote?.Id,
                Quantidade = m.Quantidade,
                Valor = isRetirada ? 0 : Math.Round(m.Quantidade * custo(m.IdItem), 2),
                Origem = isRetirada ? OrigemRetirada : OrigemDevolucao,
                IdOrigem = salva.Id,
                NumeroDocumento = $"REQ {salva.Id}",
                IdUsuario = r.Usuario.Id,
                Historico = $"{(isRetirada ? "Retirada" : "Devolução")} de materiais - {salva.NomeRequisitante}",
                IdContaContabil = m.IdContaDebito == 0 ? (int?)null : m.IdContaDebito,
                IdPesagem = m.IdPesagem,
                PesoLiquido = m.IdPesagem == null ? null : m.PesoLiquido,
                IdItemDeImobilizado = requisicao.Itens.First(i => i.IdItemDeEstoque == m.IdItem).IdItemDeImobilizado,
                LeituraHorimetro = requisicao.Itens.Where(i => i.IdItemDeEstoque == m.IdItem && i.IdItemDeImobilizado != null).Select(i => (decimal?)i.LeituraHorimetro).FirstOrDefault()
            }).ToList());
            salva.TimeStamp = DateTime.Now;
            dados.RegistraTransacao(Tabela, salva.Id, r.Usuario, isRetirada ? "Retirada" : "Devolução");
            return null;
        }

        /// <summary>
        /// An approved request is listed as to be withdrawn while nothing was withdrawn, then as
        /// partly withdrawn while a balance remains, then as wholly withdrawn.
        /// </summary>
        private static bool listada(FiltroDeRequisicoesDeMateriaisDTO filtro, RequisicaoDeMaterialDTO requisicao)
        {
            switch (requisicao.Situacao)
            {
                case Aguardando:
                    return filtro.FiltrarAguardando;
                case Encerrada:
                    return filtro.FiltrarEncerrado;
                default:
                    if (requisicao.Itens.All(i => i.QuantidadeRetirada == 0))
                        return filtro.FiltrarAprovado;
                    return requisicao.PossuiSaldoARetirar ? filtro.FiltrarComSaldo : filtro.FiltrarSemSaldo;
            }
        }

        private static IdentificadorDTO muda(Dados dados, Requisicao r, RequisicaoDeMaterialDTO requisicao, string situacao, string operacao)
        {
            requisicao.Situacao = situacao;
            requisicao.TimeStamp = DateTime.Now;
            dados.RegistraTransacao(Tabela, requisicao.Id, r.Usuario, operacao);
            return new IdentificadorDTO { Id = requisicao.Id, TimeStamp = requisicao.TimeStamp };
        }

        /// <summary>
        /// The editor's rules: requester, location, service orders (each in no other request),
        /// the OS number when the parameter asks for it, materials present and not repeated, a lot
        /// for a material controlled by lot, the cost centre when (and only when) a debit account
        /// asks for one, and the agricultural year in the agricultural vertical.
        /// </summary>
        private static void valida(Dados dados, RequisicaoDeMaterialDTO requisicao)
        {
            var erros = new List<string>();
            bool parametro(string nome, string valor) => dados.ParametrosDeSistema.Any(p => p.Nome == nome && string.Equals(p.Valor, valor, StringComparison.OrdinalIgnoreCase));
            if (string.IsNullOrWhiteSpace(requisicao.NomeRequisitante))
                erros.Add("Nome do requisitante não informado!");
            if (!dados.LocaisDeArmazenagem.Any(l => l.Id == requisicao.IdLocalDeArmazenagem))
                erros.Add("Local de armazenagem não informado!");
            if (requisicao.Origem == "Ordem de Serviço" && !requisicao.Ordens.Any())
                erros.Add("Nenhuma ordem de serviço foi informada!");
            foreach (var ordem in requisicao.Ordens)
            {
                var outra = dados.RequisicoesDeMateriais.FirstOrDefault(q => q.Id != requisicao.Id && q.Ordens.Any(o => o.IdOrdemDeServico == ordem.IdOrdemDeServico));
                if (!dados.OrdensDeServico.Any(o => o.Id == ordem.IdOrdemDeServico))
                    erros.Add($"Ordem de serviço {ordem.IdOrdemDeServico} não encontrada!");
                else if (outra != null)
                    erros.Add($"A ordem de serviço {ordem.IdOrdemDeServico} já está na requisição {outra.Id}!");
            }
            if (parametro("OS_OBRIGATORIA_NA_REQUISICAO_DE_MATERIAL", "true") && string.IsNullOrWhiteSpace(requisicao.NumeroOS))
                erros.Add("Informe o número da OS!");
            if (!requisicao.Itens.Any())
                erros.Add("Nenhum material informado!");
            var contas = dados.ContasContabeis.Where(c => requisicao.Itens.Any(i => i.IdContaDebito == c.Id)).ToList();
            if (contas.Any(c => c.ExigeCentroDeCustos) && requisicao.IdCentroDeCusto == null)
                erros.Add("Centro de custos não informado!");
            else if (!contas.Any(c => c.ExigeCentroDeCustos) && requisicao.IdCentroDeCusto != null)
                erros.Add("Centro de custos informado indevidamente!");
            var repetido = requisicao.Itens.GroupBy(i => i.IdItemDeEstoque).FirstOrDefault(g => g.Count() > 1);
            if (repetido != null)
                erros.Add($"Material {repetido.First().NomeDoItemDeEstoque} repetido!");
            foreach (var item in requisicao.Itens)
            {
                var itemDeEstoque = dados.ItensDeEstoque.FirstOrDefault(i => i.Id == item.IdItemDeEstoque);
                if (itemDeEstoque == null)
                    erros.Add($"Item de estoque {item.IdItemDeEstoque} não encontrado!");
                else if (itemDeEstoque.ControlarEstoquePorLote && !dados.LotesDeEstoque.Any(l => l.Id == item.Lote?.Id && l.IdItemDeEstoque == item.IdItemDeEstoque))
                    erros.Add($"Lote não informado para {itemDeEstoque.Nome}!");
            }
            if (parametro("VERTICAL", "Agrícola") && !dados.AnosAgricolas.Any(a => a.Id == requisicao.IdAnoAgricola))
                erros.Add("Ano não informado!");
            if (erros.Any())
                throw new RecusaException(string.Join(Environment.NewLine, erros));
        }
    }
}
