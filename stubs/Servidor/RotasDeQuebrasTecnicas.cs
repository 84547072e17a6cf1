// Stand-in for the backend server's technical losses (EstoquesAPI/QuebrasTecnicas): an item's
// balances per location and lot, and the losses, each posted to the stock ledger as an exit at
// the average cost with its accounting entry.
using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;

namespace Servidor
{
    /// <summary>
    /// A technical loss as stored: what the list shows, and the lot, cost centre, account and
    /// agricultural year it was launched with.
    /// </summary>
    public class QuebraTecnica : QuebraTecnicaDTO
    {
        public int? IdLote { get; set; }
        public int IdCentroDeCusto { get; set; }
        public int IdUnidadeDeNegocio { get; set; }
        public int IdContaContabil { get; set; }
        public int IdAnoAgricola { get; set; }
        public DateTime TimeStamp { get; set; }
    }

    public static class RotasDeQuebrasTecnicas
    {
        private const string Tabela = "QUEBRAS TÉCNICAS";
        /// <summary>
        /// The origin of the losses' stock movements (a key of the program's
        /// OrigensDeMovimentosDeEstoque) and that of their accounting entries.
        /// </summary>
        public const string OrigemDoMovimento = "QUEBRA_TECNICA", Origem = "Quebra técnica";

        public static void Registra(Dictionary<string, Func<Requisicao, object>> rotas, Dados dados)
        {
            var quebras = dados.QuebrasTecnicas;

            // The item's balance at each location of the user (by name) and lot at the end of
            // the date, leaving out the empty ones.
            rotas["EstoquesAPI/SaldosDeEstoqueDoItem"] = r =>
            {
                var consulta = r.Le<RotasDeSaldosDeEstoque.ConsultaDeSaldos>();
                var locais = RotasDeSaldosDeEstoque.LocaisPermitidos(dados, dados.LocaisDeArmazenagem.Select(l => l.Id), r.Usuario).OrderBy(l => l.Nome);
                return locais.SelectMany(l => RotasDeSaldosDeEstoque.SaldosPorLote(dados, consulta.IdItem, l.Id, consulta.Data).Where(s => s.saldo.quantidade != 0)
                    .Select(s => new SaldoDeEstoqueDTO { IdLocal = l.Id, Lote = s.lote, Quantidade = s.saldo.quantidade })).ToList();
            };

            // One loss per line, all checked before any is saved.
            rotas["EstoquesAPI/QuebrasTecnicas/Salva"] = r =>
            {
                var lancamento = r.Le<LancamentoDeQuebrasTecnicasDTO>();
                confere(dados, lancamento);
                foreach (var item in lancamento.Itens)
                    salva(dados, lancamento, item, r.Usuario);
                return null;
            };

            // The losses of the period (each bound only when it counts), by date and Id.
            rotas["EstoquesAPI/QuebrasTecnicas/Lista"] = r =>
            {
                var periodo = r.Le<BasicPeriodoDTO>();
                return quebras.Where(q => (!periodo.ConsiderarDataInicial || q.Data.Date >= periodo.DataInicial.Date) && (!periodo.ConsiderarDataFinal || q.Data.Date <= periodo.DataFinal.Date))
                    .OrderBy(q => q.Data.Date).ThenBy(q => q.Id).ToList();
            };

            // Removes the losses with their stock exits and accounting entries.
            rotas["EstoquesAPI/QuebrasTecnicas/Exclui"] = r =>
            {
                var excluidas = r.Le<int[]>().Select(id => quebras.FirstOrDefault(q => q.Id == id) ?? throw new RecusaException($"Quebra técnica {id} não encontrada!")).ToList();
                foreach (var quebra in excluidas)
                {
                    Estoque.Exclui(dados, OrigemDoMovimento, quebra.Id);
                    Contabilidade.Exclui(dados, Origem, quebra.Id);
                    quebras.Remove(quebra);
                    dados.RegistraTransacao(Tabela, quebra.Id, r.Usuario, "Exclusão");
                }
                return null;
            };
        }

