/*
 * Lists technical losses in a grid bound to the view model's Detalhes list, with period fields, a
 * search box and buttons that each forward to one view model method. The view model receives this
 * view as its IQuebrasTecnicasView and calls back EditaLancamentoDeQuebraTecnica to show the entry
 * dialog. The grid hands row positions, not objects, to the view model, so the grid's row order
 * must match Detalhes. On Load the list is bound first, then the period and search fields.
 */
using System.Linq;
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
    /// Screen "Quebras técnicas": the technical losses of the period with their total, a search
    /// over them, the dialog that launches the losses of an item, the deletion of the rows
    /// selected, the change log and the accounting entry of a loss (Ins, Del and F5 as
    /// shortcuts); a click on a column header orders the list by it.
    /// </summary>
    public class QuebrasTecnicasView : GenericFormChild, IQuebrasTecnicasView
    {
        private readonly QuebrasTecnicasViewModel viewModel;
        private readonly DateTextBox tbDataInicial = new DateTextBox { Name = "tbDataInicial", Width = 90 };
        private readonly DateTextBox tbDataFinal = new DateTextBox { Name = "tbDataFinal", Width = 90 };
        private readonly Label lbPeriodo = new Label { Name = "lbPeriodo", AutoSize = true };
        private readonly TextBox tbBusca = new TextBox { Name = "tbBusca", Width = 160 };
        private readonly Button btIncluir = new Button { Name = "btIncluir", Text = "Incluir" };
        private readonly Button btExcluir = new Button { Name = "btExcluir", Text = "Excluir" };
        private readonly Button btConsultarLog = new Button { Name = "btConsultarLog", Text = "Consultar log...", AutoSize = true };
        private readonly Button btLancamentoContabil = new Button { Name = "btLancamentoContabil", Text = "Lançamento contábil...", AutoSize = true };
        private readonly Button btAtualizar = new Button { Name = "btAtualizar", Text = "Atualizar" };
        private readonly DataGridView gridQuebrasTecnicas = Grade.Cria("gridQuebrasTecnicas");

        public QuebrasTecnicasView()
        {
            Text = "Quebras técnicas";
            Width = 1000;
            Height = 480;
            // Several rows can be selected so that Excluir can take them all at once.
            gridQuebrasTecnicas.MultiSelect = true;
            gridQuebrasTecnicas.Columns.AddRange(
                Grade.Coluna("Id", "Número"),
                Grade.Coluna("Data", "Data"),
                Grade.Coluna("NomeDoItemDeEstoque", "Item"),
                Grade.Coluna("NomeDoLocalDeArmazenagem", "Local de armazenagem"),
                Grade.Coluna("NumeroDoLote", "Lote"),
                Grade.Coluna("Quantidade", "Quantidade", "#,##0.00"),
                Grade.Coluna("AbreviaturaDaUnidade", "Unidade"),
                Grade.Coluna("Percentagem", "%"));
            // With Programmatic, a header click does not reorder the grid itself; the
            // ColumnHeaderMouseClick handler below asks the view model to reorder its list
            // instead.
            foreach (DataGridViewColumn coluna in gridQuebrasTecnicas.Columns)
                coluna.SortMode = DataGridViewColumnSortMode.Programmatic;
            // The total row stands out in bold, without its number.
            gridQuebrasTecnicas.CellFormatting += (s, e) =>
            {
                // Only the row bound to the view model's Total type is restyled; every other row
                // keeps the grid's default style.
                if (!(gridQuebrasTecnicas.Rows[e.RowIndex].DataBoundItem is QuebrasTecnicasViewModel.Total))
                    return;
                e.CellStyle.Font = Fontes.Bold;
                // The total row's Id cell is blanked, since that row is not a loss and has no
                // number of its own.
                if (gridQuebrasTecnicas.Columns[e.ColumnIndex].Name == "Id")
                    e.Value = string.Empty;
            };
            MontaLista(gridQuebrasTecnicas, new Label { Text = "Período:", AutoSize = true }, tbDataInicial, new Label { Text = "a", AutoSize = true }, tbDataFinal, lbPeriodo,
                new Label { Text = "Localizar:", AutoSize = true }, tbBusca, btIncluir, btExcluir, btConsultarLog, btLancamentoContabil, btAtualizar);

            // The view model is built after the controls exist and keeps this view to call back
            // into it.
            viewModel = new QuebrasTecnicasViewModel(this);
            btIncluir.Click += (s, e) => viewModel.IncluiQuebrasTecnicas();
            // SelectedRows follows the order in which rows were clicked, so the indexes are
            // sorted. For example, selecting rows 5, 2 and 7 sends [2, 5, 7].
            btExcluir.Click += (s, e) => viewModel.ExcluiQuebrasTecnicas(gridQuebrasTecnicas.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToList());
            // The position of the selected row is passed, so the view model looks the entry up in
            // Detalhes by that index.
            btConsultarLog.Click += (s, e) => viewModel.ConsultaLog(Grade.IndiceSelecionado(gridQuebrasTecnicas));
            btLancamentoContabil.Click += (s, e) => viewModel.ConsultaLancamentoContabil(Grade.IndiceSelecionado(gridQuebrasTecnicas));
            btAtualizar.Click += (s, e) => viewModel.AtualizaView();
            gridQuebrasTecnicas.ColumnHeaderMouseClick += (s, e) => viewModel.OrdenaItens(gridQuebrasTecnicas.Columns[e.ColumnIndex].DataPropertyName);
            AtribuiAtalhos((Keys.Insert, btIncluir), (Keys.Delete, btExcluir), (Keys.F5, btAtualizar));
            Load += (s, e) =>
            {
                AtribuiDataSources();
                AtribuiDataBindings();
            };
        }

        public override void AtribuiDataSources()
        {
            // The view model refreshes first, so Detalhes already holds the period's rows when the
            // grid is bound to it.
            viewModel.AtualizaView();
            gridQuebrasTecnicas.DataSource = viewModel.Detalhes;
            // Mono fits the columns to the rows only when they are first bound.
            viewModel.Detalhes.ListChanged += (s, e) => gridQuebrasTecnicas.AutoResizeColumns();
        }

        public override void AtribuiDataBindings()
        {
            LigaPeriodoEBusca(viewModel, tbDataInicial, tbDataFinal, lbPeriodo, tbBusca);
        }

        /// <summary>
        /// Returns true only when the dialog closes with OK. The dialog edits the DTO passed in. A
        /// form shown with ShowDialog is not disposed when it closes, hence the using.
        /// </summary>
        public bool EditaLancamentoDeQuebraTecnica(LancamentoDeQuebrasTecnicasDTO lancamento)
        {
            using (var view = new LancamentoDeQuebrasTecnicasView(lancamento))
                return view.ShowDialog(this) == DialogResult.OK;
        }
    }
}
