/*
 * Windows Forms screen that lists material requisitions in a read-only grid and forwards every
 * toolbar, menu, keyboard and search action to a RequisicoesDeMateriaisViewModel, which is built
 * with this form as its view. Row-based actions pass only the grid's selected index, so the view
 * model resolves which requisition is meant. In the other direction, the view model calls back
 * through IRequisicoesDeMateriaisView to open modal dialogs for filters, requisitions,
 * withdrawals, returns, service-order selection and balances, and reads each dialog's OK result.
 * On load the form refreshes shared caches, applies saved column preferences and permissions, and
 * then binds the grid.
 */
using DataTransfer.DTO;
using DataTransfer.Proxy;
using Facilities;
using Facilities.Caches;
using Facilities.classes;
using GRBase.generico;
using GRBase.selecao;
using PelviZa.Interfaces;
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using PelviZa.ViewModels;

namespace PelviZa.Views
{
    public partial class RequisicoesDeMateriaisView : GenericFormChild, IRequisicoesDeMateriaisView
    {
        /// <summary>
        /// Created once in the constructor and used by every handler below; the view model receives
        /// this form so it can call the dialog methods of IRequisicoesDeMateriaisView.
        /// </summary>
        readonly RequisicoesDeMateriaisViewModel viewModel;

        public RequisicoesDeMateriaisView()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so every control already exists when the view model
            // receives the form.
            this.viewModel = new RequisicoesDeMateriaisViewModel(this);
        }

        /**
         * 
         * Dados da viewModel
         * 
         */
        #region Dados da viewModel

        public override void AtribuiDataSources()
        {
            // Replaces the designer's binding to bindingSource with the view model's own
            // collection. From here on, the grid shows whatever that collection holds.
            this.grid.DataSource = this.viewModel.Requisicoes;
        }
        #endregion

        /**
         * 
         * Funcionalidade indispensavel para os elementos da view: form e grid
         *  
         */
        #region Codigo indispensavel

        public override void AtribuiPermissoes()
        {
            // The service-order inclusion entry is shown only when the system parameter "VERTICAL"
            // equals "Agrícola". The next lines can still enable it while it stays hidden.
            this.mnIncluirDeOrdemDeServico.Visible = Cache.ParametroDeSistemaCache.ValorDeParametro("VERTICAL") == "Agrícola";
            // Each action is enabled from its own access code. The keyboard shortcuts and
            // double-click check these Enabled flags, so a denied permission also blocks the
            // shortcut.
            this.btIncluir.Enabled = Login.PodeAcessar(73);
            this.mnIncluirDeOrdemDeServico.Enabled = Login.PodeAcessar(73);
            this.btAlterar.Enabled = Login.PodeAcessar(74);
            this.mnExcluir.Enabled = Login.PodeAcessar(75);
            this.btAprovar.Enabled = Login.PodeAcessar(76);
            this.btLancarRetirada.Enabled = Login.PodeAcessar(77);
            this.mnLancarDevolucao.Enabled = Login.PodeAcessar(78);
            this.btEncerrar.Enabled = Login.PodeAcessar(79);
        }

        #endregion

        /**
         * 
         * Métodos da IRequisicoesDeMateriaisView (interface)
         * 
         */
        #region Métodos da IRequisicoesDeMateriaisView

        public bool EditaFiltro(FiltroDeRequisicoesDeMateriaisDTO filtro)
        {
            // The using block disposes the filter dialog after it closes. The method returns true
            // only when it closed with OK, and the view model decides whether to apply the edited
            // filter.
            using (var view = new FFiltroRequisicoesDeMateriais(filtro))
            {
                view.Owner = this;
                view.ShowDialog();
                return (view.DialogResult == DialogResult.OK);
            }
        }

        public bool EditaRequisicao(RequisicaoDeMaterialDTO requisicao)
        {
            using (var view = new RequisicaoDeMaterialView(requisicao))
            {
                view.Owner = this;
                view.ShowDialog();
                return (view.DialogResult == DialogResult.OK);
            }
        }

        /// <summary>
        /// Same contract as EditaRequisicao: the dialog is shown modally over this form, and any
        /// result other than OK returns false.
        /// </summary>
        public bool EditaRetirada(RequisicaoDeMaterialDTO requisicao,RetiradaDeMaterialDTO retirada)
        {
            var view = new RetiradaDeMaterialView(requisicao,retirada);
            view.Owner = this;
            view.ShowDialog();
            return (view.DialogResult == DialogResult.OK);
        }

