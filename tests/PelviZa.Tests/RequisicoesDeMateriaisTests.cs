/*
 * Drives the material request screens against the test server through the real list view model
 * and, where the flow needs them, the real WinForms dialogs. Tela answers the list's view
 * interface by opening the real filter, editor, withdrawal, return, order and balance dialogs,
 * which Abre lets the test's delegates fill before they are confirmed. Editor does the same for
 * the material dialog, taking one filler from PreencheMaterial per dialog. TelaDoEditor and
 * TelaDoMaterial answer the editor and material view models without forms. Tests then check list
 * rows, recorded messages and questions, and what the server returns afterwards.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DataTransfer.DTO;
using DataTransfer.Proxy;
using Facilities.classes;
using GRBase.components;
using GRBase.selecao;
using iTextSharp.text.pdf;
using PelviZa.Interfaces;
using PelviZa.ViewModels;
using PelviZa.Views;
using Servidor;
using WebserviceClients.Rest;
using WebserviceClients.Services;
using Xunit;

namespace PelviZa.Tests
{
    public partial class RequisicoesDeMateriaisTests : ComServidor
    {
        /// <summary>
        /// Opens the real dialogs of the list, lets the test fill them and confirms them. The
        /// request editor is shown (Mono's bindings write back only on a shown form), modal as in
        /// the program (closing a form that is not modal validates every field under Mono), and
        /// opens the real material dialog the same way.
        /// </summary>
        private class Tela : TelaDeTeste, IRequisicoesDeMateriaisView
        {
            /// <summary>
            /// Every question the list asks through Confirma, in the order asked.
            /// </summary>
            public readonly List<string> Perguntas = new List<string>();
            /// <summary>
            /// One filler per material dialog the editor opens, taken in order; opening a dialog
            /// with the queue empty makes Dequeue throw.
            /// </summary>
            public readonly Queue<Action<ItemDeRequisicaoDeMaterialView>> PreencheMaterial = new Queue<Action<ItemDeRequisicaoDeMaterialView>>();
            /// <summary>
            /// Default fillers do nothing, so a test that sets none confirms the dialog unchanged.
            /// </summary>
            public Action<RequisicaoDeMaterialView> Preenche = editor => { };
            public Action<FFiltroRequisicoesDeMateriais> PreencheFiltro = dialogo => { };
            /// <summary>
            /// Numbers of the service orders to check in the order dialog; with the default empty
            /// array none is checked.
            /// </summary>
            public int[] OrdensMarcadas = { };
            /// <summary>
            /// Rows of the balance grid, captured by ApresentaBalancoDeRequisicao for the test to
            /// read.
            /// </summary>
            public List<FBalancoDeRequisicaoDeMaterial.SaldoDoMaterial> Balanco;
            public Action<Form> PreencheMovimentos = dialogo => { };

            /// <summary>
            /// Records the question before answering with Resposta, so tests can check what was
            /// asked and in which order.
            /// </summary>
            public new bool Confirma(string pergunta)
            {
                Perguntas.Add(pergunta);
                return Resposta;
            }

            public bool EditaFiltro(FiltroDeRequisicoesDeMateriaisDTO filtro)
            {
                using (var dialogo = new FFiltroRequisicoesDeMateriais(filtro))
                {
                    PreencheFiltro(dialogo);
                    // Returns whether the filter dialog was confirmed; the dialog is disposed
                    // either way.
                    return ConfirmaDialogo(dialogo);
                }
            }

            public bool EditaRequisicao(RequisicaoDeMaterialDTO requisicao)
            {
                // Opens the Editor subclass, so the material dialogs it opens are filled from
                // PreencheMaterial.
                using (var editor = new Editor(requisicao, this))
                    return Abre(editor, () => Preenche(editor), () => ConfirmaDialogo(editor));
            }

            public bool EditaRetirada(RequisicaoDeMaterialDTO requisicao, RetiradaDeMaterialDTO retirada)
            {
                // The withdrawal dialog is confirmed by clicking its save button rather than
                // through ConfirmaDialogo.
                using (var dialogo = new RetiradaDeMaterialView(requisicao, retirada))
                    return Abre(dialogo, () => PreencheMovimentos(dialogo), () => TelaDeTeste.Clica(dialogo, "btSalvar"));
            }

            public bool EditaDevolucao(RequisicaoDeMaterialDTO requisicao, DevolucaoDeMaterialDTO devolucao)
            {
                using (var dialogo = new DevolucaoDeMaterialView(requisicao, devolucao))
                    return Abre(dialogo, () => PreencheMovimentos(dialogo), () => ConfirmaDialogo(dialogo));
            }

            public List<OrdemDeServicoProxy> SelecionaOrdens(List<OrdemDeServicoProxy> ordens)
            {
                using (var dialogo = new FSelecionaOrdemDeServico(ordens, true))
                {
                    var opcoes = Campo<CheckedListBox>(dialogo, "clbOrdens");
                    // Checks each entry whose text begins with "OS n "; the trailing space keeps
                    // OS 10 from matching OS 101.
                    for (var i = 0; i < opcoes.Items.Count; i++)
                        opcoes.SetItemChecked(i, OrdensMarcadas.Any(o => opcoes.Items[i].ToString().StartsWith($"OS {o} ")));
                    // The dialog's selection is returned only when confirmed, null otherwise.
                    return ConfirmaDialogo(dialogo) ? dialogo.OrdensSelecionadas : null;
                }
            }

            public void ApresentaBalancoDeRequisicao(int idRequisicao)
            {
                // The dialog is never shown: its grid already has rows after construction, and the
                // data source kept here stays readable after the dialog is disposed.
                using (var dialogo = new FBalancoDeRequisicaoDeMaterial(idRequisicao))
                    Balanco = (List<FBalancoDeRequisicaoDeMaterial.SaldoDoMaterial>)Campo<DataGridView>(dialogo, "gridBalanco").DataSource;
            }
        }

        /// <summary>
        /// The real request editor, whose material dialog is the real one shown, filled by the test
        /// and confirmed, instead of a modal one.
        /// </summary>
        private class Editor : RequisicaoDeMaterialView, IRequisicaoDeMaterialView
        {
            private readonly Tela tela;

            /// <summary>
            /// Keeps the Tela to reach its PreencheMaterial queue.
            /// </summary>
            public Editor(RequisicaoDeMaterialDTO requisicao, Tela tela) : base(requisicao) => this.tela = tela;

            /// <summary>
            /// Declared new, with the interface listed again on the class, so calls through
            /// IRequisicaoDeMaterialView reach this method instead of the base view's.
            /// </summary>
            public new bool EditaItem(RequisicaoDeMaterialDTO.Item item, RequisicaoDeMaterialDTO requisicao)
            {
                // Each material dialog dequeues the next filler and is confirmed by clicking btOk.
                using (var dialogo = new ItemDeRequisicaoDeMaterialView(item, requisicao))
                    return Abre(dialogo, () => tela.PreencheMaterial.Dequeue()(dialogo), () => TelaDeTeste.Clica(dialogo, "btOk"));
            }
        }

        /// <summary>
        /// The real list screen, which counts the requests it would open in the editor.
        /// </summary>
        private class ListaQueContaEdicoes : RequisicoesDeMateriaisView, IRequisicoesDeMateriaisView
        {
            /// <summary>
            /// Number of requests the list tried to open; EditaRequisicao opens nothing and answers
            /// false.
            /// </summary>
            public int Edicoes;

            public new bool EditaRequisicao(RequisicaoDeMaterialDTO requisicao)
            {
                Edicoes++;
                return false;
            }
        }

        /// <summary>
        /// Stands in for the request editor and its material dialog.
        /// </summary>
        private class TelaDoEditor : TelaDeTeste, IRequisicaoDeMaterialView
        {
            /// <summary>
            /// By default the material dialog is cancelled; tests replace this to change the item
            /// and confirm.
            /// </summary>
            public Func<RequisicaoDeMaterialDTO.Item, bool> EditaMaterial = item => false;

            /// <summary>
            /// Service-order selection is always cancelled.
            /// </summary>
            public List<OrdemDeServicoProxy> SelecionaOrdensDeServico(List<OrdemDeServicoProxy> ordens) => null;

            public bool EditaItem(RequisicaoDeMaterialDTO.Item item, RequisicaoDeMaterialDTO requisicao) => EditaMaterial(item);
        }

        /// <summary>
        /// Stands in for the material dialog: its lot picker answers the item's first lot.
        /// </summary>
        private class TelaDoMaterial : TelaDeTeste, IItemDeRequisicaoDeMaterialView
        {
            /// <summary>
            /// Asks the server for the item's lots with the session's login and picks the first; an
            /// item without lots makes First throw.
            /// </summary>
            public LoteDeEstoqueDTO SelecionaLoteDeEstoque(ItemDeEstoqueDTO itemDeEstoque) => Estoques.ListaLotesDeEstoque(Login.SessionId, itemDeEstoque.Id).First();
        }

        /// <summary>
        /// Opens the dialog as the program does (modal); once shown, the test fills it and
        /// confirms it.
        /// </summary>
        private static bool Abre(Form dialogo, Action preenche, Action confirma)
        {
            // Filling and confirming run from Shown, once the modal loop is running on a shown
            // form, so bindings write back as they do in the program.
            dialogo.Shown += (s, e) =>
            {
                preenche();
                confirma();
                // If confirming set no result, Cancel ends the modal loop so ShowDialog returns
                // instead of blocking the test.
                if (dialogo.DialogResult == DialogResult.None)
                    dialogo.DialogResult = DialogResult.Cancel;
            };
            // Only an OK result counts as confirmed.
            return dialogo.ShowDialog() == DialogResult.OK;
        }

        /// <summary>
        /// Stock item Ids of the test data.
        /// </summary>
        private const int Parafuso = 3, Diesel = 2, Adubo = 1, Herbicida = 4;
        private readonly Tela tela = new Tela();

        /// <summary>
        /// Each call builds a fresh list view model, which is how tests see what the server stored.
        /// </summary>
        private RequisicoesDeMateriaisViewModel Lista() => new RequisicoesDeMateriaisViewModel(tela);

        private static int[] Ids(RequisicoesDeMateriaisViewModel viewModel) => viewModel.Requisicoes.Select(r => r.Id).ToArray();

        /// <summary>
        /// Position of the request in the shown list, -1 when absent; the list's commands take
        /// positions, not Ids.
        /// </summary>
        private static int Indice(RequisicoesDeMateriaisViewModel viewModel, int id) => viewModel.Requisicoes.ToList().FindIndex(r => r.Id == id);

        /// <summary>
        /// Raises the control's Click through the protected OnClick, since a Label has no
        /// PerformClick.
        /// </summary>
        private static void Clica(Control controle) => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(controle, new object[] { EventArgs.Empty });

        private static void Escolhe(Form dialogo, string lookup, string descricao)
        {
            var campo = TelaDeTeste.Campo<LookupTextBox>(dialogo, lookup);
            // Single throws unless exactly one option has that description.
            campo.Escolhe(campo.DataSource.Todos.Single(o => o.Descricao == descricao));
        }

        /// <summary>
        /// Picks the item in the item box, or types its barcode, then types the quantity.
        /// </summary>
        private static void Material(ItemDeRequisicaoDeMaterialView dialogo, string itemOuCodigo, string quantidade)
        {
            var lookup = TelaDeTeste.Campo<LookupTextBox>(dialogo, "lookupItemDeEstoque");
            // An all-digit argument is taken as a barcode; anything else as an item description.
            if (itemOuCodigo.All(char.IsDigit))
            {
                var tbGtin = TelaDeTeste.Campo<TextBox>(dialogo, "tbGtin");
                tbGtin.Text = itemOuCodigo;
                // WriteValue pushes the text into the bound property at once instead of waiting
                // for validation.
                tbGtin.DataBindings["Text"].WriteValue();
            }
            else
            {
                dialogo.ActiveControl = lookup.TextBox;
                lookup.Escolhe(lookup.DataSource.Todos.Single(o => o.Descricao == itemOuCodigo));
            }
            var tbQuantidade = TelaDeTeste.Campo<NumericTextBox>(dialogo, "tbQuantidade");
            dialogo.ActiveControl = tbQuantidade;
            tbQuantidade.Text = quantidade;
        }

        private void Lanca(string natureza, int idRequisicao, int idItem, int idLocal, decimal quantidade)
        {
            // An exit is booked as a withdrawal of the request and any other nature as a return,
            // so the balance counts it on the matching side.
            var origem = natureza == Estoque.Saida ? RotasDeRequisicoes.OrigemRetirada : RotasDeRequisicoes.OrigemDevolucao;
            // Dated today, linked to the request through IdOrigem, and posted with no value.
            Estoque.Lanca(Dados, new[] { new MovimentoDeEstoque { Data = DateTime.Today, Natureza = natureza, IdItem = idItem, IdLocal = idLocal, Quantidade = quantidade, Origem = origem, IdOrigem = idRequisicao, IdUsuario = 1 } });
        }

        /// <summary>
        /// Returns the message of whatever exception the action throws; the test fails if none is
        /// thrown.
        /// </summary>
        private static string Falha(Action acao) => Assert.ThrowsAny<Exception>(acao).Message;

        [Fact]
        public void ListaComOFiltroGuardadoFiltraPorDataESituacaoEOGuardaAoReabrir()
        {
            var viewModel = Lista();
            // With the stored filter the list starts with these four requests, each with quantity
            // left to withdraw.
            Assert.Equal(new[] { 1, 2, 15, 21 }, Ids(viewModel));
            Assert.Equal(new[] { "Sim", "Sim", "Sim", "Sim" }, viewModel.Requisicoes.Select(r => r.PossuiSaldoARetirar));
            tela.PreencheFiltro = dialogo =>
            {
                TelaDeTeste.Campo<CheckBox>(dialogo, "ckAguardando").Checked = false;
                // Drops awaiting requests, adds closed ones and keeps only those from 1 March 2026
                // on.
                TelaDeTeste.Campo<CheckBox>(dialogo, "ckEncerrado").Checked = true;
                TelaDeTeste.Campo<CheckBox>(dialogo, "ckFiltrarDataInicial").Checked = true;
                TelaDeTeste.Campo<DateTextBox>(dialogo, "tbDataInicial").TextBox.Text = "01/03/2026";
            };

            viewModel.FiltraRequisicoes();

            Assert.Equal(new[] { 2, 3, 15, 16, 21 }, Ids(viewModel));
            // A fresh list shows the same requests, so the confirmed filter was stored and is
            // reused on reopening.
            Assert.Equal(new[] { 2, 3, 15, 16, 21 }, Ids(Lista()));
            Assert.Equal(new DateTime(2026, 3, 1), Lista().Filtro.DataInicial);
        }

        [Fact]
        public void ProcuraEOrdenaAsRequisicoes()
        {
            var viewModel = Lista();

            // Searching narrows the list to the single request whose requisitioner matches; an
            // empty search brings all back before sorting.
            viewModel.ProcuraRequisicoes("Carlos");
            Assert.Equal(new[] { 2 }, Ids(viewModel));
            viewModel.ProcuraRequisicoes(string.Empty);
            viewModel.OrdenaRequisicoes("NomeRequisitante");

            Assert.Equal(new[] { 2, 1, 15, 21 }, Ids(viewModel));
        }

        [Fact]
        public void AtualizarLeDeNovoAsRequisicoesEOsRequisitantes()
        {
            var viewModel = Lista();
            Assert.DoesNotContain("Pedro Alves", Facilities.Caches.CacheLocal.NomesDeRequisitantesDeMateriais);
            var requisicao = Estoques.ConsultaRequisicaoDeMaterial(Login.SessionId, 1);
            // Saving a copy of request 1 with Id 0 creates a new request under another
            // requisitioner.
            requisicao.Id = 0;
            requisicao.NomeRequisitante = "Pedro Alves";
            RestClient.Post<IdentificadorDTO>("EstoquesAPI/RequisicoesDeMateriais/Salva", requisicao);
            // The open list is unchanged until it is refreshed.
            Assert.DoesNotContain(viewModel.Requisicoes, r => r.NomeRequisitante == "Pedro Alves");

            viewModel.AtualizaRequisicoes();

            Assert.Equal("Pedro Alves", viewModel.Requisicoes.Last().NomeRequisitante);
            // Refreshing also reloads the cached requisitioner names.
            Assert.Contains("Pedro Alves", Facilities.Caches.CacheLocal.NomesDeRequisitantesDeMateriais);
        }

        [Fact]
        public void IncluiUmaRequisicaoDiretaComDoisMateriais()
        {
            tela.Preenche = editor =>
            {
                var requisitante = TelaDeTeste.Campo<ComboBox>(editor, "cbNomeRequisitante");
                requisitante.Text = "Maria Lima";
                // WriteValue stores the typed name in the request before the dialog closes.
                requisitante.DataBindings["Text"].WriteValue();
                Escolhe(editor, "lookupLocalDeArmazenagem", "ALMOXARIFADO CENTRAL");
                // Two fillers for the two material dialogs opened below: the first by barcode, the
                // second by name.
                tela.PreencheMaterial.Enqueue(dialogo => Material(dialogo, "7891234567895", "12"));
                tela.PreencheMaterial.Enqueue(dialogo => Material(dialogo, "ÓLEO DIESEL S10", "50"));
                // Each click on the label opens one material dialog, which takes the next filler
                // from the queue.
                Clica(TelaDeTeste.Campo<Label>(editor, "lbIncluirMaterial"));
                Clica(TelaDeTeste.Campo<Label>(editor, "lbIncluirMaterial"));
            };
            var viewModel = Lista();

            viewModel.IncluiRequisicao();

            Assert.Empty(tela.Mensagens);
            var linha = viewModel.Requisicoes.Last();
            Assert.Equal(new object[] { "Maria Lima", "ALMOXARIFADO CENTRAL", "Aguardando aprovação", "Sim" }, new object[] { linha.NomeRequisitante, linha.NomeDoLocalDeArmazenagem, linha.Situacao, linha.PossuiSaldoARetirar });
            var requisicao = Estoques.ConsultaRequisicaoDeMaterial(Login.SessionId, linha.Id);
            // The test never sets the agricultural year, yet the saved request has one.
            Assert.Equal("2026/2027", requisicao.NomeDoAnoAgricola);
            // The barcode resolved to the screw with its stock address, diesel has no address, and
            // both lines got the same debit account.
            Assert.Equal(new[] { (Parafuso, 12m, "UN", "A - 03", "MANUTENÇÃO DE MÁQUINAS"), (Diesel, 50m, "L", null, "MANUTENÇÃO DE MÁQUINAS") },
                requisicao.Itens.Select(i => (i.IdItemDeEstoque, i.Quantidade, i.AbreviaturaDaUnidadeDeMedida, i.EnderecoDeEstoque, i.NomeDaContaDebito)));
        }

        [Fact]
        public void SalvarSemMaterialMostraAMensagemDoViewModel()
        {
            var editor = new TelaDoEditor();
            var requisicao = Estoques.ConsultaRequisicaoDeMaterial(Login.SessionId, 1);
            requisicao.Id = 0;
            requisicao.Itens.Clear();

            new RequisicaoDeMaterialViewModel(editor, requisicao).SalvaRequisicao();

            // The shown text, split into lines, must hold exactly this one error.
            Assert.Equal(new[] { "Nenhum material informado!" }, editor.Mensagens.Single().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
            // The editor stays open and the request keeps Id 0, so nothing was saved.
            Assert.Null(editor.Fechada);
            Assert.Equal(0, requisicao.Id);
        }

        [Fact]
        public void IncluiAPartirDeDuasOrdensDeServico()
        {
            // The orders whose entries the order dialog checks.
            tela.OrdensMarcadas = new[] { 101, 102 };
            tela.Preenche = editor => Escolhe(editor, "lookupLocalDeArmazenagem", "ALMOXARIFADO CENTRAL");
            var viewModel = Lista();

            viewModel.IncluiRequisicaoAPartirDeOrdemDeServico();

            Assert.Empty(tela.Mensagens);
            var linha = viewModel.Requisicoes.Last();
            // The new request joins the numbers, fields and crops of both orders.
            Assert.Equal(new object[] { "João Pereira", "101, 102", "T01, T02, T05", "SOJA, MILHO" }, new object[] { linha.NomeRequisitante, linha.NumerosDasOrdens, linha.NomeDosTalhoes, linha.NomeDasCulturas });
            var requisicao = Estoques.ConsultaRequisicaoDeMaterial(Login.SessionId, linha.Id);
            Assert.Equal("Ordem de Serviço", requisicao.Origem);
            // The request gets one line per item, 42 of adubo and 200 of diesel.
            Assert.Equal(new[] { (Adubo, 42m), (Diesel, 200m) }, requisicao.Itens.Select(i => (i.IdItemDeEstoque, i.Quantidade)));
            // Of the orders without a request, only 103 remains.
            Assert.Equal(new[] { 103 }, RestClient.Get<List<OrdemDeServicoProxy>>("ControleAgricolaAPI/OrdensDeServicos/OrdensSemRequisicao").Select(o => o.Id));
        }

        [Fact]
        public void CancelarASelecaoDeOrdensNoEditorNaoMudaNada()
        {
            var editor = new TelaDoEditor();
            var requisicao = Estoques.ConsultaRequisicaoDeMaterial(Login.SessionId, 3);

            // TelaDoEditor returns null from the order dialog, so request 3 keeps only order 104
            // and no message is shown.
            new RequisicaoDeMaterialViewModel(editor, requisicao).IncluiOrdens();

            Assert.Empty(editor.Mensagens);
            Assert.Equal(new[] { 104 }, requisicao.Ordens.Select(o => o.IdOrdemDeServico));
        }

        [Fact]
        public void TrocarOItemDeUmMaterialTrazOEnderecoDoNovoItem()
        {
            var editor = new TelaDoEditor { EditaMaterial = item => { item.IdItemDeEstoque = Adubo; return true; } };
            var requisicao = Estoques.ConsultaRequisicaoDeMaterial(Login.SessionId, 1);
            Assert.Equal("A - 03", requisicao.Itens.Single().EnderecoDeEstoque);

            new RequisicaoDeMaterialViewModel(editor, requisicao).AlteraMaterial(0);

            // The stock address follows the new item.
            Assert.Equal("B - 01", requisicao.Itens.Single().EnderecoDeEstoque);
        }

        [Fact]
        public void ODuploCliqueAbreARequisicaoSoComOPrivilegio74()
        {
            // Each user logs in and double-clicks the first row; compras must open nothing and
            // admin exactly one request.
            foreach (var (usuario, edicoes) in new[] { ("compras", 0), ("admin", 1) })
            {
                Entra(usuario, usuario);
                using (var view = new ListaQueContaEdicoes())
                {
                    view.Show();
                    var grade = TelaDeTeste.Campo<DataGridView>(view, "grid");

                    // Raises the grid's CellDoubleClick through the protected OnCellDoubleClick,
                    // on column 1 of row 0.
                    typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grade, new object[] { new DataGridViewCellEventArgs(1, 0) });

                    Assert.Equal(edicoes, view.Edicoes);
                }
            }
        }

        [Fact]
        public void AlteraARequisicaoEUmaAprovadaPedeOPrivilegio161()
        {
            tela.Preenche = editor => TelaDeTeste.Campo<TextBox>(editor, "tbObservacoes").Text = "Troca urgente";
            var viewModel = Lista();

            // Request 1 is edited and saved, and its list row takes the new observation.
            viewModel.AlteraRequisicao(Indice(viewModel, 1));

            Assert.Empty(tela.Mensagens);
            Assert.Equal("Troca urgente", viewModel.Requisicoes.Single(r => r.Id == 1).Observacao);
            Assert.Equal("Troca urgente", Estoques.ConsultaRequisicaoDeMaterial(Login.SessionId, 1).Observacao);
            // Under almox, editing the approved request 2 is refused with a message.
            Entra("almox", "almox");
            viewModel.AlteraRequisicao(Indice(viewModel, 2));
            Assert.Equal(new[] { "A requisição já foi aprovada!" }, tela.Mensagens);
        }

        [Fact]
        public void ExcluiARequisicaoMasNaoUmaComRetiradas()
        {
            var viewModel = Lista();

            viewModel.ExcluiRequisicao(Indice(viewModel, 1));
            // Request 15 already has withdrawals, so it stays and a message names it.
            viewModel.ExcluiRequisicao(Indice(viewModel, 15));

            Assert.Equal(new[] { 2, 15, 21 }, Ids(viewModel));
            Assert.Equal(new[] { 2, 15, 21 }, Ids(Lista()));
            Assert.Equal(new[] { "A requisição 15 possui retiradas e não pode ser excluída!" }, tela.Mensagens);
        }

        [Fact]
        public void AprovaUmaVezERegistraNoLog()
        {
            var viewModel = Lista();

            viewModel.AprovaRequisicao(Indice(viewModel, 1));
            // The second approval is refused with a message, leaving one approval in the log.
            viewModel.AprovaRequisicao(Indice(viewModel, 1));
            viewModel.ConsultaLog(Indice(viewModel, 1));

            var linha = viewModel.Requisicoes.Single(r => r.Id == 1);
            Assert.Equal(new[] { "Aprovada", "Administrador" }, new[] { linha.Situacao, linha.NomeDoAprovador });
            Assert.Equal(new[] { "Requisição já aprovada!" }, tela.Mensagens);
            // Historicos records the table and record for which the log was opened.
            Assert.Equal(new[] { "REQUISIÇÕES DE MATERIAIS 1 " }, tela.Historicos);
            Assert.Equal(new[] { "Aprovação" }, RestClient.Post<List<HistoricoDeTransacaoDTO>>("SistemaAPI/HistoricoDeTransacoes", new { Tabela = "REQUISIÇÕES DE MATERIAIS", IdRegistro = 1 }).Select(h => h.Operacao));
            // The server refuses the same approval, and also the approval of the closed request 3.
            Assert.Equal("Requisição já aprovada!", Falha(() => Estoques.AprovaRequisicaoDeMaterial(Login.SessionId, 1)));
            Assert.Equal("Requisição encerrada!", Falha(() => Estoques.AprovaRequisicaoDeMaterial(Login.SessionId, 3)));
        }

        [Fact]
        public void EncerraComSaldoAvisandoEReabreSoAEncerrada()
        {
            var viewModel = Lista();

            // Closing request 1 is refused before any question because it is not approved; request
            // 2 is asked about its remaining balance and closed on the answer.
            viewModel.EncerraRequisicao(Indice(viewModel, 1));
            viewModel.EncerraRequisicao(Indice(viewModel, 2));
            Assert.Equal("Encerrada", viewModel.Requisicoes.Single(r => r.Id == 2).Situacao);
            // Reopening asks only for the closed request 2; request 1 is refused with a message.
            viewModel.ReabreRequisicao(Indice(viewModel, 1));
            viewModel.ReabreRequisicao(Indice(viewModel, 2));

            Assert.Equal("Aprovada", viewModel.Requisicoes.Single(r => r.Id == 2).Situacao);
            Assert.Equal(new[] { "Requisição possui saldo a retirar. Confirma encerramento?", "Confirma reabertura?" }, tela.Perguntas);
            Assert.Equal(new[] { "A requisição ainda não foi aprovada!", "A requisição não está encerrada!" }, tela.Mensagens);
            Assert.Equal("A requisição ainda não foi aprovada!", Falha(() => Estoques.EncerraRequisicaoDeMaterial(Login.SessionId, 1)));
            Assert.Equal("A requisição não está encerrada!", Falha(() => Estoques.ReabreRequisicaoDeMaterial(Login.SessionId, 2)));
            // User compras may not reopen, and the server refuses even the closed request 3.
            Entra("compras", "compras");
            Assert.Equal("Usuário sem permissão para reabrir requisições!", Falha(() => Estoques.ReabreRequisicaoDeMaterial(Login.SessionId, 3)));
        }

        [Fact]
        public void VisualizaARequisicaoEmPdfComOCodigoDoItem()
        {
            var viewModel = Lista();

            viewModel.VisualizaRequisicaoEmPdf(Indice(viewModel, 1));

            // The PDF is written to the test folder under the request's title.
            var leitor = new PdfReader(Path.Combine(Pasta, "Requisição de Materiais 1 .pdf"));
            // Reads page 1's raw content as Windows-1252 and takes the literal string drawn by
            // each Tj operator.
            var textos = Regex.Matches(Encoding.GetEncoding(1252).GetString(leitor.GetPageContent(1)), @"\((.*?)\)\s*Tj").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            Assert.Contains("Requisição de Materiais 1", textos);
            Assert.Contains("Requisitante: João Pereira", textos);
            // The material row follows the Quantidade header: code, name, address, unit and the
            // quantity formatted in the current culture.
            var material = textos.IndexOf("Quantidade") + 1;
            Assert.Equal(new[] { "3", "PARAFUSO SEXTAVADO 1/2", "A - 03", "UN", 20m.ToString("#,##0.00") }, textos.Skip(material).Take(5));
        }

        [Fact]
        public void OBalancoMostraORetiradoEODevolvido()
        {
            // Withdraws 8 of diesel on request 2 at location 2, then returns 3.
            Lanca(Estoque.Saida, 2, Diesel, 2, 8);
            Lanca(Estoque.Entrada, 2, Diesel, 2, 3);
            var viewModel = Lista();

            viewModel.ConsultaBalanco(Indice(viewModel, 2));

            var linha = tela.Balanco.Single();
            // Saldo is requested minus withdrawn plus returned: 300 - 8 + 3 = 295.
            Assert.Equal(new[] { 300m, 8m, 3m, 295m }, new[] { linha.Requisitado, linha.Retirado, linha.Devolvido, linha.Saldo });
        }

        [Fact]
        public void ASituacaoDeUmaAprovadaSegueORetirado()
        {
            var filtro = new FiltroDeRequisicoesDeMateriaisDTO { FiltrarComSaldo = true };
            // Ids the server lists with FiltrarComSaldo set.
            int[] comSaldo() => RestClient.Post<List<RequisicaoDeMaterialProxy>>("EstoquesAPI/RequisicoesDeMateriais/Lista", filtro).Select(r => r.Id).ToArray();
            // Request 2 is not listed before anything is withdrawn.
            Assert.Equal(new[] { 15, 21 }, comSaldo());

            // After 100 of its 300 it is listed; after all 300 it drops out again.
            Lanca(Estoque.Saida, 2, Diesel, 2, 100);
            Assert.Equal(new[] { 2, 15, 21 }, comSaldo());
            Lanca(Estoque.Saida, 2, Diesel, 2, 200);
            Assert.Equal(new[] { 15, 21 }, comSaldo());
            filtro.FiltrarSemSaldo = true;
            // With FiltrarSemSaldo also set, request 2 is listed and shows no quantity left to
            // withdraw.
            Assert.Equal("Não", RestClient.Post<List<RequisicaoDeMaterialProxy>>("EstoquesAPI/RequisicoesDeMateriais/Lista", filtro).Single(r => r.Id == 2).PossuiSaldoARetirar);
        }

        [Fact]
        public void ListarApenasItensDisponiveisMostraOSaldoNoLocal()
        {
            var requisicao = new RequisicaoDeMaterialDTO { IdLocalDeArmazenagem = 2, NomeDoLocalDeArmazenagem = "TANQUE DE DIESEL" };
            var viewModel = new ItemDeRequisicaoDeMaterialViewModel(new TelaDoMaterial(), new RequisicaoDeMaterialDTO.Item(), requisicao);
            // For the tank, all six stock items are offered at first.
            Assert.Equal(6, viewModel.ItensDeEstoque.Count);

            // With the flag only items with stock at the location remain, named with their balance
            // and unit, and the flag is stored as a user preference.
            viewModel.ListarApenasItensDisponiveis = true;

            Assert.Equal(new[] { $"ÓLEO DIESEL S10 - {6800m:#,##0.####} L" }, viewModel.ItensDeEstoque.Select(i => i.Descricao));
            Assert.True(Login.GetPreferenciaAsBool("RequisicaoDeMaterialListarApenasItensDisponiveis"));
        }

        [Fact]
        public void UmItemControladoPorLotePedeOLote()
        {
            var tela = new TelaDoMaterial();
            var item = new RequisicaoDeMaterialDTO.Item { Destino = "Uso geral" };
            var viewModel = new ItemDeRequisicaoDeMaterialViewModel(tela, item, new RequisicaoDeMaterialDTO { IdLocalDeArmazenagem = 1 }) { IdItemDeEstoque = Herbicida, Quantidade = 5 };

            // The first save is refused for the missing lot; after the first lot is picked, the
            // second save closes the dialog.
            viewModel.Salva();
            viewModel.SelecionaLoteDeEstoque();
            viewModel.Salva();

            Assert.Equal(new[] { "Lote não informado!" }, tela.Mensagens.Select(m => m.Trim()));
            Assert.True(tela.Fechada);
            Assert.Equal("GLI-2026-01 - Validade 31/03/28", viewModel.DescricaoDoLote);
        }

        [Fact]
        public void AManutencaoPedeOHorimetroSoDeUmBemQueConsomeCombustivel()
        {
            var tela = new TelaDoMaterial();
            // Same material and maintenance destination, differing only in the asset.
            ItemDeRequisicaoDeMaterialViewModel material(int idBem) => new ItemDeRequisicaoDeMaterialViewModel(tela, new RequisicaoDeMaterialDTO.Item(), new RequisicaoDeMaterialDTO { IdLocalDeArmazenagem = 1 })
                { IdItemDeEstoque = Parafuso, Quantidade = 2, Destino = "Manutenção corretiva de ativo fixo", IdItemDeImobilizado = idBem };
            var pivo = material(5);
            var trator = material(1);

            pivo.Salva();
            trator.Salva();

            Assert.False(pivo.IsLeituraHorimetroVisivel);
            // Only the asset with Id 1 is refused without its hour-meter or odometer reading; the
            // one with Id 5 hides that field and adds no message.
            Assert.Equal(new[] { "Leitura do horímetro/odômetro não informada!" }, tela.Mensagens.Select(m => m.Trim()));
        }

        [Fact]
        public void OServidorConfereARequisicaoDeNovo()
        {
            var requisicao = Estoques.ConsultaRequisicaoDeMaterial(Login.SessionId, 1);
            requisicao.Id = 0;
            // Adds a duplicate of the first material, a lot-controlled item without a lot, a cost
            // center and an order already in request 3.
            requisicao.Itens.Add(requisicao.Itens[0].Clona());
            requisicao.Itens.Add(new RequisicaoDeMaterialDTO.Item { IdItemDeEstoque = Herbicida, NomeDoItemDeEstoque = "HERBICIDA GLIFOSATO 480", Quantidade = 1, IdContaDebito = 14 });
            requisicao.IdCentroDeCusto = 1;
            requisicao.Ordens.Add(new RequisicaoDeMaterialDTO.Ordem { IdOrdemDeServico = 104 });

            // The server reports every error in one message, one per line.
            var erros = Falha(() => RestClient.Post<IdentificadorDTO>("EstoquesAPI/RequisicoesDeMateriais/Salva", requisicao)).Split(new[] { Environment.NewLine }, StringSplitOptions.None);

            // The errors come in this order: order, cost center, duplicate material, missing lot.
            Assert.Equal(new[] { "A ordem de serviço 104 já está na requisição 3!", "Centro de custos informado indevidamente!", "Material PARAFUSO SEXTAVADO 1/2 repetido!", "Lote não informado para HERBICIDA GLIFOSATO 480!" }, erros);
        }

        [Fact]
        public void UmItemDeUmaRequisicaoNaoPodeSerExcluido()
        {
            var item = new ItemDeEstoqueDTO { Nome = "CORREIA DENTADA", IdGrupo = 3, IdUnidade = 1, Ativo = true };
            // A new stock item is saved and then added to request 1.
            item.Id = Estoques.SalvaItemDeEstoque(Login.SessionId, item).Id;
            var requisicao = Estoques.ConsultaRequisicaoDeMaterial(Login.SessionId, 1);
            requisicao.Itens.Add(new RequisicaoDeMaterialDTO.Item { IdItemDeEstoque = item.Id, NomeDoItemDeEstoque = item.Nome, Quantidade = 2, IdContaDebito = 15 });
            RestClient.Post<IdentificadorDTO>("EstoquesAPI/RequisicoesDeMateriais/Salva", requisicao);

            // Deleting the item is refused while a request uses it.
            Assert.Equal("O item CORREIA DENTADA está na requisição de materiais 1 e não pode ser excluído!", Falha(() => RestClient.Post("EstoquesAPI/ItensDeEstoque/Exclui", item.Id)));
        }
    }
}
