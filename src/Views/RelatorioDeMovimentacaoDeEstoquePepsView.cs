/*
 * Shows a stock-movement report whose grid is bound to the view model's Itens, and a location
 * combo bound to LocaisDeArmazenagem. The period fields and location are bound two-way to the view
 * model. OK, Atualizar, header clicks and the filter menu each forward to one view model method.
 * The filter menu has one entry per grid column, tagged with that column's property name, which
 * Filtra and FiltroAtivado receive. Cell formatting reads Itens by row index, so the grid's rows
 * must stay in the order of Itens.
 */
using System.Drawing;
using System.Windows.Forms;
using DataTransfer.DTO;
using Facilities.classes;
using GRBase.components;
using GRBase.generico;
using GRBase.grid;
using PelviZa.ViewModels;

namespace PelviZa.Views
{
    /// <summary>
    /// Screen "Movimentação de estoque PEPS": the movements of a period at one location, each
    /// item in a band of its own colour, exits valued first in, first out, the totals in the bold
    /// last row. OK applies the period and location, Atualizar (F5) fetches again, Filtrar
    /// filters a column by its values, a header click sorts.
    /// </summary>
    public class RelatorioDeMovimentacaoDeEstoquePepsView : GenericFormChild
    {
        private readonly RelatorioDeMovimentacaoDeEstoquePepsViewModel viewModel;
        private readonly DateTextBox tbDataInicial = new DateTextBox { Name = "tbDataInicial", Width = 90 };
        private readonly DateTextBox tbDataFinal = new DateTextBox { Name = "tbDataFinal", Width = 90 };
        /// <summary>
        /// The combo shows each location's Nome, and its SelectedValue is the Id that is bound to
        /// IdLocalDeArmazenagem.
        /// </summary>
        private readonly ComboBox cbLocalDeArmazenagem = new ComboBox { Name = "cbLocalDeArmazenagem", Width = 250, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = nameof(LocalDeArmazenagemDTO.Nome), ValueMember = nameof(LocalDeArmazenagemDTO.Id) };
        private readonly Button btOk = new Button { Name = "btOk", Text = "OK" };
        private readonly Button btAtualizar = new Button { Name = "btAtualizar", Text = "Atualizar" };
        private readonly Button btFiltrar = new Button { Name = "btFiltrar", Text = "Filtrar" };
        private readonly ContextMenuStrip mnFiltrar = new ContextMenuStrip();
        private readonly DataGridView grid = Grade.Cria("grid");

