// Stand-in for the backend server's stock balance routes: the stock report, an item's balances
// per location and lot, and the items' shelf addresses, all computed from the stock ledger in
// memory.
using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;
using Domain.entity;

namespace Servidor
{
    public static class RotasDeSaldosDeEstoque
    {
        /// <summary>
        /// The body of EstoquesAPI/SaldosEmEstoquePorLocal.
        /// </summary>
        public class ConsultaDeSaldos
        {
            public int[] IdsLocais { get; set; }
            public int IdItem { get; set; }
            public DateTime Data { get; set; }
        }

        public static void Registra(Dictionary<string, Func<Requisicao, object>> rotas, Dados dados)
        {
            var enderecos = dados.EnderecosDeEstoque;
            IEnumerable<LocalDeArmazenagemDTO> locais(IEnumerable<int> ids, Usuario usuario) => LocaisPermitidos(dados, ids, usuario);

            // One row per item of the groups, its balance summed over the locations at the end of
            // the date; items without balance only when asked for, and then only the active ones.
            // No purchases are kept here, so the quantity to be received is 0 when asked for.
            rotas["EstoquesAPI/ConsultaRelatorioDeEstoque"] = r =>
            {
                var filtro = r.Le<FiltroDoRelatorioDeEstoqueDTO>();
                var idsLocais = locais(filtro.IdsLocaisDeArmazenagem, r.Usuario).Select(l => l.Id).ToList();
                var relatorio = new RelatorioDeEstoqueDTO();
                foreach (var item in dados.ItensDeEstoque.Where(i => filtro.IdsGruposDeEstoque.Contains(i.IdGrupo)))
                {
                    var saldos = idsLocais.Select(l => Estoque.Saldo(dados, item.Id, l, null, filtro.DataReferencia)).ToList();
                    decimal quantidade = saldos.Sum(s => s.quantidade), valor = saldos.Sum(s => s.valor);
                    if (quantidade == 0 && !(filtro.IsListarItensSemSaldo && item.Ativo))
                        continue;
                    relatorio.Detalhes.Add(new RelatorioDeEstoqueDTO.Detalhe
                    {
                        IdItemDeEstoque = item.Id,
                        IdGrupoDeEstoque = item.IdGrupo,
                        NomeDoGrupoDeEstoque = dados.GruposDeEstoque.FirstOrDefault(g => g.Id == item.IdGrupo)?.Nome,
                        NomeDoItemDeEstoque = item.Nome,
                        Aplicacao = item.Aplicacao,
                        Unidade = dados.UnidadesDeMedida.FirstOrDefault(u => u.Id == item.IdUnidade)?.Abreviatura,
                        EstoqueMinimo = item.EstoqueMinimo,
                        Quantidade = quantidade,
                        Valor = valor,
                        CustoMedio = Estoque.CustoMedio(quantidade, valor),
                        QuantidadeAReceber = filtro.IsIncluirComprasAReceber ? 0 : (decimal?)null
                    });
                }
                relatorio.Detalhes = relatorio.Detalhes.OrderBy(d => d.NomeDoGrupoDeEstoque).ThenBy(d => d.NomeDoItemDeEstoque).ToList();
                return relatorio;
            };

            // The item's balance at each location (by name) and lot (the movements without lot
            // first, then by number) at the end of the date, leaving out the empty ones; last the
            // TOTAL row, which has no location.
            rotas["EstoquesAPI/SaldosEmEstoquePorLocal"] = r =>
            {
                var consulta = r.Le<ConsultaDeSaldos>();
                var saldos = new List<SaldoEmEstoquePorLocalDTO>();
                foreach (var local in locais(consulta.IdsLocais, r.Usuario).OrderBy(l => l.Nome))
                {
                    var endereco = enderecos.FirstOrDefault(e => e.IdItem == consulta.IdItem && e.IdLocal == local.Id);
                    saldos.AddRange(SaldosPorLote(dados, consulta.IdItem, local.Id, consulta.Data).Where(l => l.saldo.quantidade != 0).Select(l => new SaldoEmEstoquePorLocalDTO
                    {
                        IdLocal = local.Id,
                        NomeDoLocal = local.Nome,
                        IdLote = l.lote?.Id,
                        NumeroDoLote = l.lote?.Numero,
                        ValidadeDoLote = l.lote?.DataDeValidade,
                        EnderecoDeEstoque = endereco == null ? string.Empty : endereco.Secao + " - " + endereco.Prateleira,
                        Quantidade = l.saldo.quantidade,
                        Valor = l.saldo.valor,
                        CustoMedio = Estoque.CustoMedio(l.saldo.quantidade, l.saldo.valor)
                    }));
                }
                decimal quantidadeTotal = saldos.Sum(s => s.Quantidade), valorTotal = saldos.Sum(s => s.Valor);
                saldos.Add(new SaldoEmEstoquePorLocalDTO { NomeDoLocal = "TOTAL", EnderecoDeEstoque = string.Empty, Quantidade = quantidadeTotal, Valor = valorTotal, CustoMedio = Estoque.CustoMedio(quantidadeTotal, valorTotal) });
                return saldos;
            };

            // The address of the item at the location, or null.
            rotas["EstoquesAPI/EnderecosDeEstoque/Consulta"] = r =>
            {
                var chave = r.Le<EnderecoDeEstoque>();
                return enderecos.FirstOrDefault(e => e.IdItem == chave.IdItem && e.IdLocal == chave.IdLocal);
            };

            // The addresses of the items at the location (the id).
            rotas["EstoquesAPI/EnderecosDeEstoque/Lista"] = r => enderecos.Where(e => e.IdLocal == r.Id).ToList();

            // Replaces the address the item had at the location.
            rotas["EstoquesAPI/EnderecosDeEstoque/Salva"] = r =>
            {
                var endereco = r.Le<EnderecoDeEstoque>();
                if (string.IsNullOrWhiteSpace(endereco.Secao))
                    throw new RecusaException("Informe a seção!");
                if (string.IsNullOrWhiteSpace(endereco.Prateleira))
                    throw new RecusaException("Informe a prateleira!");
                enderecos.RemoveAll(e => e.IdItem == endereco.IdItem && e.IdLocal == endereco.IdLocal);
                enderecos.Add(endereco);
                return null;
            };

            rotas["EstoquesAPI/EnderecosDeEstoque/Exclui"] = r =>
            {
                var endereco = r.Le<EnderecoDeEstoque>();
                if (enderecos.RemoveAll(e => e.IdItem == endereco.IdItem && e.IdLocal == endereco.IdLocal) == 0)
                    throw new RecusaException("Item não está endereçado!");
                return null;
            };
        }

