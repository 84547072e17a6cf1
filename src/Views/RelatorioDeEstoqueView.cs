/*
 * Shows a stock report grid bound to the view model's Detalhes, with a label above it listing the
 * active filter descriptions. Buttons, double-clicks and header clicks forward to view model
 * methods. The view model calls back through IRelatorioDeEstoqueView to open the filter dialog
 * (EditaFiltro) and the per-location balances (ConsultaEstoquePorLocal). Any property change in
 * the view model rewrites the filter label. The Excel and PDF exports both run through exporta,
 * which manages the wait cursor and reports errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataTransfer.DTO;
using ExcelUtility;
using GRBase.generico;
using GRBase.grid;
using PelviZa.Interfaces;
using PelviZa.ViewModels;
using Presentation.Infra.Context;

namespace PelviZa.Views
{
    /// <summary>
    /// Screen "Relatório de estoque": each item's balance at the filter's date over the filter's
    /// locations, the totals row last, a row in red when its balance is at or below the minimum.
    /// Filtrar edits the filter, Atualizar (F5) reads again, Estoque por local (or a double-click)
    /// opens the row's balances per location; a header click sorts; Excel (F6) and PDF (F7) export
    /// the rows with the filter's description.
    /// </summary>
    public class RelatorioDeEstoqueView : GenericFormChild, IRelatorioDeEstoqueView
    {
        private readonly RelatorioDeEstoqueViewModel viewModel;
        private readonly Label lbFiltro = new Label { Name = "lbFiltro", Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(4) };
        private readonly TextBox tbLocalizar = new TextBox { Name = "tbLocalizar", Width = 200 };
        private readonly Button btFiltrar = new Button { Name = "btFiltrar", Text = "Filtrar" };
        private readonly Button btAtualizar = new Button { Name = "btAtualizar", Text = "Atualizar" };
        private readonly Button btEstoquePorLocal = new Button { Name = "btEstoquePorLocal", Text = "Estoque por local", AutoSize = true };
        private readonly Button btExcel = new Button { Name = "btExcel", Text = "Excel" };
        private readonly Button btPdf = new Button { Name = "btPdf", Text = "PDF" };
        private readonly DataGridView gridDetalhes = Grade.Cria("gridDetalhes");

        public RelatorioDeEstoqueView()
        {
            Text = "Relatório de estoque";
            Width = 1000;
            Height = 560;
            gridDetalhes.Columns.AddRange(
                Grade.Coluna("NomeDoGrupoDeEstoque", "Grupo"),
                Grade.Coluna("NomeDoItemDeEstoque", "Item"),
                Grade.Coluna("Aplicacao", "Aplicação"),
                Grade.Coluna("Unidade", "Unidade"),
                Grade.Coluna("Quantidade", "Quantidade", "#,##0.####"),
                Grade.Coluna("QuantidadeAReceber", "A receber", "#,##0.####"),
                Grade.Coluna("EstoqueMinimo", "Estoque mínimo", "#,##0.####"),
                Grade.Coluna("CustoMedio", "Custo médio", "#,##0.0000"),
                Grade.Coluna("Valor", "Valor", "#,##0.00"));
            MontaLista(gridDetalhes, new Label { Text = "Localizar:", AutoSize = true, Anchor = AnchorStyles.Left }, tbLocalizar, btFiltrar, btAtualizar, btEstoquePorLocal, btExcel, btPdf);
            Controls.Add(lbFiltro);

            viewModel = new RelatorioDeEstoqueViewModel(this);
            // Every property change, whatever its name, rebuilds the filter label from
            // DescricoesDosFiltros.
            viewModel.PropertyChanged += (s, e) => mostraFiltro();
            // Each keystroke sends the whole search text to the view model.
            tbLocalizar.TextChanged += (s, e) => viewModel.TextoBusca = tbLocalizar.Text;
            // The columns fit the new rows (Mono's grid does not tell a reload's end).
            btFiltrar.Click += (s, e) => { viewModel.FiltraItens(); gridDetalhes.AutoResizeColumns(); };
            btAtualizar.Click += (s, e) => { viewModel.AtualizaView(); gridDetalhes.AutoResizeColumns(); };
            btEstoquePorLocal.Click += (s, e) => viewModel.ConsultaEstoquePorLocal(Grade.IndiceSelecionado(gridDetalhes));
            // For the spreadsheet, each filter becomes one "key value" string, whereas the PDF
            // export below receives the pairs themselves.
            btExcel.Click += (s, e) => exporta(() => XlsViewer.View(gridDetalhes, Context.NomeDoAplicativo, Text, viewModel.DescricoesDosFiltros.Select(f => f.Key + " " + f.Value).ToList()));
            btPdf.Click += (s, e) => exporta(() => exportToPdf(gridDetalhes, Text, viewModel.DescricoesDosFiltros, Context.NomeDoAplicativo, true));
            // A RowIndex of -1 means the header was double-clicked, so that case is ignored. For
            // data rows, PerformClick runs the same handler as the button.
            gridDetalhes.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) btEstoquePorLocal.PerformClick(); };
            gridDetalhes.ColumnHeaderMouseClick += (s, e) => viewModel.Ordena(gridDetalhes.Columns[e.ColumnIndex].DataPropertyName);
            gridDetalhes.CellFormatting += (s, e) =>
            {
                // The row's colour comes from DetalheVM.Cor. A row bound to any other type, or a
                // header cell, keeps the default colour.
                if (e.RowIndex >= 0 && gridDetalhes.Rows[e.RowIndex].DataBoundItem is RelatorioDeEstoqueViewModel.DetalheVM detalhe)
                    e.CellStyle.ForeColor = detalhe.Cor;
            };
            AtribuiAtalhos((Keys.F5, btAtualizar), (Keys.F6, btExcel), (Keys.F7, btPdf));
            // Only the data sources are set at Load; this screen has no separate binding step.
            Load += (s, e) => AtribuiDataSources();
        }

        public override void AtribuiDataSources()
        {
            // The label is filled here too, because the PropertyChanged handler has not fired
            // before the first load.
            gridDetalhes.DataSource = viewModel.Detalhes;
            mostraFiltro();
        }

        /// <summary>
        /// Returns true only when the filter dialog closes with OK. The dialog edits the DTO it was
        /// given.
        /// </summary>
        public bool EditaFiltro(FiltroDoRelatorioDeEstoqueDTO filtro)
        {
            using (var view = new FiltroDoRelatorioDeEstoqueView(filtro))
                return view.ShowDialog(this) == DialogResult.OK;
        }

        /// <summary>
        /// The dialog's result is ignored; this screen only shows balances and changes nothing.
        /// </summary>
        public void ConsultaEstoquePorLocal(List<int> idsLocaisDeArmazenagem, int idItemDeEstoque, string nomeDoItemDeEstoque, string abreviaturaDaUnidadeDeMedida, DateTime dataReferencia)
        {
            using (var view = new SaldosEmEstoquePorLocalView(idsLocaisDeArmazenagem, idItemDeEstoque, nomeDoItemDeEstoque, abreviaturaDaUnidadeDeMedida, dataReferencia))
                view.ShowDialog(this);
        }

        private void mostraFiltro() => lbFiltro.Text = string.Join("     ", viewModel.DescricoesDosFiltros.Select(f => f.Key + " " + f.Value));

        /// <summary>
        /// Any exception thrown by the export is shown as a message instead of propagating. The
        /// finally block restores the cursor whether the export succeeds or fails.
        /// </summary>
        private void exporta(Action exportacao)
        {
            try
            {
                showWaitCursor();
                exportacao();
            }
            catch (Exception ex)
            {
                showMessage(ex);
            }
            finally
            {
                showDefaultCursor();
            }
        }
    }
}
