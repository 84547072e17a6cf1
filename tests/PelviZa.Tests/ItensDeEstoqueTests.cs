/*
 * Drives the stock-item list view model, the real item screen and its exports against the test
 * server. List tests build ItensDeEstoqueViewModel over Tela, whose EditaItem records the mode it
 * was opened in and, outside consultation, runs the test's Preenche and saves the item. Screen
 * tests open ItensDeEstoqueView with its Load handlers run through reflection, keep it in telas
 * for disposal, and work on its grid: row hints, column choice, Excel and PDF output. Server-rule
 * tests call the service directly and compare the exception message. After Entra with the almox
 * credentials, an item opens only for consultation.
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
using ExcelUtility;
using Facilities.Caches;
using Facilities.classes;
using GRBase.cadastro;
using GRBase.selecao;
using iTextSharp.text.pdf;
using OfficeOpenXml;
using PelviZa.Interfaces;
using PelviZa.ViewModels;
using PelviZa.Views;
using Presentation.Infra.Context;
using WebserviceClients.Rest;
using WebserviceClients.Services;
using Xunit;

namespace PelviZa.Tests
{
    public class ItensDeEstoqueTests : ComServidor
    {
        /// <summary>
        /// Stands in for the WPF item editor, which cannot run here: the test fills the item, and
        /// OK saves it through the editor's own save (Id and TimeStamp written back).
        /// </summary>
        internal class Tela : TelaDeTeste, IItensDeEstoqueView
        {
            /// <summary>
            /// A no-op by default, so tests that never edit an item need not set it.
            /// </summary>
            public Action<ItemDeEstoqueDTO> Preenche = item => { };
            /// <summary>
            /// One entry per EditaItem call, true when the view model opened the item for
            /// consultation.
            /// </summary>
            public readonly List<bool> Modos = new List<bool>();

            public bool EditaItem(ItemDeEstoqueDTO item, bool isModoConsulta)
            {
                Modos.Add(isModoConsulta);
                // Consultation returns false before filling or saving, so nothing reaches the
                // server.
                if (isModoConsulta)
                    return false;
                Preenche(item);
                CadastroDeItemDeEstoque.Salva(item);
                return true;
            }
        }

        private readonly Tela tela = new Tela();
        private readonly List<Form> telas = new List<Form>();

        public override void Dispose()
        {
            // Screens opened by AbreTela are released before the base teardown runs.
            telas.ForEach(t => t.Dispose());
            base.Dispose();
        }

        private ItensDeEstoqueViewModel Lista()
        {
            var viewModel = new ItensDeEstoqueViewModel(tela);
            viewModel.AtualizaView();
            return viewModel;
        }

        private static string[] Nomes(ItensDeEstoqueViewModel viewModel) => viewModel.Itens.Select(i => i.Nome).ToArray();

        private static int Indice(ItensDeEstoqueViewModel viewModel, string nome) => viewModel.Itens.ToList().FindIndex(i => i.Nome == nome);

        /// <summary>
        /// The real screen, loaded as when the menu opens it, and its grid.
        /// </summary>
        private DataGridView AbreTela()
        {
            var view = new ItensDeEstoqueView();
            telas.Add(view);
            // OnLoad is protected on Form; calling it runs the screen's Load handlers and fills
            // the grid without showing the window.
            typeof(Form).GetMethod("OnLoad", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { EventArgs.Empty });
            // The hint and PDF tests reach the screen as telas[0], which holds because each of
            // them opens a single screen.
            return TelaDeTeste.Campo<DataGridView>(view, "gridItens");
        }

        [Fact]
        public void ListaOsItensAtivosOuOsInativos()
        {
            // Saved without setting Ativo, FRETE shows up only once the list is switched to
            // inactive items below.
            Estoques.SalvaItemDeEstoque(Login.SessionId, new ItemDeEstoqueDTO { Nome = "FRETE", IdGrupo = 3, IdUnidade = 1, IdServicoISS = 2 });
            var viewModel = Lista();
            // The default list holds active items only; FILTRO DE AR TRATOR 6110 appears once the
            // filters flip.
            Assert.Equal(new[] { "ADUBO NPK 04-14-08", "ÓLEO DIESEL S10", "PARAFUSO SEXTAVADO 1/2", "HERBICIDA GLIFOSATO 480", "MAO DE OBRA MECANICA", "SOJA EM GRÃOS" }, Nomes(viewModel));
            var oleo = viewModel.Itens.Single(i => i.Id == 2);
            Assert.Equal(new[] { "Combustível", "COMBUSTIVEIS E LUBRIFICANTES", "L", "Ativo" }, new[] { oleo.NomeDoTipo, oleo.NomeDoGrupo, oleo.AbreviaturaDaUnidade, oleo.Situacao });
            Assert.Equal("14.01", viewModel.Itens.Single(i => i.Id == 5).CodigoDoServico);

            // Setting the two filters reloads Itens without a new AtualizaView call, which the
            // next assert relies on.
            viewModel.ListarItensAtivos = false;
            viewModel.ListarItensInativos = true;

            Assert.Equal(new[] { "FILTRO DE AR TRATOR 6110", "FRETE" }, Nomes(viewModel));
            Assert.Null(viewModel.Itens.Single(i => i.Nome == "FRETE").CodigoDoServico);
        }

        [Fact]
        public void BuscaPorParteDoNome()
        {
            var viewModel = Lista();

            // The search matches any part of the name and ignores case, so "diesel" finds ÓLEO
            // DIESEL S10.
            viewModel.TextoBusca = "diesel";

            Assert.Equal(new[] { "ÓLEO DIESEL S10" }, Nomes(viewModel));
        }

        [Fact]
        public void OrdenaPelaColunaClicada()
        {
            var viewModel = Lista();

            viewModel.OrdenaItens("Nome");

            // ÓLEO is expected between MAO and PARAFUSO, so the sort compares Ó as O; an ordinal
            // sort would put it after SOJA, since Ó ranks above every ASCII letter.
            Assert.Equal(new[] { "ADUBO NPK 04-14-08", "HERBICIDA GLIFOSATO 480", "MAO DE OBRA MECANICA", "ÓLEO DIESEL S10", "PARAFUSO SEXTAVADO 1/2", "SOJA EM GRÃOS" }, Nomes(viewModel));
        }

        [Fact]
        public void ADicaDaLinhaMostraAAplicacaoDoItem()
        {
            var grade = AbreTela();
            var linha = grade.Rows.Cast<DataGridViewRow>().Single(l => (string)l.Cells["Nome"].Value == "HERBICIDA GLIFOSATO 480");
            // Column 1, the row's index and a mouse event with no button pressed are the arguments
            // the grid passes while the pointer moves over that cell.
            var evento = new DataGridViewCellMouseEventArgs(1, linha.Index, 0, 0, new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0));

            // The handler is private, so it is invoked by reflection on the opened screen, with
            // the grid as the sender.
            typeof(ItensDeEstoqueView).GetMethod("gridItens_CellMouseMove", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(telas[0], new object[] { grade, evento });

            // The hint on the hovered cell carries the item's Aplicacao text.
            Assert.Equal("Dessecação pré-plantio", linha.Cells[1].ToolTipText);
        }

        [Fact]
        public void OEditorIncluiEAlteraOItemEOLogMostraAsDuasOperacoes()
        {
            tela.Preenche = item =>
            {
                item.Nome = "INSETICIDA LAMBDA";
                // Both the cached group and its Id are filled; the list then names group 1 as
                // INSUMOS AGRICOLAS.
                item.Grupo = Cache.GrupoDeEstoqueCache.Consulta(1);
                item.IdGrupo = 1;
                item.Unidade = Cache.UnidadeDeMedidaCache.Consulta(3);
                item.IdUnidade = 3;
                item.Aplicacao = "Controle de lagartas";
            };
            var viewModel = Lista();
            viewModel.IncluiItem();
            Assert.Equal("INSUMOS AGRICOLAS", viewModel.Itens.Single(i => i.Nome == "INSETICIDA LAMBDA").NomeDoGrupo);
            viewModel = Lista();
            // The second fill changes only Aplicacao; the asserts show that the unit and status
            // survive the edit.
            tela.Preenche = item => item.Aplicacao = "Controle de lagartas na soja";
            viewModel.AlteraItem(Indice(viewModel, "INSETICIDA LAMBDA"));

            var reaberta = Lista();
            var salvo = reaberta.Itens.Single(i => i.Nome == "INSETICIDA LAMBDA");
            Assert.Equal(new[] { "Controle de lagartas na soja", "L", "Ativo" }, new[] { salvo.Aplicacao, salvo.AbreviaturaDaUnidade, salvo.Situacao });
            reaberta.ConsultaLog(Indice(reaberta, "INSETICIDA LAMBDA"));
            Assert.Equal(new[] { $"ITENS DE ESTOQUE {salvo.Id} INSETICIDA LAMBDA" }, tela.Historicos);
            // The history is read straight from the REST endpoint, one entry per save, in the
            // order the saves happened.
            var log = RestClient.Post<List<HistoricoDeTransacaoDTO>>("SistemaAPI/HistoricoDeTransacoes", new { Tabela = "ITENS DE ESTOQUE", IdRegistro = salvo.Id });
            Assert.Equal(new[] { "Inclusão", "Alteração" }, log.Select(h => h.Operacao));
            // Both calls opened the item for editing under the starting session.
            Assert.Equal(new[] { false, false }, tela.Modos);
            Assert.Empty(tela.Mensagens);
        }

        [Theory]
        [InlineData(" ", 1, 1, "Informe o nome do item!")]
        [InlineData("adubo npk 04-14-08 ", 1, 1, "Já existe um item com o nome adubo npk 04-14-08!")]
        [InlineData("BROCA 10MM", 0, 1, "Informe o grupo do item!")]
        [InlineData("BROCA 10MM", 3, 99, "Unidade de medida não encontrada!")]
        public void OServidorRecusaOItemForaDasRegras(string nome, int idGrupo, int idUnidade, string mensagem)
        {
            // Cases: a single blank counts as no name; a lowercase copy with a trailing blank is a
            // duplicate and is echoed trimmed; group 0 counts as no group; unit 99 does not exist.
            var item = new ItemDeEstoqueDTO { Nome = nome, IdGrupo = idGrupo, IdUnidade = idUnidade, Ativo = true };

            var ex = Assert.Throws<Exception>(() => Estoques.SalvaItemDeEstoque(Login.SessionId, item));

            Assert.Equal(mensagem, ex.Message);
        }

        [Fact]
        public void SemOPrivilegio147OItemAbreSoParaConsulta()
        {
            // Under the almox session the item opens for consultation only, so EditaItem records
            // true and saves nothing.
            Entra("almox", "almox");
            var viewModel = Lista();

            viewModel.AlteraItem(Indice(viewModel, "ÓLEO DIESEL S10"));

            Assert.Equal(new[] { true }, tela.Modos);
        }

        [Fact]
        public void ExcluiUmItemSemMovimentos()
        {
            var viewModel = Lista();

            viewModel.ExcluiItem(Indice(viewModel, "MAO DE OBRA MECANICA"));

            // The view model drops the row from its own list, and a fresh load shows that the
            // server deleted the item too.
            Assert.DoesNotContain("MAO DE OBRA MECANICA", Nomes(viewModel));
            Assert.DoesNotContain("MAO DE OBRA MECANICA", Nomes(Lista()));
            Assert.Empty(tela.Mensagens);
        }

        [Fact]
        public void RecusaExcluirUmItemComMovimentos()
        {
            var viewModel = Lista();

            // ÓLEO DIESEL S10 has stock movements, so the delete reports one message and the row
            // stays in the list.
            viewModel.ExcluiItem(Indice(viewModel, "ÓLEO DIESEL S10"));

            Assert.Equal(new[] { "O item ÓLEO DIESEL S10 possui movimentações de estoque e não pode ser excluído!" }, tela.Mensagens);
            Assert.Contains("ÓLEO DIESEL S10", Nomes(viewModel));
        }

        [Fact]
        public void AColunaEscondidaContinuaEscondidaAoReabrirATela()
        {
            var grade = AbreTela();
            // The chooser gets the screen's class name and the grid's columns; its list shows
            // header texts, hence Aplicação with an accent while the column is named Aplicacao.
            using (var dialogo = new FSelecionaColunas(nameof(ItensDeEstoqueView), grade.Columns))
            {
                var colunas = TelaDeTeste.Campo<CheckedListBox>(dialogo, "clbColunas");
                colunas.SetItemChecked(colunas.FindStringExact("Aplicação"), false);
                Assert.True(TelaDeTeste.ConfirmaDialogo(dialogo));
            }
            // Confirming hides the column at once on the open grid.
            Assert.False(grade.Columns["Aplicacao"].Visible);

            // Signing in again before reopening checks that the choice outlives the session, not
            // just the open form.
            Entra("admin", "admin");

            var reaberta = AbreTela();
            Assert.False(reaberta.Columns["Aplicacao"].Visible);
            Assert.True(reaberta.Columns["Nome"].Visible);
        }

        [Fact]
        public void ExportaParaExcelAsLinhasDaGrade()
        {
            var grade = AbreTela();
            grade.Columns["Aplicacao"].Visible = false;

            // The workbook is written into Pasta; exactly one .xlsx is expected there.
            XlsViewer.View(grade, Context.NomeDoAplicativo, "009 - Itens de estoque");

            using (var pacote = new ExcelPackage(new FileInfo(Directory.GetFiles(Pasta, "*.xlsx").Single())))
            {
                var planilha = pacote.Workbook.Worksheets[1];
                // Headers sit on row 4 and data starts on row 5; Dimension.End.Column bounds the
                // header scan.
                var cabecalhos = Enumerable.Range(1, planilha.Dimension.End.Column).Select(c => planilha.Cells[4, c].Text).ToList();
                Assert.Equal(new[] { "Id", "Nome", "Tipo", "Grupo", "Unidade" }, cabecalhos.Take(5));
                // Hidden grid columns are left out of the export.
                Assert.DoesNotContain("Aplicação", cabecalhos);
                var linhas = Enumerable.Range(5, grade.RowCount).Select(l => planilha.Cells[l, 2].Text);
                Assert.Equal(grade.Rows.Cast<DataGridViewRow>().Select(l => (string)l.Cells["Nome"].Value), linhas);
                var oleo = Enumerable.Range(5, grade.RowCount).Single(l => planilha.Cells[l, 2].Text == "ÓLEO DIESEL S10");
                // IndexOf is 0-based and Excel columns are 1-based, hence the +1; the cell holds
                // the number 2000 rather than text.
                Assert.Equal(2000m, planilha.Cells[oleo, cabecalhos.IndexOf("Estoque Mínimo") + 1].GetValue<decimal>());
            }
        }

        [Fact]
        public void ExportaParaPdfAsLinhasDaGrade()
        {
            var grade = AbreTela();
            foreach (DataGridViewColumn coluna in grade.Columns)
                coluna.Visible = coluna.Name == "Nome" || coluna.Name == "NomeDoGrupo";

            ((ItensDeEstoqueView)telas[0]).exportToPdf(grade, "009 - Itens de estoque", null, Context.NomeDoAplicativo, false);

            var leitor = new PdfReader(Directory.GetFiles(Pasta, "*.pdf").Single());
            // The raw content of page 1 is decoded as Windows-1252, and each string drawn by a Tj
            // operator is collected in drawing order.
            var textos = Regex.Matches(Encoding.GetEncoding(1252).GetString(leitor.GetPageContent(1)), @"\((.*?)\)\s*Tj").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            // The expected order is the page header, the page number, the title and the two column
            // headers, followed by name and group row by row.
            var esperados = new List<string> { "PelviZa - página ", "1", "009 - Itens de estoque", "Nome", "Grupo" };
            esperados.AddRange(grade.Rows.Cast<DataGridViewRow>().SelectMany(l => new[] { (string)l.Cells["Nome"].Value, (string)l.Cells["NomeDoGrupo"].Value }));
            Assert.Equal(esperados, textos);
        }
    }
}
