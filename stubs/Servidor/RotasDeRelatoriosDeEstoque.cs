// Stand-in for the backend server's stock movement reports (EstoquesAPI), computed from the
// stock ledger in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DataTransfer.DTO;

namespace Servidor
{
    public static class RotasDeRelatoriosDeEstoque
    {
        private static readonly CultureInfo brasil = CultureInfo.GetCultureInfo("pt-BR");

        public static void Registra(Dictionary<string, Func<Requisicao, object>> rotas, Dados dados)
        {
            // Every movement of the period at the user's locations, by date and Id.
            rotas["EstoquesAPI/RelatorioDeMovimentacaoDeEstoque"] = r =>
            {
                var filtro = r.Le<FiltroDoRelatorioDeMovimentacaoDeEstoqueDTO>();
                validaPeriodo(filtro.DataInicial, filtro.DataFinal);
                var locais = permitidos(dados, r.Usuario);
                var movimentos = dados.MovimentosDeEstoque.Where(m => locais.ContainsKey(m.IdLocal) && m.Data.Date >= filtro.DataInicial.Date && m.Data.Date <= filtro.DataFinal.Date);
                return new RelatorioDeMovimentacaoDeEstoqueDTO
                {
                    Itens = movimentos.OrderBy(m => m.Data.Date).ThenBy(m => m.Id).Select(m =>
                    {
                        var item = dados.ItensDeEstoque.First(i => i.Id == m.IdItem);
                        var requisicao = m.Origem == RotasDeRequisicoes.OrigemRetirada || m.Origem == RotasDeRequisicoes.OrigemDevolucao ? dados.RequisicoesDeMateriais.FirstOrDefault(q => q.Id == m.IdOrigem) : null;
                        var bem = dados.ItensDeImobilizado.FirstOrDefault(b => b.Id == m.IdItemDeImobilizado);
                        return new RelatorioDeMovimentacaoDeEstoqueDTO.Item
                        {
                            DataReferencia = m.Data.Date,
                            Id = m.Id,
                            Natureza = m.Natureza,
                            Origem = m.Origem,
                            IdOrigem = m.IdOrigem,
                            NumeroDocumento = m.NumeroDocumento,
                            NomeDoUsuario = dados.Usuarios.FirstOrDefault(u => u.Id == m.IdUsuario)?.Nome,
                            Historico = m.Historico,
                            IdItem = item.Id,
                            NomeDoItemDeEstoque = item.Nome,
                            NomeDoGrupoDeEstoque = dados.GruposDeEstoque.FirstOrDefault(g => g.Id == item.IdGrupo)?.Nome,
                            NumeroDoLote = dados.LotesDeEstoque.FirstOrDefault(l => l.Id == m.IdLote)?.Numero,
                            NomeDoLocalDeArmazenagem = locais[m.IdLocal].Nome,
                            NomeDaContaContabil = dados.ContasContabeis.FirstOrDefault(c => c.Id == m.IdContaContabil)?.Nome,
                            NomeDoCentroDeCustoDeRequisicao = dados.CentrosDeCustos.FirstOrDefault(c => c.Id == requisicao?.IdCentroDeCusto)?.Nome,
                            NomeDoRequisitante = requisicao?.NomeRequisitante,
                            CodigoDeFrotaDoItemDeImobilizado = bem?.CodigoDeFrota,
                            DescricaoDoItemDeImobilizado = bem?.Descricao,
                            LeituraHorimetro = m.LeituraHorimetro,
                            Quantidade = m.Quantidade,
                            IdUnidadeDeMedida = item.IdUnidade,
                            AbreviaturaDaUnidadeDeMedida = dados.UnidadesDeMedida.FirstOrDefault(u => u.Id == item.IdUnidade)?.Abreviatura,
                            Valor = m.Valor
                        };
                    }).ToList()
                };
            };

            // The movements of the period at one of the user's locations, item by item, replayed
            // from the first movement first in, first out (no location gives no items).
            rotas["EstoquesAPI/RelatorioDeMovimentacaoDeEstoquePeps"] = r =>
            {
                var filtro = r.Le<FiltroDoRelatorioDeMovimentacaoDeEstoquePepsDTO>();
                validaPeriodo(filtro.DataInicial, filtro.DataFinal);
                var relatorio = new RelatorioDeMovimentacaoDeEstoquePepsDTO();
                if (!permitidos(dados, r.Usuario).ContainsKey(filtro.IdLocalDeArmazenagem))
                    return relatorio;
                var movimentos = dados.MovimentosDeEstoque.Where(m => m.IdLocal == filtro.IdLocalDeArmazenagem && m.Data.Date <= filtro.DataFinal.Date);
                foreach (var item in dados.ItensDeEstoque.OrderBy(i => i.Nome))
                {
                    var linhas = peps(movimentos.Where(m => m.IdItem == item.Id).OrderBy(m => m.Data.Date).ThenBy(m => m.Id), dados).Where(l => l.DataReferencia >= filtro.DataInicial.Date).ToList();
                    if (linhas.Any())
                        relatorio.ItensDeEstoque.Add(new RelatorioDeMovimentacaoDeEstoquePepsDTO.ItemDeEstoque
                        {
                            Id = item.Id,
                            Nome = item.Nome,
                            NomeDoGrupo = dados.GruposDeEstoque.FirstOrDefault(g => g.Id == item.IdGrupo)?.Nome,
                            AbreviaturaDaUnidade = dados.UnidadesDeMedida.FirstOrDefault(u => u.Id == item.IdUnidade)?.Abreviatura,
                            Movimentos = linhas
                        });
                }
                return relatorio;
            };
        }