        public RelatorioDeMovimentacaoDeEstoquePepsView()
        {
            Text = "Movimentação de estoque PEPS";
            Width = 1000;
            Height = 560;
            grid.Columns.AddRange(
                Grade.Coluna("DataReferencia", "Data"),
                Grade.Coluna("Id", "Id"),
                Grade.Coluna("Natureza", "Natureza"),
                Grade.Coluna("NomeDoGrupo", "Grupo"),
                Grade.Coluna("IdItem", "Código"),
                Grade.Coluna("NomeDoItem", "Item"),
                Grade.Coluna("NumeroDoLote", "Lote"),
                Grade.Coluna("OrigemFormatada", "Origem"),
                Grade.Coluna("NumeroDocumento", "Documento"),
                Grade.Coluna("NomeDoUsuario", "Usuário"),
                Grade.Coluna("Historico", "Histórico"),
                Grade.Coluna("QuantidadeDaMovimentacao", "Quantidade"),
                Grade.Coluna("AbreviaturaDaUnidadeDeMedida", "Unidade"),
                Grade.Coluna("ValorUnitarioDaMovimentacao", "Valor unitário"),
                Grade.Coluna("ValorTotalDaMovimentacao", "Valor total"),
                Grade.Coluna("DescricaoDoSuprimento", "Suprimento"),
                Grade.Coluna("QuantidadeDisponivelAposMovimentacao", "Saldo"),
                Grade.Coluna("ValorUnitarioAposMovimentacao", "Valor unitário do saldo"),
                Grade.Coluna("ValorTotalAposMovimentacao", "Valor do saldo"));
            // NotSortable stops the grid from sorting or drawing a sort glyph; ordering goes
            // through viewModel.Ordena when a header is clicked.
            foreach (DataGridViewColumn coluna in grid.Columns)
            {
                coluna.SortMode = DataGridViewColumnSortMode.NotSortable;
                // Column 0, DataReferencia, is shown as a date. Columns from index 11
                // (QuantidadeDaMovimentacao) onward get two to four decimals: for example, 1234.5
                // shows as 1,234.50 and 0.12345 as 0.1235, with separators following the current
                // culture. Columns 1 to 10 have no format.
                coluna.DefaultCellStyle.Format = coluna.Index == 0 ? "dd/MM/yyyy" : coluna.Index > 10 ? "#,##0.00##" : null;
                // Items.Add with text creates a ToolStripMenuItem, which is why the handlers below
                // can cast to that type; the Tag holds the column's property name.
                mnFiltrar.Items.Add(coluna.HeaderText).Tag = coluna.DataPropertyName;
            }
            MontaLista(grid, new Label { Text = "Período:", AutoSize = true }, tbDataInicial, new Label { Text = "a", AutoSize = true }, tbDataFinal,
                new Label { Text = "Local:", AutoSize = true }, cbLocalDeArmazenagem, btOk, btAtualizar, btFiltrar);

            viewModel = new RelatorioDeMovimentacaoDeEstoquePepsViewModel(this);
            btOk.Click += (s, e) => viewModel.AplicaFiltro();
            btAtualizar.Click += (s, e) => viewModel.Atualiza();
            // The menu opens just below the button's bottom edge.
            btFiltrar.Click += (s, e) => mnFiltrar.Show(btFiltrar, 0, btFiltrar.Height);
            mnFiltrar.Opening += (s, e) =>
            {
                // Check marks are recomputed each time the menu opens, so they show which columns
                // have an active filter at that moment.
                foreach (ToolStripItem item in mnFiltrar.Items)
                    ((ToolStripMenuItem)item).Checked = viewModel.FiltroAtivado((string)item.Tag);
            };
            mnFiltrar.ItemClicked += (s, e) =>
            {
                // The menu is closed first so that it is not left open while Filtra runs.
                mnFiltrar.Close();
                viewModel.Filtra((string)e.ClickedItem.Tag);
            };
            grid.ColumnHeaderMouseClick += (s, e) => viewModel.Ordena(grid.Columns[e.ColumnIndex].DataPropertyName);
            grid.CellFormatting += (s, e) =>
            {
                // The row index goes straight into Itens, which holds only while the grid rows
                // mirror that list. Items coloured Beije get a beige background and all others
                // white, which produces the coloured bands.
                var item = viewModel.Itens[e.RowIndex];
                e.CellStyle.BackColor = item.Cor == RelatorioDeMovimentacaoDeEstoquePepsViewModel.Beije ? Color.Beige : Color.White;
                // The last item is the totals row and is drawn in bold.
                if (e.RowIndex == viewModel.Itens.LastIndex)
                    e.CellStyle.Font = Fontes.Bold;
            };
            AtribuiAtalhos((Keys.F5, btAtualizar));
            Load += (s, e) =>
            {
                AtribuiDataSources();
                AtribuiDataBindings();
                // Mono fits the columns to the rows only when they are first bound, not on each reload.
                // Added once the grid is bound, so that it runs after the grid has taken the reload.
                viewModel.Itens.ListChanged += (s, e) => { if (e.ListChangedType == System.ComponentModel.ListChangedType.Reset) grid.AutoResizeColumns(); };
            };
        }

        public override void AtribuiDataSources()
        {
            // The combo's list is set before the SelectedValue binding is added in
            // AtribuiDataBindings, so the bound Id has an item to select.
            cbLocalDeArmazenagem.DataSource = viewModel.LocaisDeArmazenagem;
            grid.DataSource = viewModel.Itens;
        }

        public override void AtribuiDataBindings()
        {
            // Binding to the inner TextBox with OnPropertyChanged sends each edit to the view
            // model as it is typed. This means OK and Atualizar use the dates on screen even if
            // the field still has focus.
            tbDataInicial.TextBox.DataBindings.Add("Text", viewModel, nameof(viewModel.DataInicial), true, DataSourceUpdateMode.OnPropertyChanged);
            tbDataFinal.TextBox.DataBindings.Add("Text", viewModel, nameof(viewModel.DataFinal), true, DataSourceUpdateMode.OnPropertyChanged);
            cbLocalDeArmazenagem.DataBindings.Add("SelectedValue", viewModel, nameof(viewModel.IdLocalDeArmazenagem), true, DataSourceUpdateMode.OnPropertyChanged);
        }
    }
}
