// Stand-in for the backend server's documents made from a weighing: grain classifications and
// entry romaneios (GraosAPI), sale invoices (VendasAPI), supplier invoices (ComprasAPI) and the
// justifications of a weight difference (EstoquesAPI/Pesagens), with the lists they name. Each
// document links its weighing with the weight it takes, so the weighing's balance to link drops.
using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;
using DataTransfer.Proxy;
using GRBase.BusinessRules;

namespace Servidor
{
    public static class RotasDeDocumentosDePesagens
    {
        private const string JustificativaDeEntrada = "JUSTIFICATIVA DE DIFERENÇA - ENTRADA";
        private const string JustificativaDeSaida = "JUSTIFICATIVA DE DIFERENÇA - SAÍDA";

        public static void Registra(Dictionary<string, Func<Requisicao, object>> rotas, Dados dados)
        {
            rotas["GraosAPI/TabelasDeClassificacao"] = r => dados.TabelasDeClassificacaoDeGraos;
            rotas["SistemaAPI/InscricoesEstaduais"] = r => dados.InscricoesEstaduais;

            // One classification a weighing, with a value from 0 to 100 for each variable of its
            // culture's table.
            rotas["GraosAPI/ClassificacoesDeProdutos/Salva"] = r =>
            {
                var classificacao = r.Le<ClassificacaoDeProdutoDTO>();
                if (!dados.Pesagens.Any(p => p.Id == classificacao.IdPesagem))
                    throw new RecusaException("Pesagem não encontrada!");
                if (dados.ClassificacoesDeProdutos.Any(c => c.IdPesagem == classificacao.IdPesagem && c.Id != classificacao.Id))
                    throw new RecusaException("Classificação já incluída para este ticket!");
                var tabela = dados.TabelasDeClassificacaoDeGraos.FirstOrDefault(t => t.Id == classificacao.IdTabela && t.IdCultura == classificacao.IdCultura) ?? throw new RecusaException("Tabela de classificação não informada!");
                foreach (var variavel in tabela.Variaveis)
                {
                    var valor = classificacao.Itens?.FirstOrDefault(i => i.IdVariavel == variavel.Id)?.Valor;
                    if (valor == null || valor < 0 || valor > 100)
                        throw new RecusaException($"Informe {variavel.Nome} de 0 a 100!");
                }
                Dados.Salva(dados.ClassificacoesDeProdutos, classificacao);
                return classificacao;
            };

            // The product's grain from one of its culture's crops into a storage location.
            rotas["GraosAPI/RomaneiosDeEntrada/Salva"] = r =>
            {
                var romaneio = r.Le<RomaneioDeEntradaDTO>();
                var item = dados.ItensDeEstoque.FirstOrDefault(i => i.Id == romaneio.IdItemDeEstoque) ?? throw new RecusaException("Produto não informado!");
                if (!dados.Lavouras.Any(l => l.Id == romaneio.IdLavoura && l.IdCultura == item.IdCultura))
                    throw new RecusaException("Lavoura não informada!");
                if (!dados.LocaisDeArmazenagem.Any(l => l.Id == romaneio.IdLocalDeArmazenagem))
                    throw new RecusaException("Local de armazenagem não informado!");
                if (romaneio.PesoLiquido <= 0)
                    throw new RecusaException("Peso líquido não informado!");
                return salva(dados, dados.RomaneiosDeEntrada, romaneio, romaneio.Id, romaneio.IdPesagem, romaneio.DataDaEntrada, () => romaneio.NumeroRomaneioOrigem?.ToString() ?? $"SEQUENCIA {romaneio.Id}", ("ROMANEIO DE ENTRADA", romaneio.PesoLiquido));
            };
            rotas["GraosAPI/RomaneiosDeEntrada/Romaneio"] = r => dados.RomaneiosDeEntrada.FirstOrDefault(x => x.Id == r.Id);

            // A new invoice takes the next number of its company's series, the series of the state
            // registration it is issued under; its quantity (in kg) is the weight it takes.
            rotas["VendasAPI/NotasFiscaisDeSaida/Salva"] = r =>
            {
                var nota = r.Le<NotaFiscalDeSaidaDTO>();
                var inscricao = dados.InscricoesEstaduais.FirstOrDefault(i => i.Id == nota.IdInscricaoEstadual && i.IdEmpresa == nota.IdEmpresa && i.Ativa) ?? throw new RecusaException("Inscrição estadual não informada!");
                if (!nota.Itens.Any() || nota.Itens.Any(i => i.Quantidade <= 0))
                    throw new RecusaException("Quantidade não informada!");
                nota.Itens.ForEach(ItemDeNotaFiscalDeSaidaBR.Calcula);
                nota.SerieNotaFiscal = inscricao.SerieNF;
                if (nota.Id == 0)
                    nota.NumeroNotaFiscal = dados.NotasFiscaisDeSaida.Where(n => n.IdEmpresa == nota.IdEmpresa && n.SerieNotaFiscal == nota.SerieNotaFiscal).Max(n => n.NumeroNotaFiscal).GetValueOrDefault() + 1;
                return salva(dados, dados.NotasFiscaisDeSaida, nota, nota.Id, nota.IdPesagem, nota.DataDeEmissao, () => $"{nota.NumeroNotaFiscal}/{nota.SerieNotaFiscal}", ("NF DE SAÍDA", nota.Itens.Sum(i => i.Quantidade)));
            };
            rotas["VendasAPI/NotasFiscaisDeSaida/Nota"] = r => dados.NotasFiscaisDeSaida.FirstOrDefault(n => n.Id == r.Id);

            // The supplier's own number and series, once a supplier; the quantities, in each
            // item's unit, take their weight in kg.
            rotas["ComprasAPI/NotasFiscaisDeCompra/Salva"] = r =>
            {
                var nota = r.Le<NotaFiscalDeCompraDTO>();
                if (!dados.ClientesFornecedores.Any(f => f.Id == nota.IdFornecedor && f.IsFornecedor && f.Ativo))
                    throw new RecusaException("Fornecedor não informado!");
                if (nota.NumeroNotaFiscal.GetValueOrDefault() <= 0 || string.IsNullOrWhiteSpace(nota.SerieNotaFiscal))
                    throw new RecusaException("Número e série da nota fiscal são obrigatórios!");
                if (dados.NotasFiscaisDeCompra.Any(n => n.Id != nota.Id && n.IdFornecedor == nota.IdFornecedor && n.NumeroNotaFiscal == nota.NumeroNotaFiscal && n.SerieNotaFiscal == nota.SerieNotaFiscal))
                    throw new RecusaException("Nota fiscal já lançada para este fornecedor!");
                if (!nota.Itens.Any() || nota.Itens.Any(i => i.Quantidade <= 0))
                    throw new RecusaException("Quantidade não informada!");
                var peso = Math.Round(nota.Itens.Sum(i => i.Quantidade * fatorDeConversaoParaKg(dados, i.IdItem)), 0);
                return salva(dados, dados.NotasFiscaisDeCompra, nota, nota.Id, nota.IdPesagem, nota.DataDeEntrada, () => $"{nota.NumeroNotaFiscal}/{nota.SerieNotaFiscal}", ("NF DE FORNECEDOR", peso));
            };
            rotas["ComprasAPI/NotasFiscaisDeCompra/Nota"] = r => dados.NotasFiscaisDeCompra.FirstOrDefault(n => n.Id == r.Id);

            // The user who justifies (privilege 1080) and when; the weight justified on each side.
            rotas["EstoquesAPI/Pesagens/JustificativasDeDiferenca/Salva"] = r =>
            {
                if (!r.Usuario.Privilegios.Contains(1080))
                    throw new RecusaException("Sem permissão!");
                var justificativa = r.Le<JustificativaDeDiferencaDePesagemDTO>();
                if (string.IsNullOrWhiteSpace(justificativa.Texto) || justificativa.Texto.Length < 10 || justificativa.Texto.Length > 1000)
                    throw new RecusaException("A justificativa deve conter de 10 a 1000 caracteres!");
                if (justificativa.PesoJustificadoEntrada == 0 && justificativa.PesoJustificadoSaida == 0)
                    throw new RecusaException("Não há diferença a justificar!");
                justificativa.Id = 0;
                justificativa.Data = DateTime.Today;
                justificativa.Usuario = new JustificativaDeDiferencaDePesagemDTO.UsuarioDTO { Id = r.Usuario.Id, Nome = r.Usuario.Nome };
                var pesos = new[] { (JustificativaDeEntrada, (decimal)justificativa.PesoJustificadoEntrada), (JustificativaDeSaida, (decimal)justificativa.PesoJustificadoSaida) };
                return salva(dados, dados.JustificativasDeDiferencaDePesagens, justificativa, 0, justificativa.IdPesagem, justificativa.Data, () => null, pesos.Where(p => p.Item2 != 0).ToArray());
            };
            rotas["EstoquesAPI/Pesagens/JustificativaDeDiferenca"] = r => dados.JustificativasDeDiferencaDePesagens.FirstOrDefault(j => j.Id == r.Id);

            // The weighing's justifications and their links go (privilege 1081).
            rotas["EstoquesAPI/Pesagens/JustificativasDeDiferenca/Exclui"] = r =>
            {
                if (!r.Usuario.Privilegios.Contains(1081))
                    throw new RecusaException("Sem permissão!");
                var idPesagem = r.Le<int>();
                var ids = dados.JustificativasDeDiferencaDePesagens.Where(j => j.IdPesagem == idPesagem).Select(j => j.Id).ToList();
                if (!ids.Any())
                    throw new RecusaException("Justificativa não encontrada!");
                dados.JustificativasDeDiferencaDePesagens.RemoveAll(j => ids.Contains(j.Id));
                dados.VinculosDePesagens.RemoveAll(v => (v.Tipo == JustificativaDeEntrada || v.Tipo == JustificativaDeSaida) && ids.Contains(v.Id));
                return null;
            };
        }

