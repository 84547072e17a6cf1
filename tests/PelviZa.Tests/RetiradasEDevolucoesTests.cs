/*
 * Tests the withdrawals and returns of material requests, from creating an approved request
 * through the REST client to the stock ledger and the request's balances. Most tests open the list
 * with Lista and start LancaRetirada or LancaDevolucao on a row found with Indice; the real dialog
 * is then filled by the PreencheMovimentos callback. Other tests build a withdrawal or return DTO
 * with Retirada or Devolucao and save it through a dialog view model bound to TelaDeMovimentos.
 * The tests then check the messages, the last stock movement, the balance from Saldo, the receipt
 * PDF, the weighing links and the server's refusals, all read from the shared Dados and tela.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DataTransfer.DTO;
using Facilities.Caches;
using Facilities.classes;
using iTextSharp.text.pdf;
using PelviZa.Interfaces;
using PelviZa.ViewModels;
using Servidor;
using WebserviceClients.Rest;
using WebserviceClients.Services;
using Xunit;

namespace PelviZa.Tests
{
    /// <summary>
    /// The withdrawals and returns of screen 042, through the list with the real dialogs, and the
    /// ledger they post to.
    /// </summary>
    public partial class RequisicoesDeMateriaisTests
    {
        /// <summary>
        /// Stands in for the withdrawal and return dialogs: keeps the messages, answers the weighing
        /// picker through Escolhe.
        /// </summary>
        private class TelaDeMovimentos : TelaDeTeste, IRetiradaDeMaterialView, IDevolucaoDeMaterialView
        {
            public void GeraRecibo() { }
        }

        /// <summary>
        /// Almoxarifado is the storage location id used by every request and balance here; Ano2026
        /// is the agricultural year id given to new requests.
        /// </summary>
        private const int Almoxarifado = 1, Ano2026 = 3;

        /// <summary>
        /// An approved request of today at the central store.
        /// </summary>
        private static int NovaRequisicaoAprovada(int idAnoAgricola, params (int idItem, decimal quantidade)[] materiais)
        {
            // The requester's name is asserted later on the receipt and in the movement report.
            var requisicao = new RequisicaoDeMaterialDTO { DataDeEmissao = DateTime.Today, Origem = "Direta", IdLocalDeArmazenagem = Almoxarifado, IdAnoAgricola = idAnoAgricola, NomeRequisitante = "Maria Lima" };
            var itens = materiais.Select(m => (item: Cache.ItemDeEstoqueCache.Consulta(m.idItem), m.quantidade));
            // Every line debits account 14, which the posted exit movement carries as its
            // IdContaContabil.
            requisicao.Itens.AddRange(itens.Select(m => new RequisicaoDeMaterialDTO.Item { IdItemDeEstoque = m.item.Id, NomeDoItemDeEstoque = m.item.Nome, AbreviaturaDaUnidadeDeMedida = m.item.Unidade.Abreviatura, Quantidade = m.quantidade, Destino = "Uso geral", IdContaDebito = 14 }));
            var id = RestClient.Post<IdentificadorDTO>("EstoquesAPI/RequisicoesDeMateriais/Salva", requisicao).Id;
            // The request is approved at once because a withdrawal from an unapproved request is
            // refused with "A requisição ainda não foi aprovada!".
            Estoques.AprovaRequisicaoDeMaterial(Login.SessionId, id);
            return id;
        }

        /// <summary>
        /// Types the quantity into the row's cell, as the user edits the grid.
        /// </summary>
        private static void DigitaQuantidade(Form dialogo, int linha, decimal quantidade)
        {
            var grade = TelaDeTeste.Campo<DataGridView>(dialogo, "gridMovimentos");
            // The cell must be current before BeginEdit, so that the editing control is the
            // Quantidade cell of that row.
            grade.CurrentCell = grade.Rows[linha].Cells["Quantidade"];
            grade.BeginEdit(true);
            grade.EditingControl.Text = quantidade.ToString();
            // EndEdit commits the typed text through the grid's own parsing and validation, as
            // when the user leaves the cell.
            grade.EndEdit();
        }

        private static void Tecla(Form dialogo, int linha, Keys tecla)
        {
            var grade = TelaDeTeste.Campo<DataGridView>(dialogo, "gridMovimentos");
            grade.CurrentCell = grade.Rows[linha].Cells["NomeDoItem"];
            // OnKeyUp is protected, so it is raised by reflection. With Keys.Delete on row 0, the
            // first test ends with nothing withdrawn of that row's item.
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grade, new object[] { new KeyEventArgs(tecla) });
        }

        /// <summary>
        /// A withdrawal of today of one material of the request as it stands now.
        /// </summary>
        private static RetiradaDeMaterialDTO Retirada(int idRequisicao, int idItem, decimal quantidade)
        {
            var item = Cache.ItemDeEstoqueCache.Consulta(idItem);
            // The request is read again so that the DTO carries its current TimeStamp. A DTO built
            // before another save is refused as changed by another user.
            var requisicao = Requisicao(idRequisicao);
            return new RetiradaDeMaterialDTO
            {
                IdRequisicaoDeMaterial = idRequisicao,
                TimeStampDaRequisicao = requisicao.TimeStamp,
                IdLocalDeArmazenagem = requisicao.IdLocalDeArmazenagem,
                Data = DateTime.Today,
                Movimentos = { new RetiradaDeMaterialDTO.Movimento { IdItem = idItem, NomeDoItem = item.Nome, NomeDaUnidade = item.Unidade.Abreviatura, Quantidade = quantidade } }
            };
        }

        private static DevolucaoDeMaterialDTO Devolucao(int idRequisicao, int idItem, decimal quantidade)
        {
            var retirada = Retirada(idRequisicao, idItem, quantidade);
            // The return reuses the withdrawal's fields and its very Movimentos list, so both have
            // the same single line of item and quantity.
            return new DevolucaoDeMaterialDTO { IdRequisicaoDeMaterial = idRequisicao, TimeStampDaRequisicao = retirada.TimeStampDaRequisicao, IdLocalDeArmazenagem = retirada.IdLocalDeArmazenagem, Data = retirada.Data, Movimentos = retirada.Movimentos };
        }

        private static RequisicaoDeMaterialDTO Requisicao(int id) => Estoques.ConsultaRequisicaoDeMaterial(Login.SessionId, id);

        private (decimal quantidade, decimal valor) Saldo(int idItem) => Estoque.Saldo(Dados, idItem, Almoxarifado, null, DateTime.Today);

        [Fact]
        public void LancaRetiradaParcialComReciboEASaidaValeOCustoMedio()
        {
            // The request asks for 20 screws and 10 sacks of fertilizer. The fertilizer on hand is
            // checked next: 30 sacks worth 4600.
            var id = NovaRequisicaoAprovada(Ano2026, (Parafuso, 20), (Adubo, 10));
            var antes = Saldo(Adubo);
            Assert.Equal((30m, 4600m), antes);
            Button salvar = null;
            // This runs on the real dialog before it saves. The grid starts with the requested
            // quantities, the fertilizer row is set to 7 and the screw row is removed. The receipt
            // box is ticked and the Salvar button is kept for the check below.
            tela.PreencheMovimentos = dialogo =>
            {
                Assert.Equal(new[] { 20m, 10m }, TelaDeTeste.Campo<DataGridView>(dialogo, "gridMovimentos").Rows.Cast<DataGridViewRow>().Select(r => (decimal)r.Cells["Quantidade"].Value));
                DigitaQuantidade(dialogo, 1, 7);
                Tecla(dialogo, 0, Keys.Delete);
                TelaDeTeste.Campo<CheckBox>(dialogo, "ckRecibo").Checked = true;
                salvar = TelaDeTeste.Campo<Button>(dialogo, "btSalvar");
            };
            var viewModel = Lista();

            viewModel.LancaRetirada(Indice(viewModel, id));

            Assert.Empty(tela.Mensagens);
            // A second click on Salvar, handled once the save is over, finds it disabled.
            Assert.False(salvar.Enabled);
            // 3 sacks of fertilizer and all 20 screws are still open, so the request still has
            // something to withdraw.
            Assert.Equal("Sim", viewModel.Requisicoes.Single(r => r.Id == id).PossuiSaldoARetirar);
            var requisicao = Requisicao(id);
            Assert.Equal(new[] { (Parafuso, 0m, 20m), (Adubo, 7m, 3m) }, requisicao.Itens.Select(i => (i.IdItemDeEstoque, i.QuantidadeRetirada, i.Saldo)));
            // 7 sacks at the average cost of 4600 / 30.
            var saida = Dados.MovimentosDeEstoque.Last();
            // 4600 / 30 = 153.333… per sack, and 7 sacks give 1073.33 after rounding. The exit
            // takes the request as its origin and account 14 from the request line.
            Assert.Equal((Estoque.Saida, Adubo, Almoxarifado, 7m, 1073.33m, "RETIRADA", id, (int?)14), (saida.Natureza, saida.IdItem, saida.IdLocal, saida.Quantidade, saida.Valor, saida.Origem, saida.IdOrigem, saida.IdContaContabil));
            // 30 − 7 = 23 sacks, and 4600 − 1073.33 = 3526.67.
            Assert.Equal((23m, 3526.67m), Saldo(Adubo));
            var leitor = new PdfReader(Directory.GetFiles(Pasta, "*.pdf").Single());
            // Collects the literal strings of the "(…) Tj" text operators in page 1, decoded as
            // Windows-1252, in drawing order.
            var textos = Regex.Matches(Encoding.GetEncoding(1252).GetString(leitor.GetPageContent(1)), @"\((.*?)\)\s*Tj").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            Assert.Contains("Recibo de Retirada de Materiais", textos);
            Assert.Contains($"Requisição Número {id}", textos);
            Assert.Contains("Requisitante: Maria Lima", textos);
            // The five strings after the "Quantidade" header are the cells of the receipt's only
            // row: the screws were removed, so only the fertilizer line remains.
            var linha = textos.IndexOf("Quantidade") + 1;
            Assert.Equal(new[] { DateTime.Today.ToString("dd/MM/yyyy"), "1", "ADUBO NPK 04-14-08", "SC60", 7m.ToString("#,##0.00") }, textos.Skip(linha).Take(5));
        }

        [Fact]
        public void O101MostraORequisitanteOBemEOHorimetroDaRetiradaEOLote()
        {
            var id = NovaRequisicaoAprovada(Ano2026, (Parafuso, 5));
            // The stored request line is given asset 1 and hour-meter reading 1300 before the
            // withdrawal, so the withdrawal's movement must carry them into the report.
            var linha = Dados.RequisicoesDeMateriais.Single(q => q.Id == id).Itens.Single();
            (linha.IdItemDeImobilizado, linha.LeituraHorimetro) = (1, 1300);
            var lista = Lista();
            lista.LancaRetirada(Indice(lista, id));

            var relatorio = new RelatorioDeMovimentacaoDeEstoqueViewModel(tela) { DataInicial = "01/09/2026", DataFinal = DateTime.Today.ToString("dd/MM/yyyy") };
            relatorio.AplicaFiltro();

            // Movement 13 is not from this test's request. The report shows its lot number and its
            // own requester.
            Assert.Equal(("GLI-2026-01", "João Pereira"), relatorio.Itens.Where(l => l.Id == 13).Select(l => (l.NumeroDoLote, l.NomeDoRequisitante)).Single());
            Assert.Equal(("Maria Lima", "TR-01", "TRATOR", (decimal?)1300), relatorio.Itens.Where(l => l.IdOrigem == id).Select(l => (l.NomeDoRequisitante, l.CodigoDeFrotaDoItemDeImobilizado, l.DescricaoDoItemDeImobilizado, l.LeituraHorimetro)).Single());
        }

        [Fact]
        public void RetiradaAcimaDaToleranciaOuDeRequisicaoAguardandoERecusada()
        {
            var viewModel = Lista();
            // Request 1 is still awaiting approval, so the list reports that on tela and saves
            // nothing.
            viewModel.LancaRetirada(Indice(viewModel, 1));
            var movimentos = Dados.MovimentosDeEstoque.Count;
            var dialogo = new TelaDeMovimentos();

            // By the return test's figures, request 15 has 120 sacks withdrawn and 30 open, so 38
            // is well over 5% above what is open.
            new RetiradaDeMaterialViewModel(dialogo, Requisicao(15), Retirada(15, Adubo, 38)).SalvaRetirada();

            Assert.Equal(new[] { "A requisição ainda não foi aprovada!" }, tela.Mensagens);
            Assert.Equal(new[] { "Quantidade informada de ADUBO NPK 04-14-08 está acima da margem de tolerância de 5%!" }, dialogo.Mensagens.Select(m => m.Trim()));
            // On refusal the dialog is not closed and no stock movement is posted.
            Assert.Null(dialogo.Fechada);
            Assert.Equal(movimentos, Dados.MovimentosDeEstoque.Count);
        }

        [Fact]
        public void LancaDevolucaoDeParteDoRetiradoEOSaldoVoltaAoLocal()
        {
            var antes = Saldo(Adubo);
            // The 10 extra sacks bring the line to 130 withdrawn, which the return grid starts
            // with.
            new RetiradaDeMaterialViewModel(new TelaDeMovimentos(), Requisicao(15), Retirada(15, Adubo, 10)).SalvaRetirada();
            tela.PreencheMovimentos = dialogo =>
            {
                Assert.Equal(130m, (decimal)TelaDeTeste.Campo<DataGridView>(dialogo, "gridMovimentos").Rows[0].Cells["Quantidade"].Value);
                DigitaQuantidade(dialogo, 0, 4);
            };
            var viewModel = Lista();

            viewModel.LancaDevolucao(Indice(viewModel, 15));

            Assert.Empty(tela.Mensagens);
            var item = Requisicao(15).Itens.Single();
            // 130 − 4 = 126 withdrawn, and the line's open quantity rises to 24.
            Assert.Equal((126m, 24m), (item.QuantidadeRetirada, item.Saldo));
            // 10 left at the average cost of 4600 / 30, 4 came back at the cost they left at.
            Assert.Equal((antes.quantidade - 6, antes.valor - 1533.33m + 613.33m), Saldo(Adubo));
            var dialogoDeDevolucao = new TelaDeMovimentos();
            // Only 126 sacks are withdrawn now, so returning 127 is refused.
            new DevolucaoDeMaterialViewModel(dialogoDeDevolucao, Requisicao(15), Devolucao(15, Adubo, 127)).SalvaDevolucao();
            Assert.Equal(new[] { "Quantidade informada de ADUBO NPK 04-14-08 é superior à quantidade retirada!" }, dialogoDeDevolucao.Mensagens.Select(m => m.Trim()));
        }

        [Fact]
        public void VinculaUmaPesagemDoItemARetiradaEADevolucao()
        {
            var id = NovaRequisicaoAprovada(Ano2026, (Adubo, 200), (Diesel, 50));
            // The quantity starts at 0 because linking a weighing sets it.
            var retirada = Retirada(id, Adubo, 0);
            var dialogo = new TelaDeMovimentos();
            var oferecidas = new List<string>();
            // Records the captions the picker offers and always picks the first one.
            dialogo.Escolhe = opcoes =>
            {
                oferecidas.AddRange(opcoes.Select(o => o.Caption));
                return opcoes.First();
            };
            var viewModel = new RetiradaDeMaterialViewModel(dialogo, Requisicao(id), retirada);

            viewModel.VinculaPesagem(0);
            viewModel.SalvaRetirada();

            Assert.Empty(dialogo.Mensagens);
            // Only the expedition tickets that still have weight to link are offered.
            Assert.Equal(new[] { $"Ticket 2 - {12000m:#,##0.##} kg", $"Ticket 5 - {18400m:#,##0.##} kg" }, oferecidas);
            // 12000 kg at 60 kg per SC60 sack gives 200 sacks.
            Assert.Equal((200m, 12000m), (retirada.Movimentos[0].Quantidade, retirada.Movimentos[0].PesoLiquido.Value));
            Assert.Equal(12000, Estoques2.ConsultaPesagem(Login.SessionId, 2).PesoVinculadoSaida);
            // Ticket 2's weight is now fully linked, so only ticket 5 is still offered.
            Assert.Equal(new[] { 5 }, Estoques2.ListaPesagensDeExpedicaoComSaldoAVincular(Login.SessionId).Pesagens.Select(p => p.NumeroDoTicket));
            Assert.Equal(new[] { $"REQUISIÇÃO DE MATERIAL {id}" }, Estoques2.ListaVinculosDePesagem(Login.SessionId, 2).Select(v => v.Descricao));

            // A return is weighed on reception: only the weighings of its item are offered, and
            // the quantity in sacks matches the weight linked.
            foreach (var (item, peso) in new[] { (Diesel, 800), (Adubo, 600) })
                Estoques2.SalvaPesagem(Login.SessionId, new PesagemDTO { IdBalanca = 1, TipoDeMovimentacao = "Recepção", IdItemDeEstoque = item, PesoNaEntrada = 10000 + peso, PesoNaSaida = 10000, PesoLiquido = peso, DataEHoraDaEntrada = DateTime.Now, DataEHoraDaSaida = DateTime.Now });
            oferecidas.Clear();
            var devolucaoViewModel = new DevolucaoDeMaterialViewModel(dialogo, Requisicao(id), Devolucao(id, Adubo, 200));

            devolucaoViewModel.VinculaPesagem(0);
            devolucaoViewModel.SalvaDevolucao();

            Assert.Empty(dialogo.Mensagens);
            // Only the fertilizer reception weighing is offered; the diesel one is left out.
            Assert.Equal(new[] { $"Ticket 7 - {600m:#,##0.##} kg" }, oferecidas);
            // 600 kg / 60 = 10 sacks returned, so 200 − 10 = 190 withdrawn.
            Assert.Equal(190m, Requisicao(id).Itens[0].QuantidadeRetirada);
            Assert.Equal(600, Estoques2.ConsultaPesagem(Login.SessionId, Dados.Pesagens.Last().Id).PesoVinculadoEntrada);
        }

        [Fact]
        public void ForaDaVerticalAgricolaARequisicaoSemAnoERetirada()
        {
            // The cache is reloaded after the change so that the view models read the new
            // vertical.
            Dados.ParametrosDeSistema.Single(p => p.Nome == "VERTICAL").Valor = "Industrial";
            Cache.ParametroDeSistemaCache.Carrega();
            var id = NovaRequisicaoAprovada(0, (Parafuso, 5));
            var aberta = false;
            tela.PreencheMovimentos = dialogo => aberta = true;
            var viewModel = Lista();

            viewModel.LancaRetirada(Indice(viewModel, id));

            Assert.Empty(tela.Mensagens);
            Assert.True(aberta);
            // Year id 0 is kept, and the withdrawal of all 5 screws goes through without the
            // agricultural year being checked.
            Assert.Equal((0, 5m), (Requisicao(id).IdAnoAgricola, Requisicao(id).Itens.Single().QuantidadeRetirada));
        }

        [Fact]
        public void OServidorConfereARetiradaEADevolucao()
        {
            // Posts the body and returns the message of the server's refusal.
            string recusa(string rota, object corpo) => Falha(() => RestClient.Post("EstoquesAPI/RequisicoesDeMateriais/" + rota, corpo));
            var antiga = Retirada(15, Adubo, 1);
            // Saving changes the request's TimeStamp, so posting the same DTO again is refused as
            // changed by another user.
            RestClient.Post("EstoquesAPI/RequisicoesDeMateriais/SalvaRetirada", antiga);
            var comPesagemDeOutroItem = Retirada(2, Diesel, 1);
            // Ticket 2 weighs fertilizer, not the diesel of this line.
            comPesagemDeOutroItem.Movimentos[0].IdPesagem = 2;
            comPesagemDeOutroItem.Movimentos[0].PesoLiquido = 60;

            Assert.Equal("O registro foi alterado por outro usuário! Atualize a lista e tente novamente.", recusa("SalvaRetirada", antiga));
            Assert.Equal("A requisição ainda não foi aprovada!", recusa("SalvaRetirada", Retirada(1, Parafuso, 1)));
            Assert.Equal("Quantidade informada de ADUBO NPK 04-14-08 está acima da margem de tolerância de 5%!", recusa("SalvaRetirada", Retirada(15, Adubo, 37)));
            Assert.Equal("A pesagem 2 não é de ÓLEO DIESEL S10!", recusa("SalvaRetirada", comPesagemDeOutroItem));
            Assert.Equal("Quantidade informada de ADUBO NPK 04-14-08 é superior à quantidade retirada!", recusa("SalvaDevolucao", Devolucao(15, Adubo, 122)));
            // With year 2 inactive, a one-sack withdrawal from request 15, which was accepted
            // above, is now refused as a closed year.
            Dados.AnosAgricolas.Single(a => a.Id == 2).Ativo = false;
            Assert.Equal("O ano 2025/2026 já foi encerrado!", recusa("SalvaRetirada", Retirada(15, Adubo, 1)));
        }
    }
}
