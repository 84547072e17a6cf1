/*
 * Sets up a dialog for returning materials on top of DevolucaoDeMaterialViewModel, which is built
 * with this view as its first argument. The grid, the request label, the date box and the receipt
 * box are all bound to the ViewModel, so edits go straight into it. Row removal and weighing links
 * are handed to it by row index. Salvar first commits any cell still being edited and then asks
 * the ViewModel to save. The receipt PDF is built from the ViewModel's request and return.
 */
using System;
using System.Windows.Forms;
using DataTransfer.DTO;
using Facilities.classes;
using GRBase.components;
using GRBase.generico;
using GRBase.grid;
using PelviZa.Interfaces;
using PelviZa.ViewModels;

namespace PelviZa.Views
{
    /// <summary>
    /// Return of withdrawn materials, over DevolucaoDeMaterialViewModel: the date, a row per
    /// material with the quantity to return (DEL removes a row; F5 or a double-click on the ticket
    /// links a weighing), and "Gerar recibo". Salvar posts the return.
    /// </summary>
    public class DevolucaoDeMaterialView : GenericFormModal, IDevolucaoDeMaterialView
    {
        private readonly DevolucaoDeMaterialViewModel viewModel;
        private readonly Label lbIdRequisicao = new Label { Name = "lbIdRequisicao", AutoSize = true };
        private readonly DateTextBox tbData = new DateTextBox { Name = "tbData", Width = 100 };
        private readonly CheckBox ckRecibo = new CheckBox { Name = "ckRecibo", Text = "Gerar recibo", AutoSize = true };
        private readonly DataGridView gridMovimentos = Grade.Cria("gridMovimentos");

        public DevolucaoDeMaterialView(RequisicaoDeMaterialDTO requisicao, DevolucaoDeMaterialDTO devolucao)
        {
            // The ViewModel must exist before the grid is configured, because the column
            // visibility and the data source below both read from it.
            viewModel = new DevolucaoDeMaterialViewModel(this, requisicao, devolucao);
            Text = "042 - Devolução de materiais";
            // A fixed 760 by 240 size is used instead of docking, so the grid fits as one field
            // among the others in the layout.
            gridMovimentos.Dock = DockStyle.None;
            gridMovimentos.Width = 760;
            gridMovimentos.Height = 240;
            // The grid is made editable with cell selection so a single Quantidade cell can be
            // typed into; the loop below locks all the other columns.
            gridMovimentos.ReadOnly = false;
            gridMovimentos.SelectionMode = DataGridViewSelectionMode.CellSelect;
            gridMovimentos.Columns.AddRange(
                Grade.Coluna(nameof(DevolucaoDeMaterialViewModel.Detalhe.IdItem), "Código"),
                Grade.Coluna(nameof(DevolucaoDeMaterialViewModel.Detalhe.NomeDoItem), "Nome"),
                Grade.Coluna(nameof(DevolucaoDeMaterialViewModel.Detalhe.EnderecoDeEstoque), "Endereço"),
                Grade.Coluna(nameof(DevolucaoDeMaterialViewModel.Detalhe.DescricaoDaPesagem), "Ticket de Pesagem"),
                Grade.Coluna(nameof(DevolucaoDeMaterialViewModel.Detalhe.NomeDaUnidade), "Unidade"),
                Grade.Coluna(nameof(DevolucaoDeMaterialViewModel.Detalhe.Quantidade), "Quantidade", "N4"));
            // Only the Quantidade column stays writable; the code, name, address, ticket and unit
            // columns become read-only.
            foreach (DataGridViewColumn coluna in gridMovimentos.Columns)
                coluna.ReadOnly = coluna.Name != nameof(DevolucaoDeMaterialViewModel.Detalhe.Quantidade);
            // The stock-address and weighing-ticket columns show only when the ViewModel says they
            // apply.
            gridMovimentos.Columns["EnderecoDeEstoque"].Visible = viewModel.IsEnderecoDeEstoqueVisivel;
            gridMovimentos.Columns["DescricaoDaPesagem"].Visible = viewModel.IsPesagemVisivel;
            gridMovimentos.DataSource = viewModel.Detalhes;
            // A value the grid cannot convert, such as letters typed into Quantidade, shows a
            // short message instead of the grid's default error dialog, and ThrowException false
            // keeps the exception from being rethrown.
            gridMovimentos.DataError += (s, e) =>
            {
                showMessage("Valor incorreto!");
                e.ThrowException = false;
            };
            gridMovimentos.KeyUp += gridMovimentos_KeyUp;
            gridMovimentos.CellDoubleClick += (s, e) =>
            {
                // Header cells report index -1, so these checks skip them; only a double-click on
                // a body cell of the ticket column links a weighing to that row.
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && gridMovimentos.Columns[e.ColumnIndex].Name == "DescricaoDaPesagem")
                    viewModel.VinculaPesagem(e.RowIndex);
            };
            lbIdRequisicao.DataBindings.Add("Text", viewModel, "IdRequisicao");
            // The date and the receipt box push to the ViewModel on every change rather than when
            // focus leaves, so their values are already current when Salvar is clicked.
            tbData.TextBox.DataBindings.Add("Text", viewModel, "Data", true, DataSourceUpdateMode.OnPropertyChanged);
            ckRecibo.DataBindings.Add("Checked", viewModel, "GerarRecibo", true, DataSourceUpdateMode.OnPropertyChanged);
            // Empty captions place the grid, the hint and the check box below the date without a
            // label of their own.
            MontaCampos(btSalvar_Click, (string.Empty, lbIdRequisicao), ("Data da devolução: *", tbData), (string.Empty, gridMovimentos),
                (string.Empty, new Label { Text = "Utilize DEL para remover da lista os materiais que não deseja devolver agora", AutoSize = true }), (string.Empty, ckRecibo));
            ((Button)AcceptButton).Text = "&Salvar";
        }

        public void GeraRecibo()
        {
            try
            {
                showWaitCursor();
                // The receipt is built from the ViewModel's current request and return, written to
                // a file and opened in the PDF viewer. Any failure is shown as a message, and the
                // default cursor comes back in every case.
                PdfUtility.PdfViewer.View(FileWriter.Write(PdfBuilders.ReciboDeMovimentacaoDeEstoquePdfBuilder.GeraPdf(new ReciboDeMovimentacaoDeEstoqueViewModel(viewModel.Requisicao, viewModel.Devolucao))));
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

        private void btSalvar_Click(object sender, EventArgs e)
        {
            // EndEdit commits a Quantidade cell that is still being typed; without it, the last
            // edit would not reach its bound row before the save.
            gridMovimentos.EndEdit();
            viewModel.SalvaDevolucao();
        }

        private void gridMovimentos_KeyUp(object sender, KeyEventArgs e)
        {
            // Keys are ignored while a cell is in edit mode, so Delete erases text rather than the
            // row. They are also ignored when no cell is current or any modifier is held.
            if (gridMovimentos.CurrentCell == null || gridMovimentos.IsCurrentCellInEditMode || e.Modifiers != Keys.None)
                return;
            if (e.KeyCode == Keys.Delete)
                viewModel.ExcluiItem(gridMovimentos.CurrentCell.RowIndex);
            else if (e.KeyCode == Keys.F5 && viewModel.IsPesagemVisivel)
                viewModel.VinculaPesagem(gridMovimentos.CurrentCell.RowIndex);
        }
    }
}