        public bool EditaDevolucao(RequisicaoDeMaterialDTO requisicao, DevolucaoDeMaterialDTO devolucao)
        {
            var view = new DevolucaoDeMaterialView(requisicao, devolucao);
            view.Owner = this;
            view.ShowDialog();
            return (view.DialogResult == DialogResult.OK);
        }

        /// <summary>
        /// Returns null when the user cancels and the dialog's selected orders on OK, so callers
        /// must treat null as "abort".
        /// </summary>
        public List<OrdemDeServicoProxy> SelecionaOrdens(List<OrdemDeServicoProxy> ordens)
        {
            var view = new FSelecionaOrdemDeServico(ordens, true);
            view.Owner = this;
            view.ShowDialog();
            if (view.DialogResult != DialogResult.OK)
            {
                return null;
            }
            else
            {
                return view.OrdensSelecionadas;
            }
        }

        /// <summary>
        /// Shows the balance modally and returns nothing. Control comes back only after the user
        /// closes that window.
        /// </summary>
        public void ApresentaBalancoDeRequisicao(int idRequisicao)
        {
            var view = new FBalancoDeRequisicaoDeMaterial(idRequisicao);
            view.Owner = this;
            view.ShowDialog();
        }

        #endregion


        /**
         * 
         * Ao carregar a view
         *  
         */
        #region Evento Load
        private void view_Load(object sender, EventArgs e)
        {
            // Refreshes the units, stock groups, stock items, agricultural years and storage
            // locations caches before anything is shown.
            Cache.Atualiza(new List<CacheBase>
            {
                Cache.UnidadeDeMedidaCache,
                Cache.GrupoDeEstoqueCache,
                Cache.ItemDeEstoqueCache,
                Cache.AnoAgricolaCache,
                Cache.LocalDeArmazenagemCache
            });
            // Column visibility and layout preferences are stored under the form's type name, the
            // same key the column-selection dialog uses.
            PreferenciasDeColunasCache.AplicaPreferencias(this.GetType().Name, this.grid.Columns);
            this.AtribuiPermissoes();
            // Binding happens last, after columns and permissions are set up.
            this.AtribuiDataSources();
        }
        #endregion

        /**
         * 
         * Teclas de Atalho no form, ou equivalentes
         *  
         */
        #region Teclas de Atalho

        private void view_KeyDown(object sender, KeyEventArgs e)
        {

            // The form has KeyPreview set, so these keys are handled here before the focused
            // control sees them. F6 and F7 are handled separately as shortcut keys of the export
            // menu items.
            switch (e.KeyCode)
            {
                case Keys.Insert:

                    // Insert only counts when no modifier is held, so Shift+Insert or Ctrl+Insert
                    // is left alone. It is also ignored while inclusion is not permitted.
                    if (e.Modifiers != 0 || !this.btIncluir.Enabled) break;

                    this.btIncluir_Click(this.btIncluir, e);
                    return;

                // Unlike Insert, F2 does not check modifiers, so Shift+F2 also opens the edit.
                case Keys.F2:
                    if (!this.btAlterar.Enabled) return;
                    this.btAlterar_Click(this.btAlterar, e);
                    return;

                case Keys.F3:
                    if (!this.btLancarRetirada.Enabled) return;
                    // A null EventArgs is passed here. btLancarRetirada_Click never reads its
                    // arguments.
                    this.btLancarRetirada_Click(this.btLancarRetirada, null);
                    return; 

                // Refresh is not gated by any permission.
                case Keys.F5:
                    this.btAtualizar_Click(this.btAtualizar, null);
                    return;

                // Escape closes the form no matter which control has focus.
                case Keys.Escape:
                    this.Close();
                    return;
            }
        }

        #endregion

        /**
         * 
         * AddClick
         *  
         */
        #region AddClick
        private void btIncluir_Click(object sender, EventArgs e)
        {
            this.viewModel.IncluiRequisicao();
            // Selects the last row of the grid. With 10 rows, for example, index 9 is selected.
            // The new requisition is expected to be appended at the end.
            DataGridFacilities.SelectRow(this.grid, this.grid.RowCount - 1);
        }
        #endregion

