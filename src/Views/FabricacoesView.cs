/*
 * Lists manufacturing runs in a child window and hands every action to FabricacoesViewModel,
 * passing the grid's selected index so the ViewModel can find the run. The ViewModel is built with
 * this view. The two public dialog methods, which open the run dialog and pick an import file, are
 * the IFabricacoesView side it is given. On Load, the list is fetched and bound first, then the
 * period and search boxes are wired, and finally the buttons are enabled from the ViewModel's
 * flags. Ordering is done by the ViewModel, not by the grid.
 */
using System;
using System.Windows.Forms;
using DataTransfer.DTO;
using GRBase.components;
using GRBase.generico;
using GRBase.grid;
using PelviZa.Interfaces;
using PelviZa.ViewModels;

namespace PelviZa.Views
{
    /// <summary>
    /// Screen "Fabricações": the manufacturing runs of the period, a search over them, and the
    /// run dialog to include, copy, alter or view one; deletes a run, shows its change log and
    /// its accounting entry, and imports a DG8000 file (Ins, F2, F3, Del, F5 and double-click as
    /// shortcuts); a click on a column header orders the list by it.
    /// </summary>
    public class FabricacoesView : GenericFormChild, IFabricacoesView
    {
        private readonly FabricacoesViewModel viewModel;
        private readonly DateTextBox tbDataInicial = new DateTextBox { Name = "tbDataInicial", Width = 90 };
        private readonly DateTextBox tbDataFinal = new DateTextBox { Name = "tbDataFinal", Width = 90 };
        private readonly Label lbPeriodo = new Label { Name = "lbPeriodo", AutoSize = true };
        private readonly TextBox tbBusca = new TextBox { Name = "tbBusca", Width = 160 };
        private readonly Button btIncluir = new Button { Name = "btIncluir", Text = "Incluir" };
        private readonly Button btCopiar = new Button { Name = "btCopiar", Text = "Copiar" };
        private readonly Button btAlterar = new Button { Name = "btAlterar", Text = "Alterar" };
        private readonly Button btConsultar = new Button { Name = "btConsultar", Text = "Consultar" };
        private readonly Button btExcluir = new Button { Name = "btExcluir", Text = "Excluir" };
        private readonly Button btConsultarLog = new Button { Name = "btConsultarLog", Text = "Consultar log...", AutoSize = true };
        private readonly Button btLancamentoContabil = new Button { Name = "btLancamentoContabil", Text = "Lançamento contábil...", AutoSize = true };
        private readonly Button btImportar = new Button { Name = "btImportar", Text = "Importar...", AutoSize = true };
        private readonly Button btAtualizar = new Button { Name = "btAtualizar", Text = "Atualizar" };
        private readonly DataGridView gridFabricacoes = Grade.Cria("gridFabricacoes");

