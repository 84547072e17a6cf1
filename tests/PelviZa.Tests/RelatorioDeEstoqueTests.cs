/*
 * Tests the stock report: per-item balances on a reference date at the chosen places and groups,
 * valued at average cost and closed by a total row. It also covers the filter dialog, search and
 * sort, Excel and PDF export, and the drill-down to balances per place, lot and address. The
 * constructor posts depot movements and saves the filter preferences that each new ViewModel
 * reads. Tela opens the real filter dialog and records the drill-down request; TelaDeSaldos fills
 * the address dialog. The last test posts a filter straight to the server as a user who sees fewer
 * places.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DataTransfer.DTO;
using Domain.entity;
using Facilities.classes;
using iTextSharp.text.pdf;
using OfficeOpenXml;
using PelviZa.Interfaces;
using PelviZa.ViewModels;
using PelviZa.Views;
using Servidor;
using WebserviceClients.Rest;
using WebserviceClients.Services;
using Xunit;

namespace PelviZa.Tests
{
    public class RelatorioDeEstoqueTests : ComServidor
    {
        /// <summary>
        /// Opens the real filter dialog, lets the test fill it and confirms it; keeps what the
        /// drill-down was asked to open.
        /// </summary>
        private class Tela : TelaDeTeste, IRelatorioDeEstoqueView
        {
            public Action<Form> Preenche = dialogo => { };
            /// <summary>
            /// Stays null until the ViewModel asks for the drill-down, so a test can tell whether a
            /// row opened it.
            /// </summary>
            public (List<int> locais, int item, string nome, string unidade, DateTime data)? Consulta;

            public bool EditaFiltro(FiltroDoRelatorioDeEstoqueDTO filtro)
            {
                using (var dialogo = new FiltroDoRelatorioDeEstoqueView(filtro))
                {
                    Preenche(dialogo);
                    // Preenche works on the real controls before confirmation, and the using block
                    // disposes the dialog afterwards.
                    return ConfirmaDialogo(dialogo);
                }
            }

            public void ConsultaEstoquePorLocal(List<int> locais, int item, string nome, string unidade, DateTime data) => Consulta = (locais, item, nome, unidade, data);
        }

        /// <summary>
        /// Opens the real address dialog, types the section and shelf and confirms it.
        /// </summary>
        private class TelaDeSaldos : TelaDeTeste, ISaldosEmEstoquePorLocalView
        {
            public string Secao, Prateleira;

            public bool EditaEnderecoDeEstoque(EnderecoDeEstoque endereco)
            {
                using (var dialogo = new EnderecoDeEstoqueView(endereco))
                {
                    // The texts go in as typed, spaces included; they are trimmed by the time the
                    // address is shown, so " A " becomes "A - 03".
                    Campo<TextBox>(dialogo, "tbSecao").Text = Secao;
                    Campo<TextBox>(dialogo, "tbPrateleira").Text = Prateleira;
                    return ConfirmaDialogo(dialogo);
                }
            }
        }

        /// <summary>
        /// Id of DEPÓSITO RIO VERDE, where the data holds no stock before the constructor's
        /// movements.
        /// </summary>
        private const int Deposito = 4;
        private readonly Tela tela = new Tela();

        /// <summary>
        /// At the depot, which the data file leaves empty: diesel, screws, two lots of herbicide,
        /// and the adubo's entries and exit, then an exit dated before them: +100 sc for 15000 on
        /// 10/01, −20 on 15/01, +100 for 17000 on 01/02, −50 on 01/03. The filter starts at the grain
        /// store and the depot, every group, without the items that have no balance.
        /// </summary>
        public RelatorioDeEstoqueTests()
        {
            Estoque.Lanca(Dados, new[]
            {
                Movimento("2026-01-10", Estoque.Entrada, 2, Deposito, 1000, 6000),
                Movimento("2026-01-10", Estoque.Entrada, 3, Deposito, 200, 300),
                Movimento("2026-01-20", Estoque.Entrada, 4, Deposito, 100, 4500, 1),
                Movimento("2026-01-20", Estoque.Entrada, 4, Deposito, 50, 2400, 2),
                Movimento("2026-01-10", Estoque.Entrada, 1, Deposito, 100, 15000),
                Movimento("2026-02-01", Estoque.Entrada, 1, Deposito, 100, 17000),
                Movimento("2026-03-01", Estoque.Saida, 1, Deposito, 50)
            });
            // The 15/01 exit is posted in a second call, after movements dated later, so the
            // balances and costs from that date on must take it into account.
            Estoque.Lanca(Dados, new[] { Movimento("2026-01-15", Estoque.Saida, 1, Deposito, 20) });
            // A newly built ViewModel reads these preferences as its filter: places 3 and
            // Deposito, groups 1 to 4, and items without balance hidden.
            Login.SetPreferencia("IDS_LOCAIS_DE_ARMAZENAGEM", "3,4");
            Login.SetPreferencia("IDS_GRUPOS_DE_ESTOQUE", "1,2,3,4");
            Login.SetPreferencia("LISTAR_ITENS_SEM_SALDO", false);
        }

        private static MovimentoDeEstoque Movimento(string data, string natureza, int idItem, int idLocal, decimal quantidade, decimal valor = 0, int? idLote = null)
        {
            // Exits leave valor at 0. Every movement is tagged TESTE with user 1.
            return new MovimentoDeEstoque { Data = DateTime.Parse(data), Natureza = natureza, IdItem = idItem, IdLocal = idLocal, IdLote = idLote, Quantidade = quantidade, Valor = valor, Origem = "TESTE", IdUsuario = 1 };
        }

        /// <summary>
        /// The total row has an empty name, and its quantity and cost are null unless a search
        /// narrows the list.
        /// </summary>
        private static object[] Linha(RelatorioDeEstoqueViewModel.DetalheVM d) => new object[] { d.NomeDoItemDeEstoque, d.Quantidade, d.CustoMedio, d.Valor };

        private static object[] Linha(SaldoEmEstoquePorLocalDTO s) => new object[] { s.NomeDoLocal, s.NumeroDoLote, s.EnderecoDeEstoque, s.Quantidade, s.CustoMedio, s.Valor };

        /// <summary>
        /// Gives −1 when no row has that name.
        /// </summary>
        private static int Indice(RelatorioDeEstoqueViewModel viewModel, string nome) => viewModel.Detalhes.ToList().FindIndex(d => d.NomeDoItemDeEstoque == nome);

        [Fact]
        public void AbreComOsSaldosDeHojePorGrupoEOTotal()
        {
            // The ViewModel loads the report as it is built. After the 01/03 exit, the depot holds
            // 130 SC worth 20944.44. Adding the grain store's 4800 gives 25744.44 for 160 SC, or
            // 160.9028 each at four places. The total 46144.44 is the sum of the four item values.
            var viewModel = new RelatorioDeEstoqueViewModel(tela);

            // The adubo at the depot: 180 sc for 29000 before the exit of 01/03, valued at 161.1111
            // each; 30 sc for 4800 at the grain store (data file).
            Assert.Equal(new[]
            {
                new object[] { "ÓLEO DIESEL S10", 1000m, 6m, 6000m },
                new object[] { "ADUBO NPK 04-14-08", 160m, 160.9028m, 25744.44m },
                new object[] { "HERBICIDA GLIFOSATO 480", 300m, 47m, 14100m },
                new object[] { "PARAFUSO SEXTAVADO 1/2", 200m, 1.5m, 300m },
                new object[] { string.Empty, null, null, 46144.44m }
            }, viewModel.Detalhes.Select(Linha));
            Assert.Equal(new[] { "COMBUSTIVEIS E LUBRIFICANTES", "INSUMOS AGRICOLAS", "INSUMOS AGRICOLAS", "PECAS E ACESSORIOS" }, viewModel.Detalhes.Take(4).Select(d => d.NomeDoGrupoDeEstoque));
            Assert.Equal(0m, viewModel.Detalhes[0].QuantidadeAReceber);
            Assert.Equal(new[] { "ARMAZÉM DE GRÃOS, DEPÓSITO RIO VERDE", "TODOS" }, new[] { viewModel.LocaisSelecionados, viewModel.GruposSelecionados });
            Assert.Empty(tela.Mensagens);
        }

        [Fact]
        public void OFiltroDeUmLocalNumaDataPassadaMudaAsLinhasEFicaGuardado()
        {
            var viewModel = new RelatorioDeEstoqueViewModel(tela);
            tela.Preenche = dialogo =>
            {
                TelaDeTeste.Campo<DateTimePicker>(dialogo, "dtpDataReferencia").Value = new DateTime(2026, 1, 31);
                var locais = TelaDeTeste.Campo<CheckedListBox>(dialogo, "clbLocais");
                for (var i = 0; i < locais.Items.Count; i++)
                    locais.SetItemChecked(i, ((LocalDeArmazenagemDTO)locais.Items[i]).Id == Deposito);
                TelaDeTeste.Campo<CheckBox>(dialogo, "ckListarItensSemSaldo").Checked = true;
            };

            viewModel.FiltraItens();

            // At 31/01 only the back-dated exit counts; the items without balance show too.
            Assert.Equal(new[]
            {
                new object[] { "ÓLEO DIESEL S10", 1000m, 6m, 6000m },
                new object[] { "ADUBO NPK 04-14-08", 80m, 150m, 12000m },
                new object[] { "HERBICIDA GLIFOSATO 480", 150m, 46m, 6900m },
                new object[] { "SOJA EM GRÃOS", 0m, null, 0m },
                new object[] { "MAO DE OBRA MECANICA", 0m, null, 0m },
                new object[] { "PARAFUSO SEXTAVADO 1/2", 200m, 1.5m, 300m },
                new object[] { string.Empty, null, null, 25200m }
            }, viewModel.Detalhes.Select(Linha));
            Assert.Equal(new[] { "31/01/2026", "DEPÓSITO RIO VERDE", "TODOS" }, new[] { viewModel.DataReferencia, viewModel.LocaisSelecionados, viewModel.GruposSelecionados });
            Assert.Equal(Color.Red, viewModel.Detalhes[0].Cor);
            Assert.Equal(Color.Black, viewModel.Detalhes[2].Cor);

            // The rebuilt ViewModel reads the saved filter. The places and the option for items
            // without balance are kept, but the date goes back to today. The fertiliser therefore
            // shows its current 130 SC at the depot, 20944.44 at 161.1111.
            var reaberto = new RelatorioDeEstoqueViewModel(tela);

            Assert.Equal(new[] { "DEPÓSITO RIO VERDE", DateTime.Today.ToString("dd/MM/yyyy") }, new[] { reaberto.LocaisSelecionados, reaberto.DataReferencia });
            Assert.Equal(new object[] { "ADUBO NPK 04-14-08", 130m, 161.1111m, 20944.44m }, Linha(reaberto.Detalhes[Indice(reaberto, "ADUBO NPK 04-14-08")]));
            Assert.Contains("MAO DE OBRA MECANICA", reaberto.Detalhes.Select(d => d.NomeDoItemDeEstoque));
            Assert.Empty(tela.Mensagens);
        }

        [Fact]
        public void BuscaEOrdenaComOTotalSempreNoFim()
        {
            var viewModel = new RelatorioDeEstoqueViewModel(tela);

            // The search ignores case. The total row is then recomputed over what remains, so it
            // repeats the diesel row's quantity, cost and value.
            viewModel.TextoBusca = "diesel";

            Assert.Equal(new[] { new object[] { "ÓLEO DIESEL S10", 1000m, 6m, 6000m }, new object[] { string.Empty, 1000m, 6m, 6000m } }, viewModel.Detalhes.Select(Linha));

            viewModel.TextoBusca = string.Empty;
            // Sorting is ascending by quantity: 160, 200, 300, 1000. The total row is kept last,
            // and its value still covers all items.
            viewModel.Ordena("Quantidade");

            Assert.Equal(new[] { "ADUBO NPK 04-14-08", "PARAFUSO SEXTAVADO 1/2", "HERBICIDA GLIFOSATO 480", "ÓLEO DIESEL S10", string.Empty }, viewModel.Detalhes.Select(d => d.NomeDoItemDeEstoque));
            Assert.Equal(46144.44m, viewModel.Detalhes.Last().Valor);
        }

        [Fact]
        public void ExportaParaExcelEPdfComADescricaoDoFiltro()
        {
            using (var view = new RelatorioDeEstoqueView())
            {
                // OnLoad is protected, so it is invoked by reflection to load the report and the
                // filter label without showing the form.
                typeof(Form).GetMethod("OnLoad", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { EventArgs.Empty });
                var filtros = new[] { $"Data de referência: {DateTime.Today:dd/MM/yyyy}", "Locais: ARMAZÉM DE GRÃOS, DEPÓSITO RIO VERDE", "Grupos: TODOS" };
                Assert.Equal(string.Join("     ", filtros), TelaDeTeste.Campo<Label>(view, "lbFiltro").Text);

                TelaDeTeste.Clica(view, "btExcel");
                TelaDeTeste.Clica(view, "btPdf");

                // Pasta is where the exports are written. Single requires exactly one file of each
                // kind there.
                using (var pacote = new ExcelPackage(new FileInfo(Directory.GetFiles(Pasta, "*.xlsx").Single())))
                {
                    // Row 4 holds the headers and rows 5 to 9 hold the four items and the total,
                    // with values in column 9. Rows 11 to 13 repeat the filter lines.
                    var planilha = pacote.Workbook.Worksheets[1];
                    Assert.Equal(new[] { "Grupo", "Item", "Aplicação", "Unidade", "Quantidade", "A receber", "Estoque mínimo", "Custo médio", "Valor" }, Enumerable.Range(1, 9).Select(c => planilha.Cells[4, c].Text));
                    Assert.Equal(new[] { "ÓLEO DIESEL S10", "ADUBO NPK 04-14-08", "HERBICIDA GLIFOSATO 480", "PARAFUSO SEXTAVADO 1/2", string.Empty }, Enumerable.Range(5, 5).Select(l => planilha.Cells[l, 2].Text));
                    Assert.Equal(new[] { 25744.44m, 46144.44m }, new[] { planilha.Cells[6, 9].GetValue<decimal>(), planilha.Cells[9, 9].GetValue<decimal>() });
                    Assert.Equal(filtros, Enumerable.Range(11, 3).Select(l => planilha.Cells[l, 1].Text));
                }
                var leitor = new PdfReader(Directory.GetFiles(Pasta, "*.pdf").Single());
                // The content stream of page 1 is decoded as Windows-1252, and the strings drawn
                // with the Tj operator are taken in order. Each filter label comes out joined to
                // its value without a space.
                var textos = Regex.Matches(Encoding.GetEncoding(1252).GetString(leitor.GetPageContent(1)), @"\((.*?)\)\s*Tj").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
                Assert.Equal(new[] { "Relatório de estoque", $"Data de referência:{DateTime.Today:dd/MM/yyyy}", "Locais:ARMAZÉM DE GRÃOS, DEPÓSITO RIO VERDE", "Grupos:TODOS", "Grupo", "Item" }, textos.SkipWhile(t => t != "Relatório de estoque").Take(6));
                Assert.Contains("HERBICIDA GLIFOSATO 480", textos);
            }
        }

        [Fact]
        public void OEstoquePorLocalMostraOsLotesDeCadaLocalEOTotal()
        {
            var viewModel = new RelatorioDeEstoqueViewModel(tela);

            // The last row is the total, which opens nothing.
            viewModel.ConsultaEstoquePorLocal(viewModel.Detalhes.Count - 1);
            Assert.Null(tela.Consulta);
            viewModel.ConsultaEstoquePorLocal(Indice(viewModel, "HERBICIDA GLIFOSATO 480"));

            var (locais, item, nome, unidade, data) = tela.Consulta.Value;
            // The drill-down receives the report's places, the item id, name and unit, and the
            // reference date.
            Assert.Equal(new[] { 3, Deposito }, locais);
            Assert.Equal((4, "HERBICIDA GLIFOSATO 480", "L", DateTime.Today), (item, nome, unidade, data));
            var saldos = new SaldosEmEstoquePorLocalViewModel(new TelaDeSaldos(), locais, item, nome, unidade, data);
            Assert.Equal("HERBICIDA GLIFOSATO 480 (L)", saldos.NomeDoItemDeEstoque);
            // The herbicide splits by place and lot, and the total of 14100 for 300 gives the
            // average of 47.
            Assert.Equal(new[]
            {
                new object[] { "ARMAZÉM DE GRÃOS", "GLI-2026-02", string.Empty, 150m, 48m, 7200m },
                new object[] { "DEPÓSITO RIO VERDE", "GLI-2026-01", string.Empty, 100m, 45m, 4500m },
                new object[] { "DEPÓSITO RIO VERDE", "GLI-2026-02", string.Empty, 50m, 48m, 2400m },
                new object[] { "TOTAL", null, string.Empty, 300m, 47m, 14100m }
            }, saldos.Saldos.Select(Linha));
        }

        [Fact]
        public void EnderecaORemoveEAvisaQuandoNaoHaEndereco()
        {
            // Row 0 is the fertiliser at the grain store, which has no address at first.
            var tela = new TelaDeSaldos { Secao = " A ", Prateleira = "03" };
            var saldos = new SaldosEmEstoquePorLocalViewModel(tela, new[] { 3, Deposito }, 1, "ADUBO NPK 04-14-08", "SC60", DateTime.Today);

            // Removing the address from an unaddressed row only shows the message.
            saldos.RemoveEndereco(0);
            Assert.Equal(new[] { "Item não está endereçado!" }, tela.Mensagens);

            saldos.AlteraEndereco(0);
            // Only the edited row gets the address, built from the trimmed section and the shelf.
            Assert.Equal(new[] { "A - 03", string.Empty, string.Empty }, saldos.Saldos.Select(s => s.EnderecoDeEstoque));
            // A new ViewModel reads the address back from the server, so the change was stored.
            var reaberto = new SaldosEmEstoquePorLocalViewModel(tela, new[] { 3, Deposito }, 1, "ADUBO NPK 04-14-08", "SC60", DateTime.Today);
            Assert.Equal(new object[] { "ARMAZÉM DE GRÃOS", null, "A - 03", 30m, 160m, 4800m }, Linha(reaberto.Saldos[0]));

            saldos.RemoveEndereco(0);
            Assert.Equal(string.Empty, saldos.Saldos[0].EnderecoDeEstoque);
            // After removal, the server holds no address for item 1 at place 3, and this second
            // removal adds no message.
            Assert.Null(Estoques2.ConsultaEnderecoDeEstoque(Login.SessionId, 1, 3));
            Assert.Single(tela.Mensagens);
        }

        [Fact]
        public void SoContaOsLocaisPermitidosAoUsuario()
        {
            // For almox only the depot counts, even though the filter also asks for the grain
            // store.
            Entra("almox", "almox");
            var filtro = new FiltroDoRelatorioDeEstoqueDTO { DataReferencia = DateTime.Today, IdsLocaisDeArmazenagem = new List<int> { 3, Deposito }, IdsGruposDeEstoque = new List<int> { 1 } };

            var relatorio = RestClient.Post<RelatorioDeEstoqueDTO>("EstoquesAPI/ConsultaRelatorioDeEstoque", filtro);

            // Group 1 yields the fertiliser's 130 and the herbicide's 150, both depot balances.
            // The per-place list likewise holds only the depot and the total.
            Assert.Equal(new decimal?[] { 130m, 150m }, relatorio.Detalhes.Select(d => d.Quantidade));
            Assert.Equal(new[] { "DEPÓSITO RIO VERDE", "TOTAL" }, Estoques.ListaSaldosEmEstoquePorLocal(Login.SessionId, new[] { 3, Deposito }, 1, DateTime.Today).Select(s => s.NomeDoLocal));
        }
    }
}
