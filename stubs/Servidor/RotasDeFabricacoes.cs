// Stand-in for the backend server's manufacturing runs (EstoquesAPI/Fabricacoes): each run posts
// its raw materials' exits and its product's entry into the stock ledger, and records its
// accounting entry.
using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;

namespace Servidor
{
    public static class RotasDeFabricacoes
    {
        private const string Tabela = "FABRICAÇÃO";
        /// <summary>
        /// The origin of the runs' accounting entries.
        /// </summary>
        public const string Origem = "Fabricação";

        public static void Registra(Dictionary<string, Func<Requisicao, object>> rotas, Dados dados)
        {
            var fabricacoes = dados.Fabricacoes;

            // The runs of the period (each bound only when it counts), by date and Id.
            rotas["EstoquesAPI/Fabricacoes/Lista"] = r =>
            {
                var periodo = r.Le<BasicPeriodoDTO>();
                return new FabricacoesDTO
                {
                    Itens = fabricacoes.Where(f => (!periodo.ConsiderarDataInicial || f.Data.Date >= periodo.DataInicial.Date) && (!periodo.ConsiderarDataFinal || f.Data.Date <= periodo.DataFinal.Date))
                        .OrderBy(f => f.Data.Date).ThenBy(f => f.Id).Select(f => completa(dados, f)).Select(f => new FabricacoesDTO.Item
                        {
                            Id = f.Id,
                            Data = f.Data,
                            NumeroProducao = f.NumeroProducao,
                            IdItemDeEstoque = f.Produto.ItemDeEstoque.Id,
                            IdLocalDeArmazenagem = f.Produto.LocalDeArmazenagem.Id,
                            NumeroDoLote = f.Produto.Lote?.Numero,
                            Quantidade = f.Produto.Quantidade,
                            NomeDoItemDeEstoque = f.Produto.ItemDeEstoque.Nome,
                            NomeDoLocalDeArmazenagem = f.Produto.LocalDeArmazenagem.Nome,
                            AbreviaturaDaUnidadeDeMedida = f.Produto.ItemDeEstoque.UnidadeDeMedida.Abreviatura
                        }).ToList()
                };
            };

            rotas["EstoquesAPI/Fabricacoes/Consulta"] = r =>
            {
                var id = r.Le<int>();
                return completa(dados, fabricacoes.FirstOrDefault(f => f.Id == id) ?? throw new RecusaException("Fabricação não encontrada!"));
            };

            rotas["EstoquesAPI/Fabricacoes/SalvaFabricacao"] = r =>
            {
                var fabricacao = r.Le<FabricacaoDTO>();
                confere(dados, fabricacao);
                return salva(dados, fabricacao, r.Usuario);
            };

            // The runs of an import: every run is checked before any is saved, so a refusal saves
            // none.
            rotas["EstoquesAPI/Fabricacoes/SalvaFabricacoes"] = r =>
            {
                var lista = r.Le<List<FabricacaoDTO>>();
                lista.ForEach(f => confere(dados, f));
                return lista.Select(f => salva(dados, f, r.Usuario)).ToList();
            };

            // Removes the run with its stock movements and its accounting entry.
            rotas["EstoquesAPI/Fabricacoes/Exclui"] = r =>
            {
                var id = r.Le<int>();
                var fabricacao = fabricacoes.FirstOrDefault(f => f.Id == id) ?? throw new RecusaException("Fabricação não encontrada!");
                Estoque.Exclui(dados, Estoque.Fabricacao, id);
                Contabilidade.Exclui(dados, Origem, id);
                fabricacoes.Remove(fabricacao);
                dados.RegistraTransacao(Tabela, id, r.Usuario, "Exclusão");
                return null;
            };
        }

        /// <summary>
        /// Checks again what the run's dialog checks, one refusal at a time.
        /// </summary>
        private static void confere(Dados dados, FabricacaoDTO fabricacao)
        {
            if (fabricacao.Data <= new DateTime(1753, 1, 1))
                throw new RecusaException("Data inválida!");
            confere(dados, fabricacao.Produto ?? new FabricacaoDTO.ProdutoDTO(), "do produto");
            if (fabricacao.MateriasPrimas == null || !fabricacao.MateriasPrimas.Any())
                throw new RecusaException("Nenhuma matéria prima informada!");
            foreach (var materiaPrima in fabricacao.MateriasPrimas)
                confere(dados, materiaPrima, $"de {materiaPrima.ItemDeEstoque?.Nome}");
        }

        private static void confere(Dados dados, FabricacaoDTO.ProdutoDTO produto, string deQue)
        {
            var item = dados.ItensDeEstoque.FirstOrDefault(i => i.Id == produto.ItemDeEstoque?.Id) ?? throw new RecusaException($"Item de estoque {deQue} não informado!");
            if (!dados.LocaisDeArmazenagem.Any(l => l.Id == produto.LocalDeArmazenagem?.Id))
                throw new RecusaException($"Local de armazenagem {deQue} não informado!");
            if (item.ControlarEstoquePorLote && produto.Lote == null)
                throw new RecusaException($"Lote {deQue} não informado!");
            if (!item.ControlarEstoquePorLote && produto.Lote != null)
                throw new RecusaException($"O item {item.Nome} não é armazenado em lotes!");
            if (produto.Quantidade <= 0)
                throw new RecusaException($"Quantidade {deQue} não informada!");
        }