        public FabricacoesView()
        {
            Text = "Fabricações";
            Width = 1100;
            Height = 480;
            // The formats below look columns up by these names.
            gridFabricacoes.Columns.AddRange(
                Grade.Coluna("Id", "Número"),
                Grade.Coluna("Data", "Data"),
                Grade.Coluna("NumeroProducao", "Nº da produção"),
                Grade.Coluna("NomeDoItemDeEstoque", "Produto"),
                Grade.Coluna("NomeDoLocalDeArmazenagem", "Local de armazenagem"),
                Grade.Coluna("NumeroDoLote", "Lote"),
                Grade.Coluna("Quantidade", "Quantidade"),
                Grade.Coluna("AbreviaturaDaUnidade", "Unidade"));
            gridFabricacoes.Columns["Data"].DefaultCellStyle.Format = "dd/MM/yyyy";
            gridFabricacoes.Columns["Quantidade"].DefaultCellStyle.Format = "#,##0.00";
            // Programmatic sort mode stops the grid from sorting by itself when a header is
            // clicked, which leaves ordering to OrdenaItens.
            foreach (DataGridViewColumn coluna in gridFabricacoes.Columns)
                coluna.SortMode = DataGridViewColumnSortMode.Programmatic;
            MontaLista(gridFabricacoes, new Label { Text = "Período:", AutoSize = true }, tbDataInicial, new Label { Text = "a", AutoSize = true }, tbDataFinal, lbPeriodo,
                new Label { Text = "Localizar:", AutoSize = true }, tbBusca, btIncluir, btCopiar, btAlterar, btConsultar, btExcluir, btConsultarLog, btLancamentoContabil, btImportar, btAtualizar);

            // The ViewModel is created after the layout and before the handlers, all of which call
            // through it.
            viewModel = new FabricacoesViewModel(this);
            btIncluir.Click += (s, e) => viewModel.IncluiFabricacao();
            btCopiar.Click += (s, e) => viewModel.CopiaFabricacao(Grade.IndiceSelecionado(gridFabricacoes));
            btAlterar.Click += (s, e) => viewModel.AlteraFabricacao(Grade.IndiceSelecionado(gridFabricacoes));
            btConsultar.Click += (s, e) => viewModel.ConsultaFabricacao(Grade.IndiceSelecionado(gridFabricacoes));
            btExcluir.Click += (s, e) => viewModel.ExcluiFabricacao(Grade.IndiceSelecionado(gridFabricacoes));
            btConsultarLog.Click += (s, e) => viewModel.ConsultaLog(Grade.IndiceSelecionado(gridFabricacoes));
            btLancamentoContabil.Click += (s, e) => viewModel.ConsultaLancamentoContabil(Grade.IndiceSelecionado(gridFabricacoes));
            btImportar.Click += (s, e) => viewModel.ImportaArquivoLayoutDG8000();
            btAtualizar.Click += (s, e) => viewModel.AtualizaView();
            // A double-click opens the run for alteration when that is enabled and otherwise opens
            // it for viewing. The RowIndex check skips the header row, which reports -1.
            gridFabricacoes.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) (btAlterar.Enabled ? btAlterar : btConsultar).PerformClick(); };
            // A header click passes the column's DataPropertyName to the ViewModel, which reorders
            // the Itens list that the grid shows.
            gridFabricacoes.ColumnHeaderMouseClick += (s, e) => viewModel.OrdenaItens(gridFabricacoes.Columns[e.ColumnIndex].DataPropertyName);
            // Copy, change log, accounting entry and import have no shortcut key.
            AtribuiAtalhos((Keys.Insert, btIncluir), (Keys.F2, btAlterar), (Keys.F3, btConsultar), (Keys.Delete, btExcluir), (Keys.F5, btAtualizar));
            Load += (s, e) =>
            {
                // The order is data first, then bindings, then permissions, all run once the form
                // has loaded.
                AtribuiDataSources();
                AtribuiDataBindings();
                AtribuiPermissoes();
            };
        }

        public override void AtribuiDataSources()
        {
            // The list is refreshed before it is bound, so the grid's first bind already holds the
            // period's runs.
            viewModel.AtualizaView();
            gridFabricacoes.DataSource = viewModel.Itens;
            // Mono fits the columns to the rows only when they are first bound; this runs after
            // the grid has taken in each change.
            viewModel.Itens.ListChanged += (s, e) => gridFabricacoes.AutoResizeColumns();
        }

        public override void AtribuiDataBindings()
        {
            LigaPeriodoEBusca(viewModel, tbDataInicial, tbDataFinal, lbPeriodo, tbBusca);
        }

        public override void AtribuiPermissoes()
        {
            btIncluir.Enabled = viewModel.IsInclusaoHabilitada;
            btCopiar.Enabled = viewModel.IsCopiaHabilitada;
            btAlterar.Enabled = viewModel.IsAlteracaoHabilitada;
            btExcluir.Enabled = viewModel.IsExclusaoHabilitada;
            btImportar.Enabled = viewModel.IsImportacaoHabilitada;
        }

        public bool EditaFabricacao(FabricacaoDTO fabricacao, bool modoConsulta)
        {
            // The run dialog is shown modally, and the result is true only when it closes with OK;
            // the using block disposes the dialog either way.
            using (var view = new FabricacaoView(fabricacao, modoConsulta))
                return view.ShowDialog(this) == DialogResult.OK;
        }

        public string SelecionaArquivoParaImportacao(string tipoDeArquivo)
        {
            // Returns the chosen path, or null when the user cancels. tipoDeArquivo is used as the
            // dialog's filter string, for example "Text|*.txt".
            using (var dialogo = new OpenFileDialog { Filter = tipoDeArquivo })
                return dialogo.ShowDialog(this) == DialogResult.OK ? dialogo.FileName : null;
        }
    }
}