        /// <summary>
        /// The locations of the ids that the user is authorised on: every balance is limited to
        /// them.
        /// </summary>
        public static IEnumerable<LocalDeArmazenagemDTO> LocaisPermitidos(Dados dados, IEnumerable<int> ids, Usuario usuario) => dados.LocaisDeArmazenagem.Where(l => ids.Contains(l.Id) && l.IdsUsuariosAutorizados.Contains(usuario.Id));

        /// <summary>
        /// The item's balance at the location at the end of the date: first the movements without
        /// lot (lote null), then each lot by number.
        /// </summary>
        public static List<(LoteDeEstoqueDTO lote, (decimal quantidade, decimal valor) saldo)> SaldosPorLote(Dados dados, int idItem, int idLocal, DateTime data)
        {
            var lotes = dados.MovimentosDeEstoque.Where(m => m.IdItem == idItem && m.IdLocal == idLocal && m.IdLote != null).Select(m => m.IdLote).Distinct()
                .Select(id => dados.LotesDeEstoque.First(l => l.Id == id)).OrderBy(l => l.Numero).ToList();
            var porLote = lotes.Select(l => (lote: l, saldo: Estoque.Saldo(dados, idItem, idLocal, l.Id, data))).ToList();
            var total = Estoque.Saldo(dados, idItem, idLocal, null, data);
            porLote.Insert(0, (null, (total.quantidade - porLote.Sum(l => l.saldo.quantidade), total.valor - porLote.Sum(l => l.saldo.valor))));
            return porLote;
        }
    }
}
