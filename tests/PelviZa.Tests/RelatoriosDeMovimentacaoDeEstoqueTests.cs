/*
 * Runs the stock movement reports end to end against the test server. Each test posts its own
 * movements into the shared data through Lanca, builds a report view model with a period and, for
 * the PEPS report, a location, applies the filter and checks the rows, whose last row holds the
 * totals. The average-cost report and the first-in-first-out report read the same ledger, so the
 * same postings can be checked under both valuations. Id assertions are relative to ultimo, read
 * before any posting, so they hold however many movements the data file already has.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataTransfer.DTO;
using PelviZa.ViewModels;
using PelviZa.Views;
using Servidor;
using WebserviceClients.Rest;
using Xunit;

namespace PelviZa.Tests
{
    public class RelatoriosDeMovimentacaoDeEstoqueTests : ComServidor
    {
        /// <summary>
        /// Ids of stock items and storage locations in the test data, used both to post movements
        /// and to pick the PEPS report's location.
        /// </summary>
        private const int Adubo = 1, Diesel = 2, Parafuso = 3;
        private const int Almoxarifado = 1, Tanque = 2, Armazem = 3;
        /// <summary>
        /// Collects the messages the view models show and answers the auto-filter choices through
        /// Marca; tests assert on its Mensagens.
        /// </summary>
        private readonly TelaDeTeste tela = new TelaDeTeste();
        /// <summary>
        /// The data file's last movement: the test's own movements take the Ids after it.
        /// </summary>
        private readonly int ultimo;

        /// <summary>
        /// Read in the constructor, before any Lanca, so ultimo + 1 is the first movement a test
        /// posts; xUnit builds a new instance for each test.
        /// </summary>
        public RelatoriosDeMovimentacaoDeEstoqueTests() => ultimo = Dados.MovimentosDeEstoque.Max(m => m.Id);

        /// <summary>
        /// Posts a movement through the ledger, which values an exit at the average cost.
        /// </summary>
        private void Lanca(string data, string natureza, int idItem, int idLocal, decimal quantidade, decimal valor = 0)
        {
            // The ISO dates are parsed with the invariant culture so they read the same under any
            // locale; an exit is posted with Valor 0 and the ledger fills in its value.
            Estoque.Lanca(Dados, new[] { new MovimentoDeEstoque { Data = DateTime.Parse(data, CultureInfo.InvariantCulture), Natureza = natureza, IdItem = idItem, IdLocal = idLocal, Quantidade = quantidade, Valor = valor, Origem = "RETIRADA", IdUsuario = 2 } });
        }

        private RelatorioDeMovimentacaoDeEstoqueViewModel Movimentacao(string dataInicial, string dataFinal)
        {
            // AplicaFiltro is called here, so the returned model already holds the rows of the
            // period typed as dd/MM/yyyy text.
            var viewModel = new RelatorioDeMovimentacaoDeEstoqueViewModel(tela) { DataInicial = dataInicial, DataFinal = dataFinal };
            viewModel.AplicaFiltro();
            return viewModel;
        }

        /// <summary>
        /// An entry and an exit of one item, an exit of another at another location, in April.
        /// </summary>
        private RelatorioDeMovimentacaoDeEstoqueViewModel MovimentacaoDeAbril()
        {
            // The entry of 10 for 1700 costs 170 each; the ledger then values the exit of 20 at
            // 157.5 each (3150) and the diesel exit at 5.975 (597.5), as the first test asserts.
            Lanca("2026-04-02", Estoque.Entrada, Adubo, Almoxarifado, 10, 1700);
            Lanca("2026-04-03", Estoque.Saida, Adubo, Almoxarifado, 20);
            Lanca("2026-04-05", Estoque.Saida, Diesel, Tanque, 100);
            return Movimentacao("01/04/2026", "30/04/2026");
        }

        private RelatorioDeMovimentacaoDeEstoquePepsViewModel Peps(int idLocal)
        {
            // IdLocalDeArmazenagem restricts the PEPS report to one location; the period is fixed
            // to April 2026.
            var viewModel = new RelatorioDeMovimentacaoDeEstoquePepsViewModel(tela) { DataInicial = "01/04/2026", DataFinal = "30/04/2026", IdLocalDeArmazenagem = idLocal };
            viewModel.AplicaFiltro();
            return viewModel;
        }

        [Fact]
        public void ListaOsMovimentosDoPeriodoComOsTotaisEOrdena()
        {
            var viewModel = MovimentacaoDeAbril();

            // The first three rows are the April movements in posting order, so their Ids follow
            // ultimo one by one.
            var linhas = viewModel.Itens.Take(3).ToList();
            Assert.Equal(new int?[] { ultimo + 1, ultimo + 2, ultimo + 3 }, linhas.Select(l => l.Id));
            Assert.Equal(new[] { "ENTRADA ADUBO NPK 04-14-08 ALMOXARIFADO CENTRAL Retirada de material", "SAIDA ADUBO NPK 04-14-08 ALMOXARIFADO CENTRAL Retirada de material", "SAIDA ÓLEO DIESEL S10 TANQUE DE DIESEL Retirada de material" },
                linhas.Select(l => $"{l.Natureza} {l.NomeDoItem} {l.NomeDoLocalDeArmazenagem} {l.OrigemFormatada}"));
            // Each exit's Valor is quantity times CustoMedio: 20 × 157.5 = 3150 and 100 × 5.975 =
            // 597.5.
            Assert.Equal(new decimal[] { 1700, 3150, 597.5m }, linhas.Select(l => l.Valor));
            Assert.Equal(new decimal?[] { 170, 157.5m, 5.975m }, linhas.Select(l => l.CustoMedio));
            var totais = viewModel.Itens.Last();
            Assert.Equal(4, viewModel.Itens.Count);
            // The totals row sums Valor, 1700 + 3150 + 597.5 = 5447.5; with adubo and diesel mixed
            // here Quantidade is null, while with adubo alone the next test gets 30.
            Assert.Null(totais.Quantidade);
            Assert.Equal(5447.5m, totais.Valor);

            viewModel.Ordena("Valor");

            // Sorting by Valor puts the largest first and leaves the totals row at the end.
            Assert.Equal(new decimal[] { 3150, 1700, 597.5m, 5447.5m }, viewModel.Itens.Select(l => l.Valor));
            Assert.Empty(tela.Mensagens);
        }

        [Fact]
        public void OAutoFiltroMantemOsValoresMarcadosERefazOsTotais()
        {
            var viewModel = MovimentacaoDeAbril();
            // Marca receives the column's distinct item names as checked options; unchecking
            // diesel keeps only the adubo rows.
            tela.Marca = opcoes =>
            {
                Assert.Equal(new[] { "ADUBO NPK 04-14-08", "ÓLEO DIESEL S10" }, opcoes.Select(o => o.Caption));
                opcoes.Single(o => o.Caption == "ÓLEO DIESEL S10").Selected = false;
            };

            viewModel.Filtra("NomeDoItem");

            Assert.True(viewModel.FiltroAtivado("NomeDoItem"));
            Assert.False(viewModel.FiltroAtivado("Natureza"));
            Assert.Equal(new int?[] { ultimo + 1, ultimo + 2, null }, viewModel.Itens.Select(l => l.Id));
            var totais = viewModel.Itens.Last();
            // The totals are recomputed over the kept rows: 10 + 20 = 30, 1700 + 3150 = 4850, and
            // 4850 / 30 = 161.6667 to four places.
            Assert.Equal(new decimal?[] { 30, 4850, 161.6667m }, new[] { totais.Quantidade, totais.Valor, totais.CustoMedio });

            // Reloading keeps the column filter, so the diesel row stays out.
            viewModel.Atualiza();

            Assert.Equal(new int?[] { ultimo + 1, ultimo + 2, null }, viewModel.Itens.Select(l => l.Id));
        }

        [Fact]
        public void RecusaOPeriodoComInicioDepoisDoFim()
        {
            var viewModel = Movimentacao("01/04/2026", "31/03/2026");

            // The view model refuses the period with a message, and the server endpoint applies
            // the same rule when called directly.
            Assert.Equal(new[] { "Data inicial superior à data final!" }, tela.Mensagens.Select(m => m.Trim()));
            var filtro = new FiltroDoRelatorioDeMovimentacaoDeEstoqueDTO { DataInicial = new DateTime(2026, 4, 1), DataFinal = new DateTime(2026, 3, 31) };
            var ex = Assert.Throws<Exception>(() => RestClient.Post<RelatorioDeMovimentacaoDeEstoqueDTO>("EstoquesAPI/RelatorioDeMovimentacaoDeEstoque", filtro));
            Assert.Equal("Data inicial superior à data final!", ex.Message);
        }

        [Fact]
        public void ASaidaPepsTomaOCustoDaPrimeiraEntradaEODaSegundaNoResto()
        {
            // The March entry falls before the period but still forms the first layer of the
            // first-in-first-out stack: 10 at 100, then 10 at 130.
            Lanca("2026-03-20", Estoque.Entrada, Adubo, Armazem, 10, 1000);
            Lanca("2026-04-01", Estoque.Entrada, Adubo, Armazem, 10, 1300);
            Lanca("2026-04-02", Estoque.Saida, Adubo, Armazem, 15);
            Lanca("2026-04-03", Estoque.Entrada, Parafuso, Armazem, 4, 10);
            // Without a location the report holds a single row.
            var semLocal = new RelatorioDeMovimentacaoDeEstoquePepsViewModel(tela);
            Assert.Single(semLocal.Itens);

            var viewModel = Peps(Armazem);

            var saida = viewModel.Itens[1];
            Assert.Equal(new int?[] { ultimo + 2, ultimo + 3, ultimo + 4, null }, viewModel.Itens.Select(l => l.Id));
            // The exit of 15 takes 10 × 100 from March and 5 × 130 from April: 1650, 110 each,
            // leaving 5 worth 650, 130 each.
            Assert.Equal(new decimal?[] { 1650, 110, 5, 650, 130 }, new[] { saida.ValorTotalDaMovimentacao, saida.ValorUnitarioDaMovimentacao, saida.QuantidadeDisponivelAposMovimentacao, saida.ValorTotalAposMovimentacao, saida.ValorUnitarioAposMovimentacao });
            Assert.Equal($"20/03/2026 mov {ultimo + 1}: 10 × 100,00; 01/04/2026 mov {ultimo + 2}: 5 × 130,00", saida.DescricaoDoSuprimento);
            // The ledger keeps the average-cost value, (1000 + 1300) / 20 × 15 = 1725; only the
            // report revalues the exit.
            Assert.Equal(1725, Dados.MovimentosDeEstoque.Single(m => m.Id == ultimo + 3).Valor);
            // Rows of the same item share a color, and the screw row gets another.
            Assert.Equal(viewModel.Itens[0].Cor, saida.Cor);
            Assert.NotEqual(saida.Cor, viewModel.Itens[2].Cor);
            // The period's movement total is 1300 + 1650 + 10 = 2960; the March entry is outside
            // it.
            Assert.Equal(2960, viewModel.Itens.Last().ValorTotalDaMovimentacao);
            Assert.Empty(tela.Mensagens);
        }

        [Fact]
        public void ATelaPepsMostraAListaMenorDepoisDeUmaLonga()
        {
            Lanca("2026-04-01", Estoque.Entrada, Parafuso, Armazem, 10, 20);
            Lanca("2026-04-02", Estoque.Saida, Parafuso, Armazem, 5);
            using (var view = new RelatorioDeMovimentacaoDeEstoquePepsView())
            {
                view.Show();
                // The form keeps its view model in a private field, read by reflection so the
                // filter can be set without typing.
                var viewModel = (RelatorioDeMovimentacaoDeEstoquePepsViewModel)typeof(RelatorioDeMovimentacaoDeEstoquePepsView).GetField("viewModel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
                (viewModel.DataInicial, viewModel.DataFinal, viewModel.IdLocalDeArmazenagem) = ("01/04/2026", "30/04/2026", Armazem);
                TelaDeTeste.Clica(view, "btAtualizar");
                viewModel.DataInicial = "02/04/2026";

                // The second refresh starts a day later and returns fewer rows, so the grid must
                // shrink to the shorter list instead of keeping rows from the first one.
                TelaDeTeste.Clica(view, "btAtualizar");

                Assert.Equal(2, view.Controls.OfType<DataGridView>().Single().Rows.Count);
            }
        }

        [Fact]
        public void ASaidaSemSaldoTomaOUltimoCustoEAEntradaSeguinteCobreOFalta()
        {
            Lanca("2026-04-01", Estoque.Entrada, Parafuso, Armazem, 10, 20);
            // The exit of 15 against a balance of 10 is valued at the last cost, 2 each: 30,
            // leaving -5 worth -10.
            Lanca("2026-04-02", Estoque.Saida, Parafuso, Armazem, 15);
            // This entry at 3 each first covers the 5 missing units, so 5 remain worth 5 × 3 = 15.
            Lanca("2026-04-03", Estoque.Entrada, Parafuso, Armazem, 10, 30);

            var viewModel = Peps(Armazem);

            Assert.Equal(new decimal?[] { 30, -5, -10, 5, 15 }, new[] { viewModel.Itens[1].ValorTotalDaMovimentacao, viewModel.Itens[1].QuantidadeDisponivelAposMovimentacao, viewModel.Itens[1].ValorTotalAposMovimentacao, viewModel.Itens[2].QuantidadeDisponivelAposMovimentacao, viewModel.Itens[2].ValorTotalAposMovimentacao });
        }
    }
}
