/*
 * Exercises the stock-by-location report through its view model, using a fake view that opens the
 * real filter, inventory and stock card dialogs. The constructor posts four movements to Dados and
 * stores the report filter in login preferences, which the view model reads when it is built, so
 * each test starts from the same three rows. A test sets Tela.Preenche, then calls a view model
 * command. The dialog is filled by that callback and then confirmed, and the results are checked
 * in the view model's rows and in Dados. The last test calls the server directly to check what it
 * refuses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataTransfer.DTO;
using Domain.dto;
using Facilities.classes;
using GRBase.estoques.Views;
using PelviZa.Interfaces;
using PelviZa.ViewModels;
using PelviZa.Views;
using Servidor;
using WebserviceClients.Services;
using Xunit;

namespace PelviZa.Tests
{
    public class EstoquePorLocalTests : ComServidor
    {
        /// <summary>
        /// Opens the real filter, inventory and stock card dialogs; the test fills the first two
        /// before they are confirmed, and reads the card's rows.
        /// </summary>
        private class Tela : IRelatorioDeEstoquePorLocalView
        {
            /// <summary>
            /// The default does nothing, so a dialog is confirmed with the values it opened with.
            /// </summary>
            public Action<Form> Preenche = dialogo => { };
            /// <summary>
            /// Rows of the last stock card opened; null until ConsultaMovimentacao is called.
            /// </summary>
            public List<FichaDeEstoqueDTO.Movimento> Ficha;
            /// <summary>
            /// Debit account the view model passed to the last inventory dialog; the inventory test
            /// checks that the second dialog is offered the account picked in the first.
            /// </summary>
            public ContaContabilDTO ContaDebitoSugerida;

            public bool ConsultaMovimentacao(int idLocalDeArmazenagem, int idItemDeEstoque, int idLote, string numeroDoLote)
            {
                // The card's rows are copied with ToList while the form is still open, because the
                // using block disposes it straight after.
                using (var ficha = new FichaDeEstoqueView(idLocalDeArmazenagem, idItemDeEstoque, idLote, numeroDoLote))
                    Ficha = ficha.Movimentos.ToList();
                return false;
            }

            public bool EditaFiltro(FiltroDoRelatorioDeEstoqueDTO filtro)
            {
                // Preenche runs after the dialog is built from the filter and before
                // ConfirmaDialogo, so its edits are what the dialog writes back, and the answer is
                // the confirmation's.
                using (var dialogo = new FiltroDoRelatorioDeEstoqueView(filtro))
                {
                    Preenche(dialogo);
                    return TelaDeTeste.ConfirmaDialogo(dialogo);
                }
            }

            public bool LancaInventario(ImplantacaoDeEstoqueDTO lancamento, AjusteDeEstoqueDTO ajuste, ContaContabilDTO contaDeEstoque, ContaContabilDTO contaCredito, ContaContabilDTO contaDebito)
            {
                ContaDebitoSugerida = contaDebito;
                using (var dialogo = new FLancaInventario(lancamento, ajuste, contaDeEstoque, contaCredito, contaDebito))
                {
                    Preenche(dialogo);
                    return TelaDeTeste.ConfirmaDialogo(dialogo);
                }
            }
        }

        /// <summary>
        /// Ids from the test data: the depot location, two stock items, and the expense and
        /// supplier accounts picked in the inventory dialogs.
        /// </summary>
        private const int Deposito = 4, Adubo = 1, Herbicida = 4, Despesas = 16, Fornecedores = 10;
        private readonly Tela tela = new Tela();

        /// <summary>
        /// At the depot, which the data file leaves empty: 100 sc of adubo for 15000 on 10/01 and
        /// 20 out on 01/02 (80 for 12000), the two lots of herbicide on 20/01 (100 for 4500, 50 for
        /// 2400). The filter: the depot, three groups, without the items that have no balance.
        /// </summary>
        public EstoquePorLocalTests()
        {
            // Adubo: 100 for 15000 is 150 each, so the 20 out leave 80 × 150 = 12000. Herbicide
            // lots: 4500 / 100 = 45 and 2400 / 50 = 48. These are the values the first test
            // expects.
            Estoque.Lanca(Dados, new[]
            {
                Movimento(new DateTime(2026, 1, 10), Estoque.Entrada, Adubo, 100, 15000),
                Movimento(new DateTime(2026, 2, 1), Estoque.Saida, Adubo, 20),
                Movimento(new DateTime(2026, 1, 20), Estoque.Entrada, Herbicida, 100, 4500, 1),
                Movimento(new DateTime(2026, 1, 20), Estoque.Entrada, Herbicida, 50, 2400, 2)
            });
            // The report's filter comes from these preferences: the depot alone, groups 1 to 3,
            // and items with zero balance left out. That is why the data file's other items are
            // missing at first.
            Login.SetPreferencia("IDS_LOCAIS_DE_ARMAZENAGEM", Deposito);
            Login.SetPreferencia("IDS_GRUPOS_DE_ESTOQUE", "1,2,3");
            Login.SetPreferencia("LISTAR_ITENS_SEM_SALDO", false);
        }

        /// <summary>
        /// Every movement is at the depot with a fixed origin, document and user. The value
        /// defaults to 0 for exits, whose value the server takes from the average cost, as the
        /// 12000 left for adubo shows.
        /// </summary>
        private static MovimentoDeEstoque Movimento(DateTime data, string natureza, int idItem, decimal quantidade, decimal valor = 0, int? idLote = null)
        {
            return new MovimentoDeEstoque { Data = data, Natureza = natureza, IdItem = idItem, IdLocal = Deposito, IdLote = idLote, Quantidade = quantidade, Valor = valor, Origem = "COMPRA", NumeroDocumento = "NF 1", IdUsuario = 1 };
        }

        /// <summary>
        /// Row shape compared against the expected arrays: name, lot, quantity, average cost and
        /// value.
        /// </summary>
        private static object[] Linha(RelatorioDeEstoquePorLocalViewModel.ItemVM i) => new object[] { i.NomeDoItemDeEstoque, i.NumeroDoLote, i.Quantidade, i.CustoMedio, i.Valor };

        /// <summary>
        /// The card's row shape; fields a row lacks stay null, such as the quantities on the
        /// opening-balance row.
        /// </summary>
        private static object[] Linha(FichaDeEstoqueDTO.Movimento m) => new object[] { m.Historico, m.NumeroDoLote, m.QuantidadeEntrada, m.QuantidadeSaida, m.Valor, m.QuantidadeSaldo, m.ValorSaldo, m.CustoMedio };

        /// <summary>
        /// Finds the single row with that name and lot (null for an item without lots) and makes it
        /// the selection the view model's commands act on. Single throws if there is no match or
        /// more than one.
        /// </summary>
        private static RelatorioDeEstoquePorLocalViewModel.ItemVM Seleciona(RelatorioDeEstoquePorLocalViewModel viewModel, string nome, string lote = null)
        {
            var item = viewModel.Itens.Single(i => i.NomeDoItemDeEstoque == nome && i.NumeroDoLote == lote);
            viewModel.ItensSelecionados = new List<RelatorioDeEstoquePorLocalViewModel.ItemVM> { item };
            return item;
        }

        [Fact]
        public void ListaOsSaldosDeCadaLocalELoteEFiltraPorDataComOsItensSemSaldo()
        {
            var viewModel = new RelatorioDeEstoquePorLocalViewModel(tela);

            Assert.Equal(new[]
            {
                new object[] { "ADUBO NPK 04-14-08", null, 80m, 150m, 12000m },
                new object[] { "HERBICIDA GLIFOSATO 480", "GLI-2026-01", 100m, 45m, 4500m },
                new object[] { "HERBICIDA GLIFOSATO 480", "GLI-2026-02", 50m, 48m, 2400m }
            }, viewModel.Itens.Select(Linha));
            Assert.Equal("DEPÓSITO RIO VERDE", viewModel.Itens[0].NomeDoLocalDeArmazenagem);

            tela.Preenche = dialogo =>
            {
                // A reference date of 31/01 drops the 20 sc out on 01/02, so adubo goes back to
                // 100 for 15000. The check box brings in the items with no balance, at zero.
                TelaDeTeste.Campo<DateTimePicker>(dialogo, "dtpDataReferencia").Value = new DateTime(2026, 1, 31);
                TelaDeTeste.Campo<CheckBox>(dialogo, "ckListarItensSemSaldo").Checked = true;
            };
            viewModel.FiltraItens();

            Assert.Equal(new[]
            {
                new object[] { "ÓLEO DIESEL S10", null, 0m, 0m, 0m },
                new object[] { "ADUBO NPK 04-14-08", null, 100m, 150m, 15000m },
                new object[] { "HERBICIDA GLIFOSATO 480", "GLI-2026-01", 100m, 45m, 4500m },
                new object[] { "HERBICIDA GLIFOSATO 480", "GLI-2026-02", 50m, 48m, 2400m },
                new object[] { "SOJA EM GRÃOS", null, 0m, 0m, 0m },
                new object[] { "MAO DE OBRA MECANICA", null, 0m, 0m, 0m },
                new object[] { "PARAFUSO SEXTAVADO 1/2", null, 0m, 0m, 0m }
            }, viewModel.Itens.Select(Linha));
        }

        [Fact]
        public void BuscaEOrdenaNosDoisSentidos()
        {
            var viewModel = new RelatorioDeEstoquePorLocalViewModel(tela);

            // The search matches the lot number regardless of case, so only lot GLI-2026-02 is
            // left.
            viewModel.TextToSearch = "gli-2026-02";
            Assert.Equal(new[] { 2400m }, viewModel.Itens.Select(i => i.Valor));

            viewModel.TextToSearch = string.Empty;
            // The first sort on a column is ascending and a second sort on the same column turns
            // it descending, which the list's SortDirection reports.
            viewModel.Ordena("Valor");
            Assert.Equal(new[] { 2400m, 4500m, 12000m }, viewModel.Itens.Select(i => i.Valor));
            viewModel.Ordena("Valor");
            Assert.Equal(new[] { 12000m, 4500m, 2400m }, viewModel.Itens.Select(i => i.Valor));
            Assert.Equal(System.ComponentModel.ListSortDirection.Descending, viewModel.Itens.SortDirection);
        }

        [Fact]
        public void ConsultaAFichaDoItemNoLocalComOSaldoAnteriorEOsMovimentosDoUltimoMes()
        {
            // Dated three days ago so that it falls inside the card's period, which starts one
            // month before today as the dates below show. The 20/01 lots of both numbers then make
            // up the opening balance: 150 for 6900, 46 each.
            Estoque.Lanca(Dados, new[] { Movimento(DateTime.Today.AddDays(-3), Estoque.Saida, Herbicida, 30, idLote: 1) });
            var viewModel = new RelatorioDeEstoquePorLocalViewModel(tela);
            Seleciona(viewModel, "HERBICIDA GLIFOSATO 480", "GLI-2026-01");

            viewModel.ConsultaMovimentacao();

            // Every lot of the item at the depot: 150 for 6900 before, 30 out at 46.
            Assert.Equal(new[]
            {
                new object[] { "Saldo anterior", null, null, null, null, 150m, 6900m, 46m },
                new object[] { null, "GLI-2026-01", null, 30m, 1380m, 120m, 5520m, 46m }
            }, tela.Ficha.Select(Linha));
            Assert.Equal(new[] { DateTime.Today.AddMonths(-1), DateTime.Today.AddDays(-3) }, tela.Ficha.Select(m => m.Data));
        }

        [Fact]
        public void LancaOInventarioDeUmaFaltaAoCustoMedioEDeUmaSobraPeloValorInformado()
        {
            var viewModel = new RelatorioDeEstoquePorLocalViewModel(tela);
            var adubo = Seleciona(viewModel, "ADUBO NPK 04-14-08");
            tela.Preenche = dialogo =>
            {
                // Counting 70 against a balance of 80 is a shortage of 10, priced at the average
                // cost: 10 × 150 = 1500, which leaves 70 worth 10500.
                TelaDeTeste.Campo<TextBox>(dialogo, "tbQuantidade").Text = "70";
                var contas = TelaDeTeste.Campo<ComboBox>(dialogo, "cbContaDebito");
                contas.SelectedItem = contas.Items.Cast<ContaContabilDTO>().Single(c => c.Id == Despesas);
            };

            viewModel.LancaInventario();

            // The selected row object itself is updated in place, without reloading the list.
            Assert.Equal(new object[] { "ADUBO NPK 04-14-08", null, 70m, 150m, 10500m }, Linha(adubo));
            var falta = Dados.MovimentosDeEstoque.Last();
            Assert.Equal((DateTime.Today, Estoque.Saida, Adubo, Deposito, (int?)null, 10m, 1500m, "AJUSTE", (int?)Despesas), (falta.Data, falta.Natureza, falta.IdItem, falta.IdLocal, falta.IdLote, falta.Quantidade, falta.Valor, falta.Origem, falta.IdContaContabil));
            var lancamento = Dados.LancamentosContabeis.Single();
            Assert.Equal(("MovimentoDeEstoque", falta.Id), (lancamento.Origem, lancamento.IdOrigem));
            // The expense account picked in the dialog is debited 1500 and account 4 is credited.
            // Account 4 takes the opposite side for the surplus below.
            Assert.Equal(new[] { (Despesas, (decimal?)1500m, (decimal?)null), (4, null, 1500m) }, lancamento.Partidas.Select(p => (p.IdContaContabil, p.ValorDebito, p.ValorCredito)));
            // The agricultural year preference ends at 3, the year that the last test gets past
            // the closed-year check.
            Assert.Equal("3", Login.GetPreferencia("ID_ANO_AGRICOLA"));

            var lote = Seleciona(viewModel, "HERBICIDA GLIFOSATO 480", "GLI-2026-02");
            tela.Preenche = dialogo =>
            {
                // 60 counted against 50 is a surplus of 10, entered at the value typed: the lot
                // becomes 2400 + 500 = 2900 for 60, which is 48.3333 each to four places.
                TelaDeTeste.Campo<TextBox>(dialogo, "tbQuantidade").Text = "60";
                TelaDeTeste.Campo<TextBox>(dialogo, "tbValor").Text = "500";
                var contas = TelaDeTeste.Campo<ComboBox>(dialogo, "cbContaCredito");
                contas.SelectedItem = contas.Items.Cast<ContaContabilDTO>().Single(c => c.Id == Fornecedores);
            };

            viewModel.LancaInventario();

            // The second dialog is offered, as its suggested debit, the expense account chosen in
            // the first.
            Assert.Equal(Despesas, tela.ContaDebitoSugerida.Id);
            Assert.Equal(new object[] { "HERBICIDA GLIFOSATO 480", "GLI-2026-02", 60m, 48.3333m, 2900m }, Linha(lote));
            var sobra = Dados.MovimentosDeEstoque.Last();
            Assert.Equal((Estoque.Entrada, (int?)2, 10m, 500m), (sobra.Natureza, sobra.IdLote, sobra.Quantidade, sobra.Valor));
            Assert.Equal(new[] { (4, (decimal?)500m, (decimal?)null), (Fornecedores, null, 500m) }, Dados.LancamentosContabeis.Last().Partidas.Select(p => (p.IdContaContabil, p.ValorDebito, p.ValorCredito)));
        }

        [Fact]
        public void OServidorRecusaOAnoAgricolaEncerradoEUmaContagemIgualAoSaldo()
        {
            // Counts 80 adubo, exactly the depot's balance after the constructor's movements.
            var implantacao = new ImplantacaoDeEstoqueDTO { DataReferencia = DateTime.Today, IdLocal = Deposito, IdItem = Adubo, Quantidade = 80 };
            AjusteDeEstoqueDTO ajuste(int idAnoAgricola) => new AjusteDeEstoqueDTO { IdAnoAgricola = idAnoAgricola, LancamentoContabil = new LancamentoContabilDTO { Partidas = { new LancamentoContabilDTO.PartidaDTO { IdContaContabil = Despesas } } } };

            // Year 1 fails on the closed year even though the count also equals the balance, so
            // that check comes first. Year 3 passes it and fails on the equal count.
            Assert.Equal("O ano agrícola do lançamento está encerrado!", Assert.ThrowsAny<Exception>(() => Estoques.LancaInventario(Login.SessionId, implantacao, ajuste(1))).Message);
            Assert.Equal("A quantidade inventariada é igual ao saldo em estoque!", Assert.ThrowsAny<Exception>(() => Estoques.LancaInventario(Login.SessionId, implantacao, ajuste(3))).Message);
            // Neither refusal leaves an adjustment movement behind.
            Assert.DoesNotContain(Dados.MovimentosDeEstoque, m => m.Origem == "AJUSTE");
        }
    }
}
