/*
 * Dialog for editing one material requisition item: the form builds its controls, and on Load
 * first fills the stock item, fixed asset, destination and specialty lists from the view model,
 * then binds each field and each visibility or enabled flag to view model properties. From then on
 * the view model drives the form through these bindings, and button clicks are passed on to it.
 * The view model receives this form as IItemDeRequisicaoDeMaterialView, so it can ask the form to
 * open the batch picker.
 */
namespace PelviZa.Views
{
    using DataTransfer.DTO;
    using GRBase.components;
    using GRBase.generico;
    using PelviZa.Interfaces;
    using PelviZa.ViewModels;
    using GRBase;
    using GRBase.Views;
    using Presentation.Infra;
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Forms;
    using System.Windows.Interop;

    public partial class ItemDeRequisicaoDeMaterialView : GenericFormModal, IItemDeRequisicaoDeMaterialView
    {
        private readonly ItemDeRequisicaoDeMaterialViewModel viewModel;

        public ItemDeRequisicaoDeMaterialView(RequisicaoDeMaterialDTO.Item item, RequisicaoDeMaterialDTO requisicao)
        {
            this.InitializeComponent();

            // The view model is created after InitializeComponent, so the controls exist, but no
            // binding is attached until Load.
            this.viewModel = new ItemDeRequisicaoDeMaterialViewModel(this, item, requisicao);
        }

        public override void AtribuiDataSources()
        {
            this.lookupItemDeEstoque.DataSource = this.viewModel.ItensDeEstoque;
            this.cbDestino.Items.AddRange(this.viewModel.Destinos.ToArray());
            this.lookupItemDoImobilizado.DataSource = this.viewModel.ItensDeImobilizado;
            this.cbEspecialidade.Items.AddRange(this.viewModel.Especialidades.ToArray());
        }

        /// <summary>
        /// Display-only values (lookup texts, unit abbreviation, batch description) use
        /// DataSourceUpdateMode.Never, so they flow only from the view model to the control.
        /// </summary>
        public override void AtribuiDataBindings()
        {
            this.tbGtin.DataBindings.Add("Text", this.viewModel, "Gtin", true, DataSourceUpdateMode.OnValidation);
            this.lookupItemDeEstoque.DataBindings.Add("SelectedId", this.viewModel, "IdItemDeEstoque", true, DataSourceUpdateMode.OnPropertyChanged);
            this.lookupItemDeEstoque.TextBox.DataBindings.Add("Text", this.viewModel, "NomeDoItemDeEstoque", true, DataSourceUpdateMode.Never);
            this.ckListarApenasItensDisponiveis.DataBindings.Add("Checked", this.viewModel, "ListarApenasItensDisponiveis", true, DataSourceUpdateMode.OnPropertyChanged);
            this.lbAbreviaturaDaUnidadeDeMedida.DataBindings.Add("Text", this.viewModel, "AbreviaturaDaUnidadeDeMedida", true, DataSourceUpdateMode.Never);
            // The format shows two to four decimals to match AllowedDecimalPlaces = 4: with comma
            // grouping, 1234.5 shows as "1,234.50" and 1.23456 as "1.2346".
            this.tbQuantidade.DataBindings.Add("Text", this.viewModel, "Quantidade", true, DataSourceUpdateMode.OnPropertyChanged, null, "#,##0.00##");
            this.tbNomeDaContaDebito.DataBindings.Add("Text", this.viewModel, "NomeDaContaDebito");
            this.cbDestino.DataBindings.Add("Text", this.viewModel, "Destino", true, DataSourceUpdateMode.OnPropertyChanged);
            this.lookupItemDoImobilizado.TextBox.DataBindings.Add("Text", this.viewModel, "DescricaoDoItemDeImobilizado", true, DataSourceUpdateMode.Never);
            this.lookupItemDoImobilizado.DataBindings.Add("SelectedId", this.viewModel, "IdItemDeImobilizado", true, DataSourceUpdateMode.OnPropertyChanged);
            // Always two decimals here: 12345.678 shows as "12,345.68".
            this.tbLeituraHorimetro.DataBindings.Add("Text", this.viewModel, "LeituraHorimetro", true, DataSourceUpdateMode.OnValidation, null, "#,###,##0.00");
            this.cbEspecialidade.DataBindings.Add("Text", this.viewModel, "Especialidade", true, DataSourceUpdateMode.OnValidation);
            this.tbDescricaoDoLote.DataBindings.Add("Text", this.viewModel, "DescricaoDoLote", true, DataSourceUpdateMode.Never);
            // The Visible and Enabled bindings let the view model show or hide the GTIN, fixed
            // asset, meter reading, availability filter and batch rows.
            this.lbGtin.DataBindings.Add("Visible", this.viewModel, "IsGtinVisivel");
            this.tbGtin.DataBindings.Add("Visible", this.viewModel, "IsGtinVisivel");
            this.lbVinculacao.DataBindings.Add("Visible", this.viewModel, "IsItemDeImobilizadoVisivel");
            this.panelItemDeImobilizado.DataBindings.Add("Visible", this.viewModel, "IsItemDeImobilizadoVisivel");
            this.lbLeituraHorimetro.DataBindings.Add("Visible", this.viewModel, "IsLeituraHorimetroVisivel");
            this.tbLeituraHorimetro.DataBindings.Add("Visible", this.viewModel, "IsLeituraHorimetroVisivel");
            this.ckListarApenasItensDisponiveis.DataBindings.Add("Visible", this.viewModel, "IsListarApenasItensDisponiveisVisivel");
            this.lbLote.DataBindings.Add("Visible", this.viewModel, "IsLoteVisivel");
            this.panelLote.DataBindings.Add("Visible", this.viewModel, "IsLoteVisivel");
            this.lookupItemDeEstoque.DataBindings.Add("Enabled", this.viewModel, "IsItemDeEstoqueHabilitado");
        }