        /// <summary>
        /// Stores the run (a new one under a new Id) and posts it again: first the raw
        /// materials' exits at their average cost, then the product's entry at their total value,
        /// and the accounting entry that debits the product group's stock account and credits
        /// each raw material's.
        /// </summary>
        private static IdentificadorDTO salva(Dados dados, FabricacaoDTO fabricacao, Usuario usuario)
        {
            fabricacao.NumeroProducao = string.IsNullOrWhiteSpace(fabricacao.NumeroProducao) ? null : fabricacao.NumeroProducao.Trim().ToUpper();
            var idMateriaPrima = dados.Fabricacoes.SelectMany(f => f.MateriasPrimas).Select(m => m.Id).DefaultIfEmpty().Max();
            fabricacao.MateriasPrimas.Where(m => m.Id == 0).ToList().ForEach(m => m.Id = ++idMateriaPrima);
            var (identificador, isInclusao) = Dados.Salva(dados.Fabricacoes, fabricacao);
            var id = identificador.Id;
            Estoque.Exclui(dados, Estoque.Fabricacao, id);
            MovimentoDeEstoque movimento(string natureza, FabricacaoDTO.ProdutoDTO item) => new MovimentoDeEstoque
            {
                Data = fabricacao.Data.Date,
                Natureza = natureza,
                IdItem = item.ItemDeEstoque.Id,
                IdLocal = item.LocalDeArmazenagem.Id,
                IdLote = item.Lote?.Id,
                Quantidade = item.Quantidade,
                Origem = Estoque.Fabricacao,
                IdOrigem = id,
                NumeroDocumento = fabricacao.NumeroProducao,
                IdUsuario = usuario.Id,
                Historico = $"Fabricação {id}"
            };
            var saidas = fabricacao.MateriasPrimas.Select(m => movimento(Estoque.Saida, m)).ToList();
            Estoque.Lanca(dados, saidas);
            var produto = fabricacao.Produto;
            var entrada = movimento(Estoque.Entrada, produto);
            entrada.Valor = saidas.Sum(s => s.Valor);
            Estoque.Lanca(dados, new[] { entrada });

            var lancamento = new LancamentoContabilDTO
            {
                Data = fabricacao.Data.Date,
                Historico = $"Fabricação {id} de {produto.Quantidade:#,##0.##} {produto.ItemDeEstoque.Nome}",
                Origem = Origem,
                IdOrigem = id
            };
            lancamento.Partidas.Add(new LancamentoContabilDTO.PartidaDTO { IdContaContabil = Contabilidade.ContaDeEstoque(dados, entrada.IdItem), ValorDebito = entrada.Valor });
            lancamento.Partidas.AddRange(saidas.Select(s => new LancamentoContabilDTO.PartidaDTO { IdContaContabil = Contabilidade.ContaDeEstoque(dados, s.IdItem), ValorCredito = s.Valor }));
            Contabilidade.Lanca(dados, lancamento);
            dados.RegistraTransacao(Tabela, id, usuario, isInclusao ? "Inclusão" : "Alteração");
            return identificador;
        }

        /// <summary>
        /// A copy of the stored run with the current names of its items, units and locations.
        /// </summary>
        private static FabricacaoDTO completa(Dados dados, FabricacaoDTO fabricacao)
        {
            var copia = fabricacao.Clona();
            void completaItem(FabricacaoDTO.ItemDeEstoqueDTO item, FabricacaoDTO.LocalDeArmazenagemDTO local)
            {
                var guardado = dados.ItensDeEstoque.FirstOrDefault(i => i.Id == item.Id);
                var unidade = dados.UnidadesDeMedida.FirstOrDefault(u => u.Id == guardado?.IdUnidade);
                item.Nome = guardado?.Nome;
                item.IsControlarEstoquePorLote = guardado?.ControlarEstoquePorLote ?? false;
                item.UnidadeDeMedida = new FabricacaoDTO.UnidadeDeMedidaDTO { Id = unidade?.Id ?? 0, Abreviatura = unidade?.Abreviatura, Multiplo = unidade?.Multiplo ?? 1 };
                local.Nome = dados.LocaisDeArmazenagem.FirstOrDefault(l => l.Id == local.Id)?.Nome;
            }
            completaItem(copia.Produto.ItemDeEstoque, copia.Produto.LocalDeArmazenagem);
            copia.MateriasPrimas.ForEach(m => completaItem(m.ItemDeEstoque, m.LocalDeArmazenagem));
            return copia;
        }
    }
}
