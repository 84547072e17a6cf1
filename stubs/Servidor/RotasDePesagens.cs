// Stand-in for the backend server's weighing routes (EstoquesAPI/Pesagens), the crops they name
// and the items a scale may weigh, working on the data in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;
using DataTransfer.Proxy;
using Listas = Constants.Constants;

namespace Servidor
{
    public static class RotasDePesagens
    {
        private class Filtro
        {
            public int IdBalanca { get; set; }
            public DateTime DataInicial { get; set; }
            public DateTime DataFinal { get; set; }
        }

        private class FiltroDeLavouras
        {
            public int IdAnoAgricola { get; set; }
            public string Safra { get; set; }
            public int IdCultura { get; set; }
            public int IdBalanca { get; set; }
        }

        public static void Registra(Dictionary<string, Func<Requisicao, object>> rotas, Dados dados)
        {
            var pesagens = dados.Pesagens;
            BalancaDTO balanca(int id) => dados.Balancas.FirstOrDefault(b => b.Id == id) ?? throw new RecusaException("Balança não encontrada!");
            List<PesagemProxy.DocumentoVinculado> vinculos(int idPesagem) => Vinculos(dados, idPesagem);
            PesagemDTO completa(PesagemDTO pesagem) => Completa(dados, pesagem);

            // The finished weighings of an item, not cancelled, of the movement types asked for,
            // with weight still to be linked on the side asked for.
            PesagensComSaldoAVincularDTO comSaldo(Func<PesagemDTO, bool> tipo, Func<PesagemDTO, int> saldo) => new PesagensComSaldoAVincularDTO
            {
                Pesagens = pesagens.Where(p => tipo(p) && p.IdItemDeEstoque != null && p.DataEHoraDaSaida != null && p.DataEHoraDoCancelamento == null)
                    .Select(completa).Where(p => saldo(p) > 0).OrderBy(p => p.NumeroDoTicket)
                    .Select(p => new PesagensComSaldoAVincularDTO.Pesagem { IdPesagem = p.Id, NumeroDoTicket = p.NumeroDoTicket, IdItemDeEstoque = p.IdItemDeEstoque.Value, PesoLiquido = p.PesoLiquido.Value, SaldoAVincularEntrada = p.SaldoAVincularEntrada, SaldoAVincularSaida = p.SaldoAVincularSaida }).ToList()
            };
            rotas["EstoquesAPI/Pesagens/ExpedicoesComSaldoAVincular"] = r => comSaldo(p => p.IsExpedicao, p => p.SaldoAVincularSaida);
            rotas["EstoquesAPI/Pesagens/RecepcoesComSaldoDeSaidaAVincular"] = r => comSaldo(p => p.IsRecepcao || p.IsRecepcaoExpedicao, p => p.SaldoAVincularSaida);
            rotas["EstoquesAPI/Pesagens/RecepcoesComSaldoAVincular"] = r => comSaldo(p => p.IsRecepcao || p.IsRecepcaoExpedicao, p => p.SaldoAVincularEntrada);

            // The crop with the names of its year, farm, producer and culture.
            LavouraProxy lavoura(LavouraProxy registro)
            {
                registro.NomeDoAnoAgricola = dados.AnosAgricolas.FirstOrDefault(a => a.Id == registro.IdAnoAgricola)?.AnoFormatado;
                registro.NomeDaFazenda = dados.Fazendas.FirstOrDefault(f => f.Id == registro.IdFazenda)?.Nome;
                registro.NomeDaEmpresa = dados.Empresas.FirstOrDefault(e => e.Id == registro.IdEmpresa)?.Nome;
                registro.NomeDaCultura = dados.Culturas.FirstOrDefault(c => c.Id == registro.IdCultura)?.Nome;
                return registro;
            }

            rotas["ControleAgricolaAPI/Lavouras"] = r => dados.Lavouras.Select(lavoura).ToList();
            // The crops of the farms the scale serves.
            rotas["ControleAgricolaAPI/LavourasParaPesagem"] = r => dados.Lavouras.Where(l => balanca(r.Id).IdsFazendasAutorizadas.Contains(l.IdFazenda)).Select(lavoura).ToList();
            // The crops of the year, season and culture on the farms the scale serves.
            rotas["PlanejamentoAgricolaAPI/LavourasDoAnoSafraECultura"] = r =>
            {
                var filtro = r.Le<FiltroDeLavouras>();
                var fazendas = balanca(filtro.IdBalanca).IdsFazendasAutorizadas;
                return new LavourasDoAnoSafraECulturaDTO { Lavouras = dados.Lavouras.Where(l => l.IdAnoAgricola == filtro.IdAnoAgricola && l.Safra == filtro.Safra && l.IdCultura == filtro.IdCultura && fazendas.Contains(l.IdFazenda)).Select(lavoura).ToList() };
            };
            rotas["ComprasAPI/ClientesFornecedores"] = r => dados.ClientesFornecedores;
            var listaDeItens = rotas["EstoquesAPI/ItensDeEstoque"];
            rotas["EstoquesAPI/ItensDeEstoque/ComPesagemHabilitada"] = r => ((List<ItemDeEstoqueDTO>)listaDeItens(r)).Where(i => i.Ativo && i.PesagemHabilitada).ToList();

            // The scale's weighings that entered (else left) within the dates, each with its linked
            // documents.
            rotas["EstoquesAPI/Pesagens"] = r =>
            {
                var filtro = r.Le<Filtro>();
                return pesagens.Where(p => p.IdBalanca == filtro.IdBalanca && p.IsNoPeriodo(filtro.DataInicial, filtro.DataFinal))
                    .OrderByDescending(p => p.NumeroDoTicket).Select(p =>
                    {
                        var proxy = PesagemProxy.De(completa(p));
                        proxy.DocumentosVinculados = vinculos(p.Id);
                        proxy.IdClassificacao = dados.ClassificacoesDeProdutos.FirstOrDefault(c => c.IdPesagem == p.Id)?.Id;
                        return proxy;
                    }).ToList();
            };

            rotas["EstoquesAPI/Pesagens/Pesagem"] = r => pesagens.Where(p => p.Id == r.Id).Select(completa).FirstOrDefault();

            // Nobody but the offline station that took the scale weighs on it. A new weighing takes
            // the scale's next ticket; a weighing with linked documents is not cancelled.
            rotas["EstoquesAPI/Pesagens/Salva"] = r =>
            {
                var pesagem = r.Le<PesagemDTO>();
                var daBalanca = balanca(pesagem.IdBalanca);
                if (daBalanca.DataEHoraDoBloqueio != null)
                    throw new RecusaException("Balança bloqueada!");
                if (!Listas.TiposDeMovimentacaoDePesagem.Tipos.Contains(pesagem.TipoDeMovimentacao))
                    throw new RecusaException("Tipo de movimentação inválido!");
                if (pesagem.DataEHoraDoCancelamento != null && vinculos(pesagem.Id).Any())
                    throw new RecusaException("Operação não permitida para tickets já vinculados a outros documentos. Para cancelar, é necessário primeiro desvincular!");
                if (pesagem.Id == 0)
                {
                    pesagem.Guid = Guid.NewGuid();
                    pesagem.NumeroDoTicket = pesagens.Where(p => p.IdBalanca == daBalanca.Id).Select(p => p.NumeroDoTicket).DefaultIfEmpty().Max() + 1;
                }
                Dados.Salva(pesagens, pesagem);
                return completa(pesagem);
            };

            // A weighing uploaded by the offline station that holds the scale: it keeps the
            // station's ticket, and replaces the one of the same Guid sent before.
            rotas["EstoquesAPI/Pesagens/Sincroniza"] = r =>
            {
                var pesagem = r.Le<PesagemDTO>();
                var daBalanca = balanca(pesagem.IdBalanca);
                if (daBalanca.DataEHoraDoBloqueio == null)
                    throw new RecusaException($"A balança {daBalanca.Nome} não está bloqueada para a pesagem offline!");
                var atual = pesagens.FirstOrDefault(p => p.Guid == pesagem.Guid);
                pesagem.Id = atual?.Id ?? 0;
                pesagem.TimeStamp = atual?.TimeStamp ?? default;
                return Dados.Salva(pesagens, pesagem).identificador;
            };

            rotas["EstoquesAPI/Pesagens/Motoristas"] = r => MotoristaDTO.DasPesagens(pesagens);

            rotas["EstoquesAPI/Pesagens/Vinculos"] = r => vinculos(r.Id).Select(v => new VinculoDePesagemDTO { TipoDeDocumento = v.Tipo, IdDocumento = v.Id, Descricao = $"{v.Tipo} {v.Numero}" }).ToArray();
        }

