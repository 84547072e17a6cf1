// Stand-in for the backend server's stock per location routes: the report per location, item and
// lot, an item's stock card, and the inventory count that posts its difference to the ledger with
// its accounting entry.
using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;
using Domain.dto;

namespace Servidor
{
    public static class RotasDeEstoquePorLocal
    {
        public const string Ajuste = "AJUSTE";

        /// <summary>
        /// The body of EstoquesAPI/FichaDeEstoque: a lot by Id, else by number, else every lot.
        /// </summary>
        public class ConsultaDeFicha
        {
            public int IdLocal { get; set; }
            public int IdItem { get; set; }
            public int? IdLote { get; set; }
            public string NumeroDoLote { get; set; }
            public DateTime DataInicial { get; set; }
            public DateTime DataFinal { get; set; }
        }

        /// <summary>
        /// The body of EstoquesAPI/LancaInventario: the count (quantity at the date) and the
        /// adjustment (lot, value of a surplus, agricultural year, counterpart account).
        /// </summary>
        public class LancamentoDeInventario
        {
            public ImplantacaoDeEstoqueDTO Implantacao { get; set; }
            public AjusteDeEstoqueDTO Ajuste { get; set; }
        }

        public static void Registra(Dictionary<string, Func<Requisicao, object>> rotas, Dados dados)
        {
            // One row per location, item of the groups and lot with a balance at the end of the
            // date (the stock without lot first); with IsListarItensSemSaldo an active item without
            // any balance at the location gets a zero row without lot.
            rotas["EstoquesAPI/ConsultaRelatorioDeEstoquePorLocal"] = r =>
            {
                var filtro = r.Le<FiltroDoRelatorioDeEstoqueDTO>();
                var relatorio = new RelatorioDeEstoquePorLocalDTO();
                foreach (var local in RotasDeSaldosDeEstoque.LocaisPermitidos(dados, filtro.IdsLocaisDeArmazenagem, r.Usuario))
                    foreach (var item in dados.ItensDeEstoque.Where(i => filtro.IdsGruposDeEstoque.Contains(i.IdGrupo)))
                    {
                        var saldos = RotasDeSaldosDeEstoque.SaldosPorLote(dados, item.Id, local.Id, filtro.DataReferencia).Where(s => s.saldo.quantidade != 0).ToList();
                        if (!saldos.Any() && filtro.IsListarItensSemSaldo && item.Ativo)
                            saldos.Add((null, (0, 0)));
                        var endereco = dados.EnderecosDeEstoque.FirstOrDefault(e => e.IdItem == item.Id && e.IdLocal == local.Id);
                        relatorio.Itens.AddRange(saldos.Select(s => new RelatorioDeEstoquePorLocalDTO.Item
                        {
                            IdLocalDeArmazenagem = local.Id,
                            NomeDoLocalDeArmazenagem = local.Nome,
                            IdGrupoDeEstoque = item.IdGrupo,
                            NomeDoGrupoDeEstoque = dados.GruposDeEstoque.FirstOrDefault(g => g.Id == item.IdGrupo)?.Nome,
                            IdItemDeEstoque = item.Id,
                            NomeDoItemDeEstoque = item.Nome,
                            AbreviaturaDaUnidade = dados.UnidadesDeMedida.FirstOrDefault(u => u.Id == item.IdUnidade)?.Abreviatura,
                            IdLote = s.lote?.Id,
                            NumeroDoLote = s.lote?.Numero,
                            ValidadeDoLote = s.lote?.DataDeValidade,
                            Secao = endereco?.Secao,
                            Prateleira = endereco?.Prateleira,
                            EstoqueMinimo = item.EstoqueMinimo,
                            Quantidade = s.saldo.quantidade,
                            Valor = s.saldo.valor
                        }));
                    }
                relatorio.Itens = relatorio.Itens.OrderBy(i => i.NomeDoLocalDeArmazenagem).ThenBy(i => i.NomeDoGrupoDeEstoque).ThenBy(i => i.NomeDoItemDeEstoque).ToList();
                return relatorio;
            };

            // The balance before the period, then each movement of the period (by date and Id)
            // with the balance after it.
            rotas["EstoquesAPI/FichaDeEstoque"] = r =>
            {
                var consulta = r.Le<ConsultaDeFicha>();
                var local = RotasDeSaldosDeEstoque.LocaisPermitidos(dados, new[] { consulta.IdLocal }, r.Usuario).FirstOrDefault() ?? throw new RecusaException("Local de armazenagem não permitido!");
                var item = dados.ItensDeEstoque.First(i => i.Id == consulta.IdItem);
                var idLote = consulta.IdLote ?? (string.IsNullOrEmpty(consulta.NumeroDoLote) ? null : dados.LotesDeEstoque.FirstOrDefault(l => l.IdItemDeEstoque == item.Id && l.Numero == consulta.NumeroDoLote)?.Id ?? -1);
                var (quantidade, valor) = Estoque.Saldo(dados, item.Id, local.Id, idLote, consulta.DataInicial.AddDays(-1));
                var ficha = new FichaDeEstoqueDTO { NomeDoItem = item.Nome, NomeDoLocal = local.Nome, Unidade = dados.UnidadesDeMedida.FirstOrDefault(u => u.Id == item.IdUnidade)?.Abreviatura };
                ficha.Movimentos.Add(new FichaDeEstoqueDTO.Movimento { Data = consulta.DataInicial.Date, Historico = "Saldo anterior", QuantidadeSaldo = quantidade, ValorSaldo = valor, CustoMedio = Estoque.CustoMedio(quantidade, valor) });
                foreach (var movimento in dados.MovimentosDeEstoque.Where(m => m.IdItem == item.Id && m.IdLocal == local.Id && (idLote == null || m.IdLote == idLote) && m.Data.Date >= consulta.DataInicial.Date && m.Data.Date <= consulta.DataFinal.Date).OrderBy(m => m.Data.Date).ThenBy(m => m.Id))
                {
                    var isEntrada = movimento.Natureza == Estoque.Entrada;
                    quantidade += isEntrada ? movimento.Quantidade : -movimento.Quantidade;
                    valor += isEntrada ? movimento.Valor : -movimento.Valor;
                    ficha.Movimentos.Add(new FichaDeEstoqueDTO.Movimento
                    {
                        Data = movimento.Data.Date,
                        Origem = Constants.Constants.OrigensDeMovimentosDeEstoque.Format(movimento.Origem),
                        NumeroDocumento = movimento.NumeroDocumento,
                        NumeroDoLote = dados.LotesDeEstoque.FirstOrDefault(l => l.Id == movimento.IdLote)?.Numero,
                        Historico = movimento.Historico,
                        QuantidadeEntrada = isEntrada ? movimento.Quantidade : (decimal?)null,
                        QuantidadeSaida = isEntrada ? (decimal?)null : movimento.Quantidade,
                        Valor = movimento.Valor,
                        QuantidadeSaldo = quantidade,
                        ValorSaldo = valor,
                        CustoMedio = Estoque.CustoMedio(quantidade, valor)
                    });
                }
                return ficha;
            };

            // The count less the balance of the lot (or of the stock without lot) at the end of
            // its date: a surplus enters at the value given, a shortage leaves at the average
            // cost. The accounting entry debits the group's stock account and credits the
            // counterpart for a surplus, the reverse for a shortage.
            rotas["EstoquesAPI/LancaInventario"] = r =>
            {
                var inventario = r.Le<LancamentoDeInventario>();
                var (implantacao, ajuste) = (inventario.Implantacao, inventario.Ajuste);
                var local = RotasDeSaldosDeEstoque.LocaisPermitidos(dados, new[] { implantacao.IdLocal }, r.Usuario).FirstOrDefault() ?? throw new RecusaException("Local de armazenagem não permitido!");
                var item = dados.ItensDeEstoque.First(i => i.Id == implantacao.IdItem);
                if (dados.AnosAgricolas.FirstOrDefault(a => a.Id == ajuste.IdAnoAgricola)?.Ativo != true)
                    throw new RecusaException("O ano agrícola do lançamento está encerrado!");
                var contaDeEstoque = dados.GruposDeEstoque.First(g => g.Id == item.IdGrupo).IdContaContabil;
                var contrapartida = ajuste.LancamentoContabil?.Partidas.Select(p => p.IdContaContabil).FirstOrDefault(id => id != contaDeEstoque && dados.ContasContabeis.Any(c => c.Id == id)) ?? 0;
                if (contrapartida == 0)
                    throw new RecusaException("Informe a conta de contrapartida do ajuste!");
                var idLote = ajuste.Lote?.Id;
                var saldo = RotasDeSaldosDeEstoque.SaldosPorLote(dados, item.Id, local.Id, implantacao.DataReferencia).FirstOrDefault(s => s.lote?.Id == idLote).saldo;
                var diferenca = implantacao.Quantidade - saldo.quantidade;
                if (diferenca == 0)
                    throw new RecusaException("A quantidade inventariada é igual ao saldo em estoque!");
                var isEntrada = diferenca > 0;
                var idAjuste = dados.MovimentosDeEstoque.Where(m => m.Origem == Ajuste).Select(m => m.IdOrigem).DefaultIfEmpty().Max() + 1;
                var movimento = new MovimentoDeEstoque
                {
                    Data = implantacao.DataReferencia.Date,
                    Natureza = isEntrada ? Estoque.Entrada : Estoque.Saida,
                    IdItem = item.Id,
                    IdLocal = local.Id,
                    IdLote = idLote,
                    Quantidade = Math.Abs(diferenca),
                    Valor = isEntrada ? ajuste.Valor : 0,
                    Origem = Ajuste,
                    IdOrigem = idAjuste,
                    NumeroDocumento = $"INV {idAjuste}",
                    IdUsuario = r.Usuario.Id,
                    Historico = "Ajuste de inventário",
                    IdContaContabil = contrapartida
                };
                Estoque.Lanca(dados, new[] { movimento });
                var lancamento = new LancamentoContabilDTO
                {
                    Data = movimento.Data,
                    Historico = $"Ajuste de inventário {idAjuste} - {item.Nome}",
                    Origem = "MovimentoDeEstoque",
                    IdOrigem = movimento.Id,
                    Partidas =
                    {
                        new LancamentoContabilDTO.PartidaDTO { IdContaContabil = isEntrada ? contaDeEstoque : contrapartida, ValorDebito = movimento.Valor },
                        new LancamentoContabilDTO.PartidaDTO { IdContaContabil = isEntrada ? contrapartida : contaDeEstoque, ValorCredito = movimento.Valor }
                    }
                };
                Contabilidade.Lanca(dados, lancamento);
                ajuste.Id = idAjuste;
                ajuste.Data = movimento.Data;
                ajuste.Natureza = movimento.Natureza;
                ajuste.Quantidade = movimento.Quantidade;
                ajuste.Valor = movimento.Valor;
                ajuste.LancamentoContabil = lancamento;
                return ajuste;
            };
        }
    }
}
