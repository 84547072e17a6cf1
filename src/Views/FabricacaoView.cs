/*
 * Binds a Windows Forms dialog for one FabricacaoDTO to a FabricacaoViewModel and forwards user
 * actions to it. The constructor builds the controls and then the view model; view_Load sets data
 * sources, then bindings, and only then applies read-only mode. The public selection methods open
 * WPF windows modally, owned by this form's handle, and return null unless the user confirms. Grid
 * clicks, the Incluir and Excluir links and the Delete key all act on the view model's
 * MateriasPrimas list by grid row index.
 */
using GRBase.generico;
using PelviZa.Interfaces;
using PelviZa.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Forms;
using DataTransfer.DTO;
using Facilities.classes;

namespace PelviZa.Views
{
    public partial class FabricacaoView : GenericFormModal, IFabricacaoView
    {
        /// <summary>
        /// Receives this form in its constructor; every binding and handler below reads from or
        /// calls into it.
        /// </summary>
        private readonly FabricacaoViewModel viewModel;

        public FabricacaoView(FabricacaoDTO fabricacao, bool modoConsulta)
        {
            InitializeComponent();

            // Runs after InitializeComponent so the controls already exist; nothing is bound to
            // the view model until view_Load.
            viewModel = new FabricacaoViewModel(this, fabricacao, modoConsulta);
        }

        public override void AtribuiDataSources()
        {
            tbNomeDoLocalDeArmazenagemDoProduto.DataSource = viewModel.OpcoesDeLocaisDeArmazenagem;
            tbNomeDoProduto.DataSource = viewModel.OpcoesDeMateriasPrimas;
            // Replaces the designer's bindingSource, so grid row indexes are the indexes that the
            // click and delete handlers pass to the view model.
            gridMateriasPrimas.DataSource = viewModel.MateriasPrimas;
        }

        public override void AtribuiDataBindings()
        {
            lbId.DataBindings.Add("Text", viewModel, "Id");
            tbDataReferencia.TextBox.DataBindings.Add("Text", viewModel, "Data", true, DataSourceUpdateMode.OnPropertyChanged);
            tbNumeroProducao.DataBindings.Add("Text", viewModel, "NumeroProducao", true, DataSourceUpdateMode.OnPropertyChanged);
            // Update mode Never keeps typed lookup text from writing back; the chosen entry
            // reaches the view model through the SelectedId bindings instead.
            tbNomeDoLocalDeArmazenagemDoProduto.TextBox.DataBindings.Add("Text", viewModel, "NomeDoLocalDeArmazenagemDoProduto", true, DataSourceUpdateMode.Never);
            tbNomeDoProduto.TextBox.DataBindings.Add("Text", viewModel, "NomeDoProduto", true, DataSourceUpdateMode.Never);
            tbDescricaoDoLoteDeMateriaPrima.DataBindings.Add("Text", viewModel, "DescricaoDoLoteDoProduto", true, DataSourceUpdateMode.OnPropertyChanged);
            // With OnValidation the value is pushed while the control validates; the designer's
            // Validating handler was attached earlier, so it runs first and turns empty text into
            // "0" before parsing.
            tbQuantidadeDeProduto.DataBindings.Add("Text", viewModel, "QuantidadeDeProduto", true, DataSourceUpdateMode.OnValidation, null, "#,##0.00");
            // Display format: a total of 1234.5 shows as 1,234.50, with separators taken from the
            // current culture.
            lbQuantidadeTotalDeProduto.DataBindings.Add("Text", viewModel, "QuantidadeTotalDeProduto", true, DataSourceUpdateMode.OnPropertyChanged, null, "#,##0.00");

            tbNomeDoProduto.DataBindings.Add("SelectedId", viewModel, "IdProduto", true, DataSourceUpdateMode.OnPropertyChanged);
            tbNomeDoLocalDeArmazenagemDoProduto.DataBindings.Add("SelectedId", viewModel, "IdLocalDeArmazenagemDoProduto", true, DataSourceUpdateMode.OnPropertyChanged);

            lbRotuloId.DataBindings.Add("Visible", viewModel, "IsIdVisivel");
            lbId.DataBindings.Add("Visible", viewModel, "IsIdVisivel");
            lbNumeroDoLote.DataBindings.Add("Visible", viewModel, "IsNumeroDoLoteDeProdutoVisivel");
            panelLoteDeMateriaPrima.DataBindings.Add("Visible", viewModel, "IsNumeroDoLoteDeProdutoVisivel");
        }

        public override void AplicaModoConsulta()
        {
            base.AplicaModoConsulta(this);
            // The chained assignment disables both the Incluir and Excluir links.
            lbIncluir.Enabled = lbExcluir.Enabled = false;

            // Set after the base call, so the button stays usable as a close button whatever the
            // base mode does to it.
            btCancelar.Visible = true;
            btCancelar.Text = "Fechar";
        }