        /// <summary>
        /// Each entry makes a layer at its unit cost; each exit takes the oldest layers first and
        /// is worth what it took. An exit beyond the layers takes the last entry's cost and leaves
        /// a negative layer, which the next entries fill first.
        /// </summary>
        private static IEnumerable<RelatorioDeMovimentacaoDeEstoquePepsDTO.Movimento> peps(IEnumerable<MovimentoDeEstoque> movimentos, Dados dados)
        {
            var camadas = new List<Camada>();
            decimal ultimoCusto = 0;
            foreach (var movimento in movimentos)
            {
                var valor = movimento.Valor;
                var suprimentos = new List<string>();
                if (movimento.Natureza == Estoque.Entrada)
                {
                    ultimoCusto = movimento.Quantidade == 0 ? ultimoCusto : movimento.Valor / movimento.Quantidade;
                    var quantidade = movimento.Quantidade + camadas.Where(c => c.Quantidade < 0).Sum(c => c.Quantidade);
                    camadas.RemoveAll(c => c.Quantidade < 0);
                    camadas.Add(new Camada { Movimento = movimento, Quantidade = quantidade, Custo = ultimoCusto });
                }
                else
                {
                    decimal restante = movimento.Quantidade, total = 0;
                    foreach (var camada in camadas.Where(c => c.Quantidade > 0).ToList())
                    {
                        var tomada = Math.Min(restante, camada.Quantidade);
                        if (tomada == 0)
                            break;
                        total += tomada * camada.Custo;
                        suprimentos.Add(string.Format(brasil, "{0:dd/MM/yyyy} mov {1}: {2:#,##0.####} × {3:#,##0.00##}", camada.Movimento.Data, camada.Movimento.Id, tomada, camada.Custo));
                        camada.Quantidade -= tomada;
                        restante -= tomada;
                    }
                    camadas.RemoveAll(c => c.Quantidade == 0);
                    if (restante > 0)
                    {
                        total += restante * ultimoCusto;
                        suprimentos.Add(string.Format(brasil, "sem saldo: {0:#,##0.####} × {1:#,##0.00##}", restante, ultimoCusto));
                        camadas.Add(new Camada { Movimento = movimento, Quantidade = -restante, Custo = ultimoCusto });
                    }
                    valor = Math.Round(total, 2);
                }
                yield return new RelatorioDeMovimentacaoDeEstoquePepsDTO.Movimento
                {
                    DataReferencia = movimento.Data.Date,
                    Id = movimento.Id,
                    Natureza = movimento.Natureza,
                    NumeroDoLote = dados.LotesDeEstoque.FirstOrDefault(l => l.Id == movimento.IdLote)?.Numero,
                    Origem = movimento.Origem,
                    NumeroDocumento = movimento.NumeroDocumento,
                    NomeDoUsuario = dados.Usuarios.FirstOrDefault(u => u.Id == movimento.IdUsuario)?.Nome,
                    Historico = movimento.Historico,
                    QuantidadeDaMovimentacao = movimento.Quantidade,
                    ValorTotalDaMovimentacao = valor,
                    DescricaoDoSuprimento = string.Join("; ", suprimentos),
                    QuantidadeSaldo = camadas.Sum(c => c.Quantidade),
                    ValorSaldo = Math.Round(camadas.Sum(c => c.Quantidade * c.Custo), 2)
                };
            }
        }

        private static void validaPeriodo(DateTime dataInicial, DateTime dataFinal)
        {
            if (dataInicial == DateTime.MinValue || dataFinal == DateTime.MinValue)
                throw new RecusaException("Informe as datas inicial e final!");
            if (dataInicial.Date > dataFinal.Date)
                throw new RecusaException("Data inicial superior à data final!");
        }

        private static Dictionary<int, LocalDeArmazenagemDTO> permitidos(Dados dados, Usuario usuario) => dados.LocaisDeArmazenagem.Where(l => l.IdsUsuariosAutorizados.Contains(usuario.Id)).ToDictionary(l => l.Id);

        private class Camada
        {
            public MovimentoDeEstoque Movimento { get; set; }
            public decimal Quantidade { get; set; }
            public decimal Custo { get; set; }
        }
    }
}
