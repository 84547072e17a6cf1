/*
 * Shows stock items in a grid fed by a view model that receives this form as its view, so the view
 * model can call back into it, for example through EditaItem. On load the form binds the grid and
 * checkboxes, applies permissions and column preferences, then asks the view model to load data.
 * Toolbar buttons, menu items and shortcut keys all go through the handlers below, which usually
 * pass the selected row index to the view model and then reselect that row. Search text is
 * debounced by the timer before it reaches the view model.
 */
using DataTransfer.DTO;
using Facilities.classes;
using ExcelUtility;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;
using GRBase.cadastro.Views;
using GRBase.generico;
using GRBase.selecao;
using PelviZa.Interfaces;
using PelviZa.ViewModels;
using Presentation.Infra.Context;

namespace PelviZa.Views {
    public partial class ItensDeEstoqueView : GenericFormChild, IItensDeEstoqueView {
        private readonly ItensDeEstoqueViewModel viewModel;

        public ItensDeEstoqueView() {
            InitializeComponent();
            viewModel = new ItensDeEstoqueViewModel(this);
        }

        /// <summary>
        /// Replaces the designer's bindingSource as the grid source; the fixed columns still find
        /// their values through DataPropertyName because AutoGenerateColumns is false.
        /// </summary>
        public override void AtribuiDataSources() {
            gridItens.DataSource = viewModel.Itens;
        }

        public override void AtribuiDataBindings() {
            // OnPropertyChanged pushes each checkbox toggle into the view model at once instead of
            // waiting for validation.
            ckListarItensAtivos.DataBindings.Add("Checked", viewModel, nameof(viewModel.ListarItensAtivos), true, DataSourceUpdateMode.OnPropertyChanged);
            ckListarItensInativos.DataBindings.Add("Checked", viewModel, nameof(viewModel.ListarItensInativos), true, DataSourceUpdateMode.OnPropertyChanged);
        }

        /// <summary>
        /// Runs once, at load. Columns are removed rather than hidden, so they are gone before
        /// preferences are applied and the column selector cannot show them again.
        /// </summary>
        public override void AtribuiPermissoes() {
            btIncluirItem.Enabled = viewModel.IsInclusaoPermitida;
            btEditarItem.Enabled = viewModel.IsAlteracaoPermitida;
            mnExcluir.Enabled = viewModel.IsExclusaoPermitida;
            if (!viewModel.IsPesagemHabilitadaVisivel) {
                gridItens.Columns.Remove(gridItens.Columns["PesagemHabilitada"]);
            }
            if (!viewModel.IsPesagemObrigatoriaVisivel) {
                gridItens.Columns.Remove(gridItens.Columns["PesagemObrigatoria"]);
            }
        }

        /// <summary>
        /// The WPF window is given this form's handle as owner so the modal dialog stays above it;
        /// a null DialogResult (window closed without a result) returns false.
        /// </summary>
        public bool EditaItem(ItemDeEstoqueDTO item, bool isModoConsulta) {
            Window view = new ItemDeEstoqueView(item, isModoConsulta);
            new WindowInteropHelper(view) { Owner = Handle };
            view.ShowDialog();
            return view.DialogResult.GetValueOrDefault();
        }

        #region Eventos

        /// <summary>
        /// Order matters: permissions drop columns before header wrapping and saved preferences
        /// touch them, and data is loaded last, once the grid is fully set up.
        /// </summary>
        private void view_Load(object sender, EventArgs e) {
            AtribuiDataSources();
            AtribuiDataBindings();
            AtribuiPermissoes();
            DataGridFacilities.WrapColumnHeaders(gridItens);
            PreferenciasDeColunasCache.AplicaPreferencias(GetType().Name, gridItens.Columns);
            viewModel.AtualizaView();
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form even while the grid or search box has
        /// focus; handlers are called directly with null event args, which they never read.
        /// </summary>
        private void view_KeyDown(object sender, KeyEventArgs e) {
            switch (e.KeyCode) {
                case Keys.Insert: btIncluirItem_Click(btIncluirItem, null); break;
                case Keys.F2: btEditarItem_Click(btEditarItem, null); break;
                case Keys.F5: btAtualizar_Click(btAtualizar, null); break;
                case Keys.Escape: Close(); break;
                default: break;
            }
        }

        /// <summary>
        /// After the include, the grid's last row is selected; with 10 rows that is index 9.
        /// </summary>
        private void btIncluirItem_Click(object sender, EventArgs e) {
            viewModel.IncluiItem();
            DataGridFacilities.SelectRow(gridItens, gridItens.RowCount - 1);
            gridItens.Focus();
        }

        /// <summary>
        /// The same index is reselected after the view model changes its list, so the cursor stays
        /// on the edited row.
        /// </summary>
        private void btEditarItem_Click(object sender, EventArgs e) {
            int selectedIndex = DataGridFacilities.SelectedIndex(gridItens);
            viewModel.AlteraItem(selectedIndex);
            DataGridFacilities.SelectRow(gridItens, selectedIndex);
            gridItens.Focus();
        }

        private void btAtualizar_Click(object sender, EventArgs e) {
            viewModel.AtualizaView();
            gridItens.Focus();
        }

        private void gridItens_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            btEditarItem_Click(btEditarItem, null);
        }

