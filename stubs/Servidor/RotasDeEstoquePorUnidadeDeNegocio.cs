// Stand-in for the backend server's stock per business unit: each item's opening, entries,
// exits and closing in a period, as a tree of business unit, group, location and item, computed
// from the stock ledger in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;
using static DataTransfer.DTO.EstoquePorUnidadeDeNegocioDTO;

namespace Servidor
{
    public static class RotasDeEstoquePorUnidadeDeNegocio
    {
        public static void Registra(Dictionary<string, Func<Requisicao, object>> rotas, Dados dados)
        {
            // Per location of the user (of the companies, units and locations filtered: a filter
            // without ids keeps all), item and lot: the balance before the period, the entries and
            // the exits in it, and the balance at its end; the rows without any left out. Every
            // level of the tree (the locations without unit under "SEM UNIDADE") sums its
            // children, and each is ordered by name. The whole tree comes whatever the depth.
            rotas["EstoquesAPI/ConsultaEstoquePorUnidadeDeNegocio"] = r =>
            {
                var filtro = r.Le<FiltroEstoquePorUnidadeDeNegocioDTO>();
                DateTime inicio = filtro.Periodo.DataInicial.Date, fim = filtro.Periodo.DataFinal.Date;
                if (inicio > fim)
                    throw new RecusaException("A data inicial é posterior à data final!");
                bool mantem(bool isFiltrar, List<int> ids, int? id) => !isFiltrar || !ids.Any() || id != null && ids.Contains(id.Value);
                var locais = dados.LocaisDeArmazenagem.Where(l => l.IdsUsuariosAutorizados.Contains(r.Usuario.Id)
                    && mantem(filtro.IsFiltrarEmpresas, filtro.IdsEmpresas, l.IdEmpresa)
                    && mantem(filtro.IsFiltrarUnidadesDeNegocio, filtro.IdsUnidadesDeNegocio, l.IdUnidadeDeNegocio)
                    && mantem(filtro.IsFiltrarLocaisDeArmazenagem, filtro.IdsLocaisDeArmazenagem, l.Id));
                var linhas = new List<(string unidade, string grupo, LocalDeArmazenagemDTO local, Item item)>();
                foreach (var local in locais)
                    foreach (var movimentos in dados.MovimentosDeEstoque.Where(m => m.IdLocal == local.Id && m.Data.Date <= fim).GroupBy(m => (m.IdItem, m.IdLote)))
                    {
                        var item = dados.ItensDeEstoque.First(i => i.Id == movimentos.Key.IdItem);
                        decimal soma(Func<MovimentoDeEstoque, bool> filtra, Func<MovimentoDeEstoque, decimal> valor) => movimentos.Where(filtra).Sum(m => (m.Natureza == Estoque.Entrada ? 1 : -1) * valor(m));
                        var linha = new Item
                        {
                            Id = item.Id,
                            IdLocal = local.Id,
                            Nome = item.Nome,
                            NumeroDoLote = dados.LotesDeEstoque.FirstOrDefault(l => l.Id == movimentos.Key.IdLote)?.Numero,
                            QuantidadeInicial = soma(m => m.Data.Date < inicio, m => m.Quantidade),
                            QuantidadeEntradas = soma(m => m.Data.Date >= inicio && m.Natureza == Estoque.Entrada, m => m.Quantidade),
                            QuantidadeSaidas = -soma(m => m.Data.Date >= inicio && m.Natureza == Estoque.Saida, m => m.Quantidade),
                            ValorInicial = soma(m => m.Data.Date < inicio, m => m.Valor),
                            ValorEntradas = soma(m => m.Data.Date >= inicio && m.Natureza == Estoque.Entrada, m => m.Valor),
                            ValorSaidas = -soma(m => m.Data.Date >= inicio && m.Natureza == Estoque.Saida, m => m.Valor)
                        };
                        linha.QuantidadeFinal = linha.QuantidadeInicial + linha.QuantidadeEntradas - linha.QuantidadeSaidas;
                        linha.ValorFinal = linha.ValorInicial + linha.ValorEntradas - linha.ValorSaidas;
                        if (new[] { linha.QuantidadeInicial, linha.QuantidadeEntradas, linha.QuantidadeSaidas, linha.QuantidadeFinal, linha.ValorInicial, linha.ValorEntradas, linha.ValorSaidas, linha.ValorFinal }.Any(v => v != 0))
                            linhas.Add((dados.UnidadesDeNegocio.FirstOrDefault(u => u.Id == local.IdUnidadeDeNegocio)?.Nome ?? "SEM UNIDADE", dados.GruposDeEstoque.First(g => g.Id == item.IdGrupo).Nome, local, linha));
                    }
                var estoque = new EstoquePorUnidadeDeNegocioDTO
                {
                    Unidades = linhas.GroupBy(l => l.unidade).OrderBy(u => u.Key).Select(u => new Unidade
                    {
                        Nome = u.Key,
                        Grupos = u.GroupBy(l => l.grupo).OrderBy(g => g.Key).Select(g => new Grupo
                        {
                            Nome = g.Key,
                            Locais = g.GroupBy(l => l.local).OrderBy(l => l.Key.Nome).Select(l => new Local { Nome = l.Key.Nome, Itens = l.Select(i => i.item).OrderBy(i => i.Nome).ThenBy(i => i.NumeroDoLote).ToList() }).ToList()
                        }).ToList()
                    }).ToList()
                };
                foreach (var unidade in estoque.Unidades)
                {
                    foreach (var grupo in unidade.Grupos)
                    {
                        foreach (var local in grupo.Locais)
                            (local.ValorInicial, local.ValorEntradas, local.ValorSaidas) = (local.Itens.Sum(i => i.ValorInicial), local.Itens.Sum(i => i.ValorEntradas), local.Itens.Sum(i => i.ValorSaidas));
                        (grupo.ValorInicial, grupo.ValorEntradas, grupo.ValorSaidas) = (grupo.Locais.Sum(l => l.ValorInicial), grupo.Locais.Sum(l => l.ValorEntradas), grupo.Locais.Sum(l => l.ValorSaidas));
                    }
                    (unidade.ValorInicial, unidade.ValorEntradas, unidade.ValorSaidas) = (unidade.Grupos.Sum(g => g.ValorInicial), unidade.Grupos.Sum(g => g.ValorEntradas), unidade.Grupos.Sum(g => g.ValorSaidas));
                }
                return estoque;
            };
        }
    }
}