        /**
         * 
         * EditClick
         *  
         */
        #region EditClick
        private void btAlterar_Click(object sender, EventArgs e)
        {
            // Passes only the selected row index; the view model maps it to a requisition and
            // calls EditaRequisicao back on this form.
            this.viewModel.AlteraRequisicao(DataGridFacilities.SelectedIndex(this.grid));
        }
        #endregion

        /**
         * 
         * Aprova Requisição
         *  
         */
        #region Aprova Requisição
        private void btAprovar_Click(object sender, EventArgs e)
        {
            this.viewModel.AprovaRequisicao(DataGridFacilities.SelectedIndex(this.grid));
        }
        #endregion

        /**
         * 
         * Encerra Requisição
         *  
         */
        #region Encerra Requisição
        private void btEncerrar_Click(object sender, EventArgs e)
        {
            this.viewModel.EncerraRequisicao(DataGridFacilities.SelectedIndex(this.grid));
        }
        #endregion

        /**
         * 
         * Filtrar
         *  
         */
        #region Filtrar
        private void btFiltrar_Click(object sender, EventArgs e)
        {
            this.viewModel.FiltraRequisicoes();
        }
        #endregion

        /**
         * 
         * Atualiza as Requisições
         *  
         */
        #region AtualizaRequisicoes
        private void btAtualizar_Click(object sender, EventArgs e)
        {
            this.viewModel.AtualizaRequisicoes();
        }
        #endregion

        #region btVisualizarRequisicaoEmPdf_Click
        private void btVisualizarRequisicaoEmPdf_Click(object sender, EventArgs e)
        {
            this.viewModel.VisualizaRequisicaoEmPdf(DataGridFacilities.SelectedIndex(grid));
        }

        #endregion

        /**
         * 
         * grid sort
         *  
         */
        #region grid sort

