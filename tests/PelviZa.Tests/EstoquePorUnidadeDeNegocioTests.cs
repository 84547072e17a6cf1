/*
 * Exercises the stock-by-business-unit report. It is a tree of business unit, group, location and
 * item rows with opening, in, out and closing quantities and values over a period. The constructor
 * adds movements at the depot and stores the saved filter as a JSON preference. The view model
 * reads that filter when it is built and writes it back when a filter is applied. The fake view
 * inherits from TelaDeTeste, whose callbacks answer the option pickers and dialogs and which keeps
 * the messages shown; its stock card opens the real card form for the period it is given. The last
 * test drives the real form and reads the Excel file it exports.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataTransfer.DTO;
using Facilities.classes;
using GRBase.estoques.Views;
using OfficeOpenXml;
using PelviZa.Interfaces;
using PelviZa.ViewModels;
using PelviZa.Views;
using Servidor;
using Xunit;

namespace PelviZa.Tests
{
    public class EstoquePorUnidadeDeNegocioTests : ComServidor
    {
        /// <summary>
        /// Opens the real stock card and keeps its rows.
        /// </summary>
        private class Tela : TelaDeTeste, IEstoquePorUnidadeDeNegocioView
        {
            /// <summary>
            /// Rows of the last card opened; null while no item row has been consulted.
            /// </summary>
            public List<FichaDeEstoqueDTO.Movimento> Ficha;

            public void ConsultaMovimentacao(int idLocalDeArmazenagem, int idItemDeEstoque, string numeroDoLote, DateTime dataInicial, DateTime dataFinal)
            {
                // The rows are copied before the using block disposes the form.
                using (var ficha = new FichaDeEstoqueView(idLocalDeArmazenagem, idItemDeEstoque, numeroDoLote, dataInicial, dataFinal))
                    Ficha = ficha.Movimentos.ToList();
            }
        }

        /// <summary>
        /// Id of the depot location, where every movement below is posted.
        /// </summary>
        private const int Deposito = 4;
        private readonly Tela tela = new Tela();

        /// <summary>
        /// At the depot (business unit Retiro Rio Verde) a lot of herbicide before February, then
        /// 100 sc of adubo in and 20 out; the period is February and March, to full depth.
        /// </summary>
        public EstoquePorUnidadeDeNegocioTests()
        {
            // The herbicide lot comes in before the period, so it shows only as opening balance.
            // The adubo comes in and goes out inside the period: 100 for 15000, then 20 × 150 =
            // 3000 out, leaving 80 worth 12000.
            Estoque.Lanca(Dados, new[]
            {
                Movimento("2026-01-20", Estoque.Entrada, 4, 100, 4500, 1),
                Movimento("2026-02-15", Estoque.Entrada, 1, 100, 15000),
                Movimento("2026-03-01", Estoque.Saida, 1, 20)
            });
            // Grau names the depth of the tree; the period runs from 01/02 to 31/03.
            Login.SetPreferencia("FiltroEstoquePorUnidadeDeNegocio", "{\"Grau\":\"Por unidade, grupo, local e item\",\"Periodo\":{\"DataInicial\":\"2026-02-01\",\"DataFinal\":\"2026-03-31\"}}");
        }

        private static MovimentoDeEstoque Movimento(string data, string natureza, int idItem, decimal quantidade, decimal valor = 0, int? idLote = null)
        {
            return new MovimentoDeEstoque { Data = DateTime.Parse(data), Natureza = natureza, IdItem = idItem, IdLocal = Deposito, IdLote = idLote, Quantidade = quantidade, Valor = valor, Origem = "COMPRA", IdUsuario = 1 };
        }

        /// <summary>
        /// Descricao is compared trimmed, so any padding around it does not count. Group rows carry
        /// null quantities.
        /// </summary>
        private static object[] Linha(EstoquePorUnidadeDeNegocioViewModel.UnidadeVM d) => new object[] { d.Descricao.Trim(), d.QuantidadeInicial, d.QuantidadeEntradas, d.QuantidadeSaidas, d.QuantidadeFinal, d.ValorInicial, d.ValorEntradas, d.ValorSaidas, d.ValorFinal };

        /// <summary>
        /// Value of the whole stock at a date: the sum, over every location and item, of the
        /// balance Estoque.Saldo gives with no lot.
        /// </summary>
        private decimal Razao(DateTime data) => Dados.LocaisDeArmazenagem.SelectMany(l => Dados.ItensDeEstoque.Select(i => Estoque.Saldo(Dados, i.Id, l.Id, null, data).valor)).Sum();

        [Fact]
        public void MostraAArvoreDoPeriodoComOsTotaisDoRazaoEMudaOGrau()
        {
            var viewModel = new EstoquePorUnidadeDeNegocioViewModel(tela);

            // The depot adds up as 4500 opening + 15000 in − 3000 out = 16500. The TOTAL row sums
            // both units: 49750 + 55100 − 28630 = 76220. Quantities appear only on item rows.
            Assert.Equal(new[]
            {
                new object[] { "RETIRO RIO VERDE", null, null, null, null, 4500m, 15000m, 3000m, 16500m },
                new object[] { "INSUMOS AGRICOLAS", null, null, null, null, 4500m, 15000m, 3000m, 16500m },
                new object[] { "DEPÓSITO RIO VERDE", null, null, null, null, 4500m, 15000m, 3000m, 16500m },
                new object[] { "ADUBO NPK 04-14-08", 0m, 100m, 20m, 80m, 0m, 15000m, 3000m, 12000m },
                new object[] { "HERBICIDA GLIFOSATO 480 Lote: GLI-2026-01", 100m, 0m, 0m, 100m, 4500m, 0m, 0m, 4500m },
                new object[] { "SEDE BOA VISTA", null, null, null, null, 45250m, 40100m, 25630m, 59720m },
                new object[] { "COMBUSTIVEIS E LUBRIFICANTES", null, null, null, null, 29500m, 18300m, 7170m, 40630m },
                new object[] { "TANQUE DE DIESEL", null, null, null, null, 29500m, 18300m, 7170m, 40630m },
                new object[] { "ÓLEO DIESEL S10", 5000m, 3000m, 1200m, 6800m, 29500m, 18300m, 7170m, 40630m },
                new object[] { "INSUMOS AGRICOLAS", null, null, null, null, 15000m, 21800m, 18400m, 18400m },
                new object[] { "ALMOXARIFADO CENTRAL", null, null, null, null, 15000m, 21800m, 18400m, 18400m },
                new object[] { "ADUBO NPK 04-14-08", 100m, 50m, 120m, 30m, 15000m, 8000m, 18400m, 4600m },
                new object[] { "HERBICIDA GLIFOSATO 480 Lote: GLI-2026-01", 0m, 200m, 0m, 200m, 0m, 9000m, 0m, 9000m },
                new object[] { "HERBICIDA GLIFOSATO 480 Lote: GLI-2026-02", 0m, 100m, 0m, 100m, 0m, 4800m, 0m, 4800m },
                new object[] { "PECAS E ACESSORIOS", null, null, null, null, 750m, 0m, 60m, 690m },
                new object[] { "ALMOXARIFADO CENTRAL", null, null, null, null, 750m, 0m, 60m, 690m },
                new object[] { "PARAFUSO SEXTAVADO 1/2", 500m, 0m, 40m, 460m, 750m, 0m, 60m, 690m },
                new object[] { "TOTAL", null, null, null, null, 49750m, 55100m, 28630m, 76220m }
            }, viewModel.Detalhes.Select(Linha));
            var total = viewModel.Detalhes.Last();
            // The TOTAL opening value must match the stock value on the day before the period
            // starts, and the closing value must match it on the period's last day.
            Assert.Equal((Razao(new DateTime(2026, 1, 31)), Razao(new DateTime(2026, 3, 31))), (total.ValorInicial, total.ValorFinal));

            // The picker answers the second depth option, which keeps only business unit and group
            // rows plus the total.
            tela.Escolhe = opcoes => opcoes[1];
            viewModel.SelecionaGrau();

            Assert.Equal(new[] { "RETIRO RIO VERDE", "INSUMOS AGRICOLAS", "SEDE BOA VISTA", "COMBUSTIVEIS E LUBRIFICANTES", "INSUMOS AGRICOLAS", "PECAS E ACESSORIOS", "TOTAL" }, viewModel.Detalhes.Select(d => d.Descricao.Trim()));
            Assert.True(viewModel.EnfatizarGrau1 && !viewModel.EnfatizarGrau2);
            Assert.Empty(tela.Mensagens);
        }

        [Fact]
        public void FiltraEmpresasEPeriodoComOkECancelarVoltaAoFiltroAplicado()
        {
            var viewModel = new EstoquePorUnidadeDeNegocioViewModel(tela);
            // MarcaItens ticks that company among the options the picker offers.
            tela.MarcaItens = opcoes => opcoes.Single(o => o.Caption == "Fazenda Rio Verde").Selected = true;

            viewModel.SelecionaEmpresas();
            // Choosing companies shows the filter's buttons until the filter is applied.
            Assert.True(viewModel.IsBotoesDoFiltroVisiveis);
            viewModel.AplicaFiltro();

            Assert.Equal(new[] { "RETIRO RIO VERDE", "INSUMOS AGRICOLAS", "DEPÓSITO RIO VERDE", "ADUBO NPK 04-14-08", "HERBICIDA GLIFOSATO 480 Lote: GLI-2026-01", "TOTAL" }, viewModel.Detalhes.Select(d => d.Descricao.Trim()));
            Assert.Equal(("Fazenda Rio Verde", false), (viewModel.NomesDasEmpresas, viewModel.IsBotoesDoFiltroVisiveis));
            // Applying the filter saves it, with the chosen company's id, into the preference.
            Assert.Contains("\"IdsEmpresas\":[2]", Login.GetPreferencia("FiltroEstoquePorUnidadeDeNegocio"));

            // These edits show in the labels at once. CancelaFiltro then brings back the filter
            // applied last: the company, the February–March period and the company check.
            viewModel.IsFiltrarEmpresas = false;
            tela.PreencheDialogo = dialogo => TelaDeTeste.Campo<DateTimePicker>(dialogo, "dtpDataInicial").Value = new DateTime(2026, 3, 15);
            viewModel.SelecionaPeriodo();
            Assert.Equal((string.Empty, "15/03/2026 a 31/03/2026"), (viewModel.NomesDasEmpresas, viewModel.Periodo));

            viewModel.CancelaFiltro();

            Assert.Equal(("Fazenda Rio Verde", "01/02/2026 a 31/03/2026", false), (viewModel.NomesDasEmpresas, viewModel.Periodo, viewModel.IsBotoesDoFiltroVisiveis));
            Assert.True(viewModel.IsFiltrarEmpresas);
        }

        [Fact]
        public void UmFiltroGuardadoComIdsQueNaoExistemMaisMostraOsRotulosGenericos()
        {
            Login.SetPreferencia("FiltroEstoquePorUnidadeDeNegocio", "{\"Grau\":\"Por unidade, grupo, local e item\",\"Periodo\":{\"DataInicial\":\"2026-02-01\",\"DataFinal\":\"2026-03-31\"},\"IsFiltrarEmpresas\":true,\"IdsEmpresas\":[99],\"IsFiltrarUnidadesDeNegocio\":true,\"IdsUnidadesDeNegocio\":[99],\"IsFiltrarLocaisDeArmazenagem\":true,\"IdsLocaisDeArmazenagem\":[99]}");

            var viewModel = new EstoquePorUnidadeDeNegocioViewModel(tela);

            // Ids 99 match no record, so each label falls back to its generic text.
            Assert.Equal(("Empresas", "Unidades", "Locais"), (viewModel.NomesDasEmpresas, viewModel.NomesDasUnidadesDeNegocio, viewModel.NomesDosLocaisDeArmazenagem));
        }

        [Fact]
        public void VerMovimentacaoDeUmItemAbreAFichaDoPeriodoEDeOutraLinhaAvisa()
        {
            var viewModel = new EstoquePorUnidadeDeNegocioViewModel(tela);

            // Row 1 is a group row. Only an item row at full depth opens a card; any other row
            // shows the message and leaves Ficha null.
            viewModel.ConsultaMovimentacao(1);
            Assert.Equal(new[] { "Para esta operação utilize o detalhamento máximo e selecione um item de estoque!" }, tela.Mensagens);
            Assert.Null(tela.Ficha);

            // Row 3 is the adubo at the depot. Its card covers the report period, opening at zero
            // on 01/02, and the exit shows as −20 because QuantidadeSaida is negated.
            viewModel.ConsultaMovimentacao(3);

            Assert.Equal(new[]
            {
                ("Saldo anterior", (decimal?)null, 0m, 0m),
                ("Compra", 100m, 100m, 15000m),
                ("Compra", -20m, 80m, 12000m)
            }, tela.Ficha.Select(m => (m.Origem ?? m.Historico, m.QuantidadeEntrada ?? -m.QuantidadeSaida, m.QuantidadeSaldo, m.ValorSaldo)));
            Assert.Equal(new DateTime(2026, 2, 1), tela.Ficha[0].Data);
        }

        [Fact]
        public void LocalizaEExportaParaExcelAsLinhasEncontradas()
        {
            using (var view = new EstoquePorUnidadeDeNegocioView())
            {
                // OnLoad is protected, so it is invoked by reflection to build the view model
                // without showing the form. The private view model and export menu item are read
                // the same way.
                typeof(Form).GetMethod("OnLoad", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { EventArgs.Empty });
                var viewModel = (EstoquePorUnidadeDeNegocioViewModel)typeof(EstoquePorUnidadeDeNegocioView).GetField("viewModel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
                // The export then holds only the rows found: the herbicide lot at the depot and
                // the two lots at the warehouse.
                viewModel.TextoBusca = "glifosato";
                viewModel.Localiza();

                ((ToolStripMenuItem)typeof(EstoquePorUnidadeDeNegocioView).GetField("mnExportarParaExcel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view)).PerformClick();

                // The export is written into Pasta, which must hold exactly one .xlsx for Single
                // to succeed.
                using (var pacote = new ExcelPackage(new FileInfo(Directory.GetFiles(Pasta, "*.xlsx").Single())))
                {
                    var planilha = pacote.Workbook.Worksheets[1];
                    // Row 1 holds the title and row 4 the headers; column 9 is Valor Final.
                    Assert.Equal(new[] { "168 - Relatório de estoque por unidade de negócio", "Descrição", "Valor Final" }, new[] { planilha.Cells[1, 1].Text, planilha.Cells[4, 1].Text, planilha.Cells[4, 9].Text });
                    // The found rows take rows 5 to 7, and row 8 is blank.
                    Assert.Equal(new[] { "HERBICIDA GLIFOSATO 480 Lote: GLI-2026-01", "HERBICIDA GLIFOSATO 480 Lote: GLI-2026-01", "HERBICIDA GLIFOSATO 480 Lote: GLI-2026-02", string.Empty }, Enumerable.Range(5, 4).Select(l => planilha.Cells[l, 1].Text.Trim()));
                    Assert.Equal(new[] { 4500m, 9000m, 4800m }, Enumerable.Range(5, 3).Select(l => planilha.Cells[l, 9].GetValue<decimal>()));
                }
            }
        }
    }
}
