/*
 * Lays out the technical-loss entry dialog and passes the form to
 * LancamentoDeQuebrasTecnicasViewModel. Through ILancamentoDeQuebrasTecnicasView, the ViewModel
 * can call SelecionaLoteDeEstoque to ask the user for a lot. Header fields are bound to ViewModel
 * properties, and the grid shows viewModel.Itens. A click on a link cell calls the selection
 * method of that row's own item. On Load, data sources are attached before data bindings, so the
 * lookup and the combo box already hold their options when the bound Ids are applied.
 */
using System.Linq;
using System.Windows.Forms;
using System.Windows.Interop;
using DataTransfer.DTO;
using GRBase.components;
using GRBase.generico;
using Infra.Type;
using PelviZa.Interfaces;
using PelviZa.ViewModels;
using Presentation.Infra.Lookup;

namespace PelviZa.Views
{
    /// <summary>
    /// Dialog "Lançamento de quebras técnicas": the date and the agricultural item bring one row
    /// per location and lot with balance, whose loss is the percentage of it; each row takes its
    /// cost centre (and may change its lot) by a click on the link, Del removes the row, and
    /// Salvar saves the losses debited to the account in the agricultural year.
    /// </summary>
    public class LancamentoDeQuebrasTecnicasView : GenericFormModal, ILancamentoDeQuebrasTecnicasView
    {
        private readonly LancamentoDeQuebrasTecnicasViewModel viewModel;
        private readonly DateTextBox tbData = new DateTextBox { Name = "tbData", Width = 90 };
        private readonly LookupTextBox tbItemDeEstoque = new LookupTextBox { Name = "tbItemDeEstoque", Width = 360 };
        /// <summary>
        /// Four decimal places match the "##0.00##" format used for percentages. For example,
        /// 1.23456 shows as 1.2346 and 5 shows as 5.00.
        /// </summary>
        private readonly NumericTextBox tbPercentagem = new NumericTextBox { Name = "tbPercentagem", Width = 90, AllowedDecimalPlaces = 4 };
        /// <summary>
        /// The account can't be typed. Its text comes only from the binding to
        /// DescricaoDaContaContabil, after btSelecionarContaContabil lets the ViewModel choose the
        /// account.
        /// </summary>
        private readonly TextBox tbContaContabil = new TextBox { Name = "tbContaContabil", Width = 360, ReadOnly = true };
        private readonly Button btSelecionarContaContabil = new Button { Name = "btSelecionarContaContabil", Text = "...", Width = 30 };
        /// <summary>
        /// DropDownList limits the choice to the listed agricultural years.
        /// </summary>
        private readonly ComboBox cbAnoAgricola = new ComboBox { Name = "cbAnoAgricola", Width = 120, DropDownStyle = ComboBoxStyle.DropDownList };
        /// <summary>
        /// With AutoGenerateColumns off, only the columns added below appear. Users can't delete
        /// rows directly, so removal goes through the form's KeyDown.
        /// </summary>
        private readonly DataGridView gridItens = new DataGridView { Name = "gridItens", Width = 760, Height = 200, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false, MultiSelect = false };