        public LoteDeEstoqueDTO SelecionaLoteDeEstoque(ItemDeEstoqueDTO itemDeEstoque)
        {
            var view = new SelecaoDeLoteDeEstoqueView(itemDeEstoque);
            // The picker is a WPF window, so its owner is set through the interop helper to this
            // form's handle so that it stays on top of this dialog.
            new WindowInteropHelper(view).Owner = this.Handle;
            view.ShowDialog();
            // DialogResult is a nullable bool here, so both false and null count as no selection
            // and return null.
            if (view.DialogResult != true) return null;

            return view.LoteSelecionado;
        }

        /// <summary>
        /// Data sources are filled before bindings are added, so the Destino combo already holds
        /// its items when the bound text is applied and can select the matching one.
        /// </summary>
        private void view_Load(object sender, EventArgs e)
        {
            this.AtribuiDataSources();
            this.AtribuiDataBindings();
        }

        /// <summary>
        /// Only tbQuantidade uses this handler. Empty or whitespace-only text is replaced with "0"
        /// (for example "  " becomes "0"), so the bound Quantidade never receives a blank value.
        /// </summary>
        private void numericTextBox_Validating(object sender, CancelEventArgs e)
        {
            NumericTextBox numericTextBox = sender as NumericTextBox;
            if (numericTextBox.Text == null || numericTextBox.Text.Trim().Length == 0)
            {
                numericTextBox.Text = "0";
            }
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            this.viewModel.Salva();
        }

        private void cbDestino_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The guard skips the write while no binding exists, such as before
            // AtribuiDataBindings runs.
            if (this.cbDestino.DataBindings.Count > 0)
            {
                // Pushes the new selection into Destino as soon as it changes.
                this.cbDestino.DataBindings["Text"].WriteValue();
            }
        }

        private void btSelecionarContaContabil_Click(object sender, EventArgs e)
        {
            this.viewModel.SelecionaContaDebito();
        }

        private void btSelecionarLote_Click(object sender, EventArgs e)
        {
            this.viewModel.SelecionaLoteDeEstoque();
        }
    }
}