        private static decimal fatorDeConversaoParaKg(Dados dados, int idItem)
        {
            var item = dados.ItensDeEstoque.FirstOrDefault(i => i.Id == idItem) ?? throw new RecusaException("Produto não informado!");
            return dados.UnidadesDeMedida.FirstOrDefault(u => u.Id == item.IdUnidade)?.FatorDeConversaoParaKg ?? throw new RecusaException($"A unidade de medida de {item.Nome} não possui fator de conversão para kg!");
        }

        /// <summary>
        /// Saves a document made from the weighing once the ticket is issued and not cancelled,
        /// and the weighing has, on the side of each link type, the balance the weight takes
        /// (its own earlier links aside); then links the weighing with each weight, in place of
        /// the document's earlier links.
        /// </summary>
        private static T salva<T>(Dados dados, List<T> documentos, T documento, int id, int idPesagem, DateTime data, Func<string> numero, params (string tipo, decimal peso)[] pesos)
        {
            var pesagem = dados.Pesagens.FirstOrDefault(p => p.Id == idPesagem) ?? throw new RecusaException("Pesagem não encontrada!");
            if (pesagem.DataEHoraDaEmissaoDoTicket == null)
                throw new RecusaException("Ticket ainda não encerrado!");
            if (pesagem.DataEHoraDoCancelamento != null)
                throw new RecusaException("Operação não permitida para pesagem cancelada!");
            bool doDocumento(PesagemProxy.DocumentoVinculado v) => v.Id == id && pesos.Any(p => p.tipo == v.Tipo);
            foreach (var (tipo, peso) in pesos)
            {
                var isEntrada = RotasDePesagens.IsEntrada(tipo);
                if (!(isEntrada ? pesagem.IsRecepcao : pesagem.IsExpedicao) && !pesagem.IsRecepcaoExpedicao)
                    throw new RecusaException("Operação não permitida para este tipo de movimentação!");
                var saldo = pesagem.PesoLiquido.GetValueOrDefault() - RotasDePesagens.Vinculos(dados, idPesagem).Where(v => RotasDePesagens.IsEntrada(v.Tipo) == isEntrada && !doDocumento(v)).Sum(v => v.Peso);
                if (peso > saldo)
                    throw new RecusaException($"Pesagem sem saldo a vincular! Saldo: {saldo:#,##0} Kg");
            }
            id = Dados.Salva(documentos, documento).identificador.Id;
            dados.VinculosDePesagens.RemoveAll(doDocumento);
            foreach (var (tipo, peso) in pesos)
                dados.VinculosDePesagens.Add(new PesagemProxy.DocumentoVinculado { Id = id, IdPesagem = idPesagem, Tipo = tipo, Numero = numero(), Peso = peso, DataDeReferencia = data });
            return documento;
        }
    }
}