        public LancamentoDeQuebrasTecnicasView(LancamentoDeQuebrasTecnicasDTO lancamento)
        {
            Text = "Lançamento de quebras técnicas";
            viewModel = new LancamentoDeQuebrasTecnicasViewModel(this, lancamento);
            tbItemDeEstoque.NextControl = tbPercentagem;
            // Lot and cost centre are link columns, and their Name values are what
            // CellContentClick compares. Quantities show group separators and two decimals;
            // percentages show two to four decimals.
            gridItens.Columns.AddRange(
                new DataGridViewTextBoxColumn { DataPropertyName = "NomeDoLocalDeArmazenagem", Name = "NomeDoLocalDeArmazenagem", HeaderText = "Local de armazenagem", ReadOnly = true, Width = 180 },
                new DataGridViewLinkColumn { DataPropertyName = "NumeroDoLote", Name = "NumeroDoLote", HeaderText = "Lote", Width = 100 },
                new DataGridViewLinkColumn { DataPropertyName = "NomeDoCentroDeCusto", Name = "NomeDoCentroDeCusto", HeaderText = "Centro de custos", Width = 160 },
                new DataGridViewTextBoxColumn { DataPropertyName = "QuantidadeEmEstoque", Name = "QuantidadeEmEstoque", HeaderText = "Estoque", Width = 90, DefaultCellStyle = { Format = "#,##0.00" } },
                new DataGridViewTextBoxColumn { DataPropertyName = "PercentagemQuebra", Name = "PercentagemQuebra", HeaderText = "% quebra", Width = 70, DefaultCellStyle = { Format = "##0.00##" } },
                new DataGridViewTextBoxColumn { DataPropertyName = "QuantidadeQuebra", Name = "QuantidadeQuebra", HeaderText = "Quebra", Width = 90, DefaultCellStyle = { Format = "#,##0.00" } });
            gridItens.CellContentClick += (s, e) =>
            {
                // A click on the header row (index -1) is ignored.
                if (e.RowIndex < 0)
                    return;
                // e.RowIndex indexes viewModel.Itens directly, so the grid rows must stay in the
                // same order as Itens.
                if (gridItens.Columns[e.ColumnIndex].Name == "NomeDoCentroDeCusto")
                    viewModel.Itens[e.RowIndex].SelecionaCentroDeCusto();
                else if (gridItens.Columns[e.ColumnIndex].Name == "NumeroDoLote")
                    viewModel.Itens[e.RowIndex].SelecionaLoteDeEstoque();
            };
            // Del on the grid (not in a cell being edited) removes the current row; the form
            // previews it, as the grid does not pass it on.
            KeyPreview = true;
            KeyDown += (s, e) =>
            {
                // CurrentRow is null when the grid is empty, so Del then does nothing. Otherwise
                // the current row's index goes to ExcluiItem.
                if (e.KeyCode == Keys.Delete && gridItens.Focused && gridItens.CurrentRow != null)
                    viewModel.ExcluiItem(gridItens.CurrentRow.Index);
            };
            btSelecionarContaContabil.Click += (s, e) => viewModel.SelecionaContaContabil();
            // With zero margin, the account box and its button sit on one line, aligned with the
            // other fields.
            var conta = new FlowLayoutPanel { AutoSize = true, Margin = Padding.Empty };
            conta.Controls.AddRange(new Control[] { tbContaContabil, btSelecionarContaContabil });
            // The OK handler is viewModel.Salva. The grid gets an empty label and spans the field
            // column.
            MontaCampos((s, e) => viewModel.Salva(), ("Data:", tbData), ("Item:", tbItemDeEstoque), ("Percentagem:", tbPercentagem), ("Conta débito:", conta), ("Ano agrícola:", cbAnoAgricola), (string.Empty, gridItens));
            ((Button)AcceptButton).Text = "Salvar";
            Load += (s, e) =>
            {
                AtribuiDataSources();
                AtribuiDataBindings();
            };
        }

        public override void AtribuiDataSources()
        {
            // The lookup gets a list built from a ToList snapshot of OpcoesDeItensDeEstoque, each
            // option cast to LookupItem.
            tbItemDeEstoque.DataSource = new ExtendedBindingList<LookupItem>(viewModel.OpcoesDeItensDeEstoque.Cast<LookupItem>().ToList());
            // DisplayMember and ValueMember are set before DataSource, so the combo box shows
            // Descricao and returns Id from the moment it is bound.
            cbAnoAgricola.DisplayMember = nameof(LookupItem.Descricao);
            cbAnoAgricola.ValueMember = nameof(LookupItem.Id);
            cbAnoAgricola.DataSource = viewModel.OpcoesDeAnosAgricolas;
            gridItens.DataSource = viewModel.Itens;
        }

        public override void AtribuiDataBindings()
        {
            // The date binds to the inner TextBox of DateTextBox. With OnValidation,
            // viewModel.Data changes only when the field is validated, not on each keystroke.
            tbData.TextBox.DataBindings.Add("Text", viewModel, nameof(viewModel.Data), true, DataSourceUpdateMode.OnValidation);
            // Picking an item updates IdItemDeEstoque immediately.
            tbItemDeEstoque.DataBindings.Add("SelectedId", viewModel, nameof(viewModel.IdItemDeEstoque), true, DataSourceUpdateMode.OnPropertyChanged);
            // Like the date, the percentage is written back on validation and displayed with two
            // to four decimals, e.g. 2.5 appears as 2.50.
            tbPercentagem.DataBindings.Add("Text", viewModel, nameof(viewModel.Percentagem), true, DataSourceUpdateMode.OnValidation, null, "##0.00##");
            // The box is read-only, so this binding only displays the account's description.
            tbContaContabil.DataBindings.Add("Text", viewModel, nameof(viewModel.DescricaoDaContaContabil));
            // The agricultural year is written back as soon as the selection changes.
            cbAnoAgricola.DataBindings.Add("SelectedValue", viewModel, nameof(viewModel.IdAnoAgricola), true, DataSourceUpdateMode.OnPropertyChanged);
        }

        public LoteDeEstoqueDTO SelecionaLoteDeEstoque(ItemDeEstoqueDTO itemDeEstoque)
        {
            var view = new GRBase.Views.SelecaoDeLoteDeEstoqueView(itemDeEstoque);
            // The lot picker is a WPF window, so this Win32 handle makes the form its owner and
            // keeps it above the form.
            new WindowInteropHelper(view).Owner = Handle;
            // ShowDialog returns bool?, so only a true result yields the chosen lot; false or null
            // returns null.
            return view.ShowDialog() == true ? view.LoteSelecionado : null;
        }
    }
}
