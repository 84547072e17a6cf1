/*
 * A modal form lists a material requisition's withdrawal items in a grid and hands saving, item
 * removal and weighing links to a view model built from the requisition and withdrawal passed in,
 * and from the form itself. On load, data sources, bindings and column visibility are applied in
 * that order.
 */
using System;
using System.Windows.Forms;
using DataTransfer.DTO;
using Facilities.classes;
using PelviZa.Interfaces;
using PelviZa.ViewModels;

namespace PelviZa.Views
{
    public partial class RetiradaDeMaterialView : GRBase.generico.GenericFormModal, IRetiradaDeMaterialView
    {
        private readonly RetiradaDeMaterialViewModel viewModel;

        public RetiradaDeMaterialView(RequisicaoDeMaterialDTO requisicao, RetiradaDeMaterialDTO retirada)
        {
            InitializeComponent();
            viewModel = new RetiradaDeMaterialViewModel(this, requisicao, retirada);
        }

        /// <summary>
        /// Grid edits go straight into the view model's Detalhes items.
        /// </summary>
        public override void AtribuiDataSources() => gridMovimentos.DataSource = viewModel.Detalhes;

        public override void AtribuiDataBindings()
        {
            this.lbIdRequisicao.DataBindings.Add("Text", viewModel, "IdRequisicao");
            // With OnPropertyChanged, the view model's Data changes on every edit of the box, not
            // only when focus leaves it.
            this.tbData.TextBox.DataBindings.Add("Text", viewModel, "Data", true, DataSourceUpdateMode.OnPropertyChanged);
            // Unlike the other bindings, this one reads a property of the form itself.
            this.lbTeclasDeAtalho.DataBindings.Add("Text", this, "TextoTeclasDeAtalho");
            this.ckRecibo.DataBindings.Add("Checked", viewModel, "GerarRecibo", true, DataSourceUpdateMode.OnPropertyChanged);
        }

        public override void AtribuiPermissoes()
        {
            // A single flag, IsPesagemVisivel, shows or hides both weighing columns and also gates
            // the F5 shortcut in KeyUp.
            this.gridMovimentos.Columns["EnderecoDeEstoque"].Visible = viewModel.IsEnderecoDeEstoqueVisivel;
            this.gridMovimentos.Columns["IsEntregaDireta"].Visible = viewModel.IsPesagemVisivel;
            this.gridMovimentos.Columns["DescricaoDaPesagem"].Visible = viewModel.IsPesagemVisivel;
        }

        public void GeraRecibo()
        {
            try
            {
                showWaitCursor();
                // The PDF is built from the view model's requisition and withdrawal and written to
                // a file, and the returned path is opened in the viewer.
                var caminho = FileWriter.Write(PelviZa.PdfBuilders.ReciboDeMovimentacaoDeEstoquePdfBuilder.GeraPdf(new ReciboDeMovimentacaoDeEstoqueViewModel(viewModel.Requisicao, viewModel.Retirada)));
                PdfUtility.PdfViewer.View(caminho);
            }
            catch (Exception exception)
            {
                showMessage(exception);
            }
            finally
            {
                showDefaultCursor();
            }
        }

        private void removeItem()
        {
            if (gridMovimentos.SelectedCells.Count == 0) return;
            // Delete is ignored while a cell is being edited, so clearing cell text does not
            // remove the row.
            if (gridMovimentos.IsCurrentCellInEditMode) return;
            viewModel.ExcluiItem(DataGridFacilities.SelectedIndex(gridMovimentos));
            // Focus returns to the grid so further Delete or F5 presses reach it.
            gridMovimentos.Focus();
        }

        private void view_Load(object sender, EventArgs e)
        {
            AtribuiDataSources();
            AtribuiDataBindings();
            AtribuiPermissoes();
        }

        /// <summary>
        /// Clearing the initial selection means Delete and F5 do nothing until the user picks a
        /// cell.
        /// </summary>
        private void view_Shown(object sender, EventArgs e) => this.gridMovimentos.ClearSelection();

        private void btSalvar_Click(object sender, EventArgs e)
        {
            // Disabling the button blocks a second save from a repeated click or Enter while
            // SalvaRetirada runs; a save that closes the dialog leaves it disabled, so a click
            // queued meanwhile does nothing.
            btSalvar.Enabled = false;
            try
            {
                viewModel.SalvaRetirada();
            }
            finally
            {
                // If SalvaRetirada throws while DialogResult is still None, the button is
                // re-enabled and the exception still leaves the handler.
                btSalvar.Enabled = DialogResult == DialogResult.None;
            }
        }

        private void gridMovimentos_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            showMessage("Valor incorreto!");
            // Setting ThrowException to false stops the grid from raising the error.
            e.ThrowException = false;
        }

        private void gridMovimentos_KeyUp(object sender, KeyEventArgs e)
        {
            if (gridMovimentos.SelectedCells.Count == 0) return;

            switch (e.KeyCode)
            {
                case Keys.Delete when e.Modifiers == Keys.None:
                    removeItem();
                    break;

                // F5 links a weighing to the row of the first selected cell.
                case Keys.F5 when e.Modifiers == Keys.None && viewModel.IsPesagemVisivel:
                    var selectedRowIndex = gridMovimentos.SelectedCells[0].RowIndex;
                    viewModel.VinculaPesagem(selectedRowIndex);
                    break;
            }
        }

        private void gridMovimentos_Leave(object sender, EventArgs e) => this.gridMovimentos.ClearSelection();

        private void gridMovimentos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on a header reports an index of -1, so it is skipped here.
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            if (this.gridMovimentos.Columns[e.ColumnIndex].Name != "DescricaoDaPesagem") return;

            var selectedRowIndex = gridMovimentos.SelectedCells[0].RowIndex;
            viewModel.VinculaPesagem(selectedRowIndex);
        }
    }
}