        /// <summary>
        /// Checks again what the dialog checks: a date up to today, item, account, year, and each
        /// line's cost centre and percentage (above 0, up to 100), one refusal at a time.
        /// </summary>
        private static void confere(Dados dados, LancamentoDeQuebrasTecnicasDTO lancamento)
        {
            if (lancamento.Data <= new DateTime(1753, 1, 1) || lancamento.Data.Date > DateTime.Today)
                throw new RecusaException("Data inválida!");
            if (!dados.ItensDeEstoque.Any(i => i.Id == lancamento.IdItemDeEstoque))
                throw new RecusaException("Item de estoque inválido!");
            if (!dados.ContasContabeis.Any(c => c.Id == lancamento.IdContaContabil))
                throw new RecusaException("Conta débito inválida!");
            if (!dados.AnosAgricolas.Any(a => a.Id == lancamento.IdAnoAgricola))
                throw new RecusaException("Ano agrícola inválido!");
            if (lancamento.Itens == null || !lancamento.Itens.Any())
                throw new RecusaException("Nenhum local com saldo informado!");
            foreach (var item in lancamento.Itens)
            {
                var onde = $"{item.NomeDoLocalDeArmazenagem} {item.Lote?.Numero}".Trim();
                if (!dados.LocaisDeArmazenagem.Any(l => l.Id == item.IdLocalDeArmazenagem))
                    throw new RecusaException("Local de armazenagem inválido!");
                if (!dados.CentrosDeCustos.Any(c => c.Id == item.IdCentroDeCusto))
                    throw new RecusaException($"Centro de custos não informado para {onde}");
                if (item.PercentagemQuebra <= 0 || item.PercentagemQuebra > 100)
                    throw new RecusaException($"Percentagem inválida para {onde}");
                if (item.QuantidadeQuebra <= 0)
                    throw new RecusaException($"Quantidade de quebra inválida para {onde}");
            }
        }

        /// <summary>
        /// Stores the loss of a line under a new Id, posts its exit at the average cost and the
        /// accounting entry that debits the account and credits the item group's stock account.
        /// </summary>
        private static void salva(Dados dados, LancamentoDeQuebrasTecnicasDTO lancamento, LancamentoDeQuebrasTecnicasDTO.Item item, Usuario usuario)
        {
            var quebra = new QuebraTecnica
            {
                Data = lancamento.Data.Date,
                IdItemDeEstoque = lancamento.IdItemDeEstoque,
                IdLocalDeArmazenagem = item.IdLocalDeArmazenagem,
                IdLote = item.Lote?.Id,
                NumeroDoLote = item.Lote?.Numero,
                Quantidade = item.QuantidadeQuebra,
                Percentagem = item.PercentagemQuebra,
                IdCentroDeCusto = item.IdCentroDeCusto,
                IdUnidadeDeNegocio = item.IdUnidadeDeNegocio,
                IdContaContabil = lancamento.IdContaContabil,
                IdAnoAgricola = lancamento.IdAnoAgricola
            };
            var id = Dados.Salva(dados.QuebrasTecnicas, quebra).identificador.Id;
            var nomeDoItem = dados.ItensDeEstoque.First(i => i.Id == quebra.IdItemDeEstoque).Nome;
            var saida = new MovimentoDeEstoque
            {
                Data = quebra.Data,
                Natureza = Estoque.Saida,
                IdItem = quebra.IdItemDeEstoque,
                IdLocal = quebra.IdLocalDeArmazenagem,
                IdLote = quebra.IdLote,
                Quantidade = quebra.Quantidade,
                Origem = OrigemDoMovimento,
                IdOrigem = id,
                IdUsuario = usuario.Id,
                Historico = $"Quebra técnica {id}",
                IdContaContabil = quebra.IdContaContabil
            };
            Estoque.Lanca(dados, new[] { saida });
            var lancamentoContabil = new LancamentoContabilDTO
            {
                Data = quebra.Data,
                Historico = $"Quebra técnica {id} de {quebra.Quantidade:#,##0.##} {nomeDoItem} ({quebra.Percentagem:##0.00##}%)",
                Origem = Origem,
                IdOrigem = id
            };
            lancamentoContabil.Partidas.Add(new LancamentoContabilDTO.PartidaDTO { IdContaContabil = quebra.IdContaContabil, ValorDebito = saida.Valor });
            lancamentoContabil.Partidas.Add(new LancamentoContabilDTO.PartidaDTO { IdContaContabil = Contabilidade.ContaDeEstoque(dados, quebra.IdItemDeEstoque), ValorCredito = saida.Valor });
            Contabilidade.Lanca(dados, lancamentoContabil);
            dados.RegistraTransacao(Tabela, id, usuario, "Inclusão");
        }
    }
}