        /// <summary>
        /// The documents that took weight from the weighing: those of the data file, and the
        /// withdrawals and returns of material requests that the stock ledger links to it.
        /// </summary>
        public static List<PesagemProxy.DocumentoVinculado> Vinculos(Dados dados, int idPesagem) => dados.VinculosDePesagens.Where(v => v.IdPesagem == idPesagem).Concat(RotasDeRequisicoes.VinculosDePesagem(dados, idPesagem)).ToList();

        /// <summary>
        /// Romaneios, supplier invoices, the entry justifications and the returns of materials
        /// take weight from the entry; the other documents from the exit.
        /// </summary>
        public static bool IsEntrada(string tipo) => tipo == "ROMANEIO DE ENTRADA" || tipo == "NF DE FORNECEDOR" || tipo == "JUSTIFICATIVA DE DIFERENÇA - ENTRADA" || tipo == RotasDeRequisicoes.VinculoDeDevolucao;

        /// <summary>
        /// A copy of the weighing with the count and the weight, on each side, of its linked
        /// documents.
        /// </summary>
        public static PesagemDTO Completa(Dados dados, PesagemDTO pesagem)
        {
            bool isEntrada(PesagemProxy.DocumentoVinculado v) => IsEntrada(v.Tipo);
            int peso(IEnumerable<PesagemProxy.DocumentoVinculado> documentos) => (int)Math.Round(documentos.Sum(v => v.Peso));
            var copia = pesagem.Clona();
            var documentos = Vinculos(dados, pesagem.Id);
            copia.NumeroDeDocumentosVinculados = documentos.Count;
            copia.PesoVinculadoEntrada = peso(documentos.Where(isEntrada));
            copia.PesoVinculadoSaida = peso(documentos.Where(v => !isEntrada(v)));
            return copia;
        }
    }
}