        private void grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Most columns are NotSortable in the designer, so the grid does not sort itself.
            // Sorting is delegated to the view model by the column's bound property name, such as
            // "DataDeEmissao".
            this.viewModel.OrdenaRequisicoes(this.grid.Columns[e.ColumnIndex].DataPropertyName);
        }

        #endregion

        /**
         * 
         * Duplo clique
         *  
         */
        #region Duplo clique
        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-click edits the selected row, not the clicked cell, and fires on any cell. It
            // is gated on the button's Enabled, like F2.
            if (this.btAlterar.Enabled) this.btAlterar_Click(this.btAlterar, e);
        }

        #endregion

        /**
         * 
         * Lança Retirada
         *  
         */
        #region Lança Retirada
        private void btLancarRetirada_Click(object sender, EventArgs e)
        {
            this.viewModel.LancaRetirada(DataGridFacilities.SelectedIndex(this.grid));
        }
        #endregion

        /**
         * 
         * Localizar tempo real
         *  
         */
        #region Localizar tempo real

        private void tbLocalizar_TextChanged(object sender, EventArgs e)
        {
            // Restarting the 750 ms timer on every keystroke debounces the search. If "abc" is
            // typed quickly, only one search for "abc" runs, 750 ms after the last key.
            this.timer.Stop();
            this.timer.Start();
        }

        private void tbLocalizar_KeyDown(object sender, KeyEventArgs e)
        {
            // With no rows there is nothing to move to, so arrow keys stay in the text box.
            if (this.grid.RowCount == 0) return;

            switch (e.KeyCode)
            {
                case Keys.Down: 
                    this.grid.Focus();
                    // Moves focus to the grid and replays the arrow key there, so the selection
                    // moves one row and focus remains in the grid.
                    SendKeys.Send("{DOWN}");
                    break;
                case Keys.Up:
                    this.grid.Focus();
                    SendKeys.Send("{UP}");
                    break;
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Stopping first makes each debounced search run once instead of repeating every
                // 750 ms.
                this.timer.Stop();
                this.showWaitCursor();
                // Searches with the text as it is when the timer fires, not as it was at the first
                // keystroke.
                this.viewModel.ProcuraRequisicoes(this.tbLocalizar.Text);
            }
            catch (Exception erro)
            {
                this.showMessage(erro);
            }
            finally
            {
                // Runs after success or a shown error, so the wait cursor never stays on.
                this.showDefaultCursor();
            }

        }
        #endregion

        /**
         * 
         * Exportar
         *  
         */
        #region Exportar
        private void mnExportarParaExcel_Click(object sender, EventArgs e)
        {
            try
            {
                this.showWaitCursor();
                // Exports what the grid currently displays, labelled with the application name and
                // this form's title.
                ExcelUtility.XlsViewer.View(this.grid, Presentation.Infra.Context.Context.NomeDoAplicativo, this.Text);
            }
            catch (Exception erro)
            {
                this.showMessage(erro);
            }
            finally
            {
                showDefaultCursor();
            }
        }

        private void mnExportarParaPdf_Click(object sender, EventArgs e)
        {
            try
            {
                using (var fConfigura = new FConfiguraImpressao())
                {
                    // Cancelling the print settings returns before any work. The finally block
                    // still resets the cursor.
                    if (fConfigura.ShowDialog() != DialogResult.OK) return;
                    this.showWaitCursor();
                    // The paper choice is passed as the combo box's index, not its text.
                    int papel = fConfigura.cbPapel.SelectedIndex;
                    // Landscape is chosen only when the orientation text is exactly "Paisagem";
                    // any other text gives portrait.
                    bool landscape = fConfigura.cbOrientacao.Text == "Paisagem";

                    // The PDF is built from the grid, written out by FileWriter, and the written
                    // result is handed to the viewer, in that order.
                    PdfUtility.PdfViewer.View(FileWriter.Write(
                        PdfUtility.PdfBuilder.Build(
                            papel,
                            this.grid,
                            this.Text,
                            null,
                            Presentation.Infra.Context.Context.NomeDoAplicativo,
                            landscape)));
                }
            }
            catch (Exception erro)
            {
                this.showMessage(erro);
            }
            finally
            {
                this.showDefaultCursor();
            }
        }

        #endregion

        /**
         * 
         * Mais ações
         *  
         */
        #region Mais ações

        private void mnConsultarBalanco_Click(object sender, EventArgs e)
        {
            this.viewModel.ConsultaBalanco(DataGridFacilities.SelectedIndex(this.grid));
        }

        private void mnSelecionarColunas_Click(object sender, EventArgs e)
        {
            // The dialog edits the preferences under the same type-name key that view_Load
            // applies, and it is disposed before the grid is refreshed.
            using (var view = new FSelecionaColunas(this.GetType().Name, this.grid.Columns))
                if (view.ShowDialog() != DialogResult.OK) return;
            // Repaints only after an OK, so the grid reflects the new column choices.
            this.grid.Refresh();
        }

        private void mnConsultarLog_Click(object sender, EventArgs e)
        {
            this.viewModel.ConsultaLog(DataGridFacilities.SelectedIndex(this.grid));
        }

        #endregion

        /**
         * 
         * Excluir Requisição
         *  
         */
        #region Excluir Requisição
        private void mnExcluir_Click(object sender, EventArgs e)
        {
            this.viewModel.ExcluiRequisicao(DataGridFacilities.SelectedIndex(this.grid));
        }
        #endregion

        /**
         * 
         * Inclui a partir de OS
         *  
         */
        #region Inclui a partir de OS

        private void mnIncluirDeOrdemDeServico_Click(object sender, EventArgs e)
        {
            this.viewModel.IncluiRequisicaoAPartirDeOrdemDeServico();
            // Like btIncluir_Click, this selects the last row after the view model adds the
            // requisition built from the chosen service orders.
            DataGridFacilities.SelectRow(this.grid, this.grid.RowCount - 1);
        }

        #endregion

        /**
         * 
         * lança devolução
         *  
         */
        #region lança devolução

        private void mnLancarDevolucao_Click(object sender, EventArgs e)
        {
            this.viewModel.LancaDevolucao(DataGridFacilities.SelectedIndex(this.grid));
        }

        #endregion

        /**
         * 
         * Reabre Requisição
         *  
         */
        #region Reabre Requisição

        private void mnReabrir_Click(object sender, EventArgs e)
        {
            // Reopening, like the other row actions, acts on the selected index. Whether reopening
            // is allowed is decided by the view model.
            this.viewModel.ReabreRequisicao(DataGridFacilities.SelectedIndex(this.grid));
        }
        #endregion


    }
}