        public List<ItemDeEstoqueDTO> SelecionaItensDeEstoque(List<ItemDeEstoqueDTO> itensDeEstoque)
        {
            var selecaoDeItensDeEstoqueView = new GRBase.selecao.Views.SelecaoDeItensDeEstoqueView(itensDeEstoque);
            // Setting Owner to this form's handle ties the WPF window to the form, so it stays
            // above it while ShowDialog blocks.
            var helper = new WindowInteropHelper(selecaoDeItensDeEstoqueView) { Owner = this.Handle };
            selecaoDeItensDeEstoqueView.ShowDialog();

            // DialogResult is a nullable bool, so both false and null (closed without a result)
            // give null.
            if (!selecaoDeItensDeEstoqueView.DialogResult.GetValueOrDefault())
            {
                return null;
            }

            return selecaoDeItensDeEstoqueView.ItensSelecionados;
        }

        public LoteDeEstoqueDTO SelecionaLoteDeEstoque(ItemDeEstoqueDTO itemDeEstoque)
        {
            var selecaoDeLoteDeEstoqueView = new GRBase.Views.SelecaoDeLoteDeEstoqueView(itemDeEstoque);
            var helper = new WindowInteropHelper(selecaoDeLoteDeEstoqueView) { Owner = this.Handle };
            selecaoDeLoteDeEstoqueView.ShowDialog();

            if (!selecaoDeLoteDeEstoqueView.DialogResult.GetValueOrDefault())
            {
                return null;
            }

            return selecaoDeLoteDeEstoqueView.LoteSelecionado;
        }

        private void view_Load(object sender, EventArgs e)
        {
            // Data sources go before bindings, and read-only mode comes last so it acts on fully
            // bound controls.
            AtribuiDataSources();
            AtribuiDataBindings();

            if (viewModel.IsModoConsulta)
            {
                AplicaModoConsulta();
            }
        }

        private void btSalvar_Click(object sender, EventArgs e)
        {
            viewModel.Salva();
        }

        private void tbQuantidadeDeProduto_Validating(object sender, CancelEventArgs e)
        {
            // Empty text would fail to parse when the OnValidation binding pushes it, so it
            // becomes "0" first.
            if (string.IsNullOrEmpty(tbQuantidadeDeProduto.Text))
            {
                tbQuantidadeDeProduto.Text = "0";
            }
        }

        private void gridMateriasPrimas_KeyDown(object sender, KeyEventArgs e)
        {
            if (gridMateriasPrimas.SelectedCells.Count == 0) return;

            if (e.KeyCode == Keys.Delete)
            {
                // Reuses the link handler; the null EventArgs is fine because that handler ignores
                // its arguments.
                lbExcluir_Click(lbExcluir, null);
            }
        }

        private void gridMateriasPrimas_Leave(object sender, EventArgs e)
        {
            // Leaving the grid drops its selection; lbExcluir_Click returns early when no cell is
            // selected.
            gridMateriasPrimas.ClearSelection();
        }

        private void gridMateriasPrimas_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks arrive with index -1 and are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;

            var coluna = this.gridMateriasPrimas.Columns[e.ColumnIndex];

            var materiaPrima = this.viewModel.MateriasPrimas[e.RowIndex];

            if (materiaPrima == null) return;

            // Dispatch goes by DataPropertyName, so these cases must match the designer's column
            // property names; focus goes back to the grid after each selection.
            switch (coluna.DataPropertyName)
            {
                case "NomeDoItemDeEstoque":
                    materiaPrima.SelecionaItemDeEstoque();
                    this.gridMateriasPrimas.Focus();
                    break;

                case "NomeDoLocalDeArmazenagem":
                    materiaPrima.SelecionaLocalDeArmazenagem();
                    this.gridMateriasPrimas.Focus();
                    break;

                case "NumeroDoLote":
                    materiaPrima.SelecionaLoteDeEstoque();
                    this.gridMateriasPrimas.Focus();
                    break;

                default:
                    break;
            }
        }

        private void lbIncluir_Click(object sender, EventArgs e)
        {
            viewModel.IncluiMateriasPrimas();
            // Selects the grid's last row after the view model has added its entries.
            DataGridFacilities.SelectRow(gridMateriasPrimas, gridMateriasPrimas.RowCount - 1);
            gridMateriasPrimas.Focus();
        }

        private void lbExcluir_Click(object sender, EventArgs e)
        {
            if (gridMateriasPrimas.SelectedCells.Count == 0)
            {
                return;
            }
            // MultiSelect is off with CellSelect mode, so the first selected cell gives the one
            // selected row.
            int rowIndex = gridMateriasPrimas.SelectedCells[0].RowIndex;
            if (rowIndex < 0)
                return;

            viewModel.ExcluiMateriaPrima(rowIndex);
        }

        private void btSelecionarLoteDeProduto_Click(object sender, EventArgs e)
        {
            viewModel.SelecionaLoteDeEstoqueDeProduto();
        }
    }
}