        /// <summary>
        /// Grid columns are NotSortable, so ordering is left entirely to the view model, keyed by
        /// the clicked column's property name.
        /// </summary>
        private void gridItens_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
            viewModel.OrdenaItens(gridItens.Columns[e.ColumnIndex].DataPropertyName);
        }

        /// <summary>
        /// Header cells have index -1 and are skipped; every cell in a row shows the item's
        /// Aplicacao as tooltip, and null becomes an empty string.
        /// </summary>
        private void gridItens_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e) {
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;

            var dataGridView = (DataGridView)sender;
            var row = dataGridView.Rows[e.RowIndex];
            var cell = row.Cells[e.ColumnIndex];

            var itemContainer = row.DataBoundItem as ItensDeEstoqueViewModel.ItemVM;
            if (itemContainer == null) return;

            cell.ToolTipText = itemContainer.Item.Aplicacao ?? string.Empty;
        }

        /// <summary>
        /// Restarting on each keystroke means typing "abc" quickly gives a single search, 600 ms
        /// after the last key.
        /// </summary>
        private void tbLocalizar_TextChanged(object sender, EventArgs e) {
            timer.Stop();
            timer.Start();
        }

        /// <summary>
        /// Up and Down move focus to the grid and resend the key, so the selection moves there
        /// instead of the caret staying in the text box.
        /// </summary>
        private void tbLocalizar_KeyDown(object sender, KeyEventArgs e) {
            if (gridItens.RowCount == 0)
                return;

            switch (e.KeyCode) {
                case Keys.Up:
                    gridItens.Focus();
                    SendKeys.Send("{UP}");
                    break;
                case Keys.Down:
                    gridItens.Focus();
                    SendKeys.Send("{DOWN}");
                    break;
            }
            e.Handled = false;
        }

        /// <summary>
        /// The timer is stopped first so each pause in typing triggers only one search.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e) {
            try {
                timer.Stop();
                showWaitCursor();
                viewModel.TextoBusca = tbLocalizar.Text;
            } catch (Exception ex) {
                showMessage(ex);
            } finally {
                showDefaultCursor();
            }
        }

        /// <summary>
        /// Exports the grid as displayed, titled with the form's caption.
        /// </summary>
        private void mnExportarParaExcel_Click(object sender, EventArgs e) {
            try {
                showWaitCursor();
                XlsViewer.View(gridItens, Context.NomeDoAplicativo, Text);
            } catch (Exception ex) {
                showMessage(ex);
            } finally {
                showDefaultCursor();
            }
        }

        private void mnExportarParaPdf_Click(object sender, EventArgs e) {
            try {
                showWaitCursor();
                exportToPdf(gridItens, Text, null, Context.NomeDoAplicativo, false);
            } catch (Exception ex) {
                showMessage(ex);
            } finally {
                showDefaultCursor();
            }
        }

        /// <summary>
        /// The grid is redrawn only when the column dialog returns OK.
        /// </summary>
        private void mnSelecionarColunas_Click(object sender, EventArgs e) {
            var view = new FSelecionaColunas(GetType().Name, gridItens.Columns);
            if (view.ShowDialog() != DialogResult.OK)
                return;
            gridItens.Refresh();
        }

        private void mnExcluir_Click(object sender, EventArgs e) {
            int selectedIndex = DataGridFacilities.SelectedIndex(gridItens);
            viewModel.ExcluiItem(selectedIndex);
            DataGridFacilities.SelectRow(gridItens, selectedIndex);
            gridItens.Focus();
        }

        private void mnConsultarLog_Click(object sender, EventArgs e) {
            viewModel.ConsultaLog(DataGridFacilities.SelectedIndex(gridItens));
        }

        #endregion
    }
}
