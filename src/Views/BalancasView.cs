/*
 * Builds the scale list screen in code. The grid's columns bind by property name to the rows of
 * viewModel.Balancas. Every action button hands the grid's selected index to the ViewModel. The
 * ViewModel is given this view, so it can call back through IBalancasView, for instance to
 * ApresentaBalanca to show the scale dialog.
 */
using System.Windows.Forms;
using DataTransfer.DTO;
using GRBase.generico;
using GRBase.grid;
using PelviZa.Interfaces;
using PelviZa.ViewModels;

namespace PelviZa.Views
{
    /// <summary>
    /// Screen "Balanças": lists the scales with who locked them and when, opens the scale dialog
    /// to include, alter or view one, deletes and unlocks them (Ins, F2, F3, Del, F5 and
    /// double-click as shortcuts); a click on a column header orders the list by it.
    /// </summary>
    public class BalancasView : GenericFormChild, IBalancasView
    {
        private readonly BalancasViewModel viewModel;
        private readonly Button btIncluir = new Button { Name = "btIncluir", Text = "Incluir" };
        private readonly Button btAlterar = new Button { Name = "btAlterar", Text = "Alterar" };
        private readonly Button btConsultar = new Button { Name = "btConsultar", Text = "Consultar" };
        private readonly Button btExcluir = new Button { Name = "btExcluir", Text = "Excluir" };
        private readonly Button btDesbloquear = new Button { Name = "btDesbloquear", Text = "Desbloquear", AutoSize = true };
        private readonly Button btAtualizar = new Button { Name = "btAtualizar", Text = "Atualizar" };
        private readonly DataGridView gridBalancas = Grade.Cria("gridBalancas");

        public BalancasView()
        {
            Text = "Balanças";
            Width = 900;
            Height = 400;
            gridBalancas.Columns.AddRange(
                Grade.Coluna("Nome", "Nome"),
                Grade.Coluna("Prefixo", "Prefixo"),
                Grade.Coluna("Comunicacao", "Comunicação"),
                Grade.Coluna("Situacao", "Situação"),
                Grade.Coluna("NomeDoUsuarioBloqueador", "Bloqueada por"),
                Grade.Coluna("DataEHoraDoBloqueio", "Bloqueada em"));
            // The format changes only how the lock's date and time are displayed, not the value
            // bound to the cell.
            gridBalancas.Columns["DataEHoraDoBloqueio"].DefaultCellStyle.Format = "dd/MM/yyyy HH:mm";
            // Programmatic mode stops the grid sorting itself on a header click, leaving the order
            // to the ViewModel through ColumnHeaderMouseClick.
            foreach (DataGridViewColumn coluna in gridBalancas.Columns)
                coluna.SortMode = DataGridViewColumnSortMode.Programmatic;
            MontaLista(gridBalancas, btIncluir, btAlterar, btConsultar, btExcluir, btDesbloquear, btAtualizar);

            // Created after the grid and buttons exist, because the handlers below call it and it
            // receives this view.
            viewModel = new BalancasViewModel(this);
            btIncluir.Click += (s, e) => viewModel.Inclui();
            btAlterar.Click += (s, e) => viewModel.Altera(Grade.IndiceSelecionado(gridBalancas));
            btConsultar.Click += (s, e) => viewModel.Consulta(Grade.IndiceSelecionado(gridBalancas));
            btExcluir.Click += (s, e) => viewModel.Exclui(Grade.IndiceSelecionado(gridBalancas));
            btDesbloquear.Click += (s, e) => viewModel.Desbloqueia(Grade.IndiceSelecionado(gridBalancas));
            btAtualizar.Click += (s, e) => viewModel.Atualiza();
            // RowIndex is below zero on the header row, so a double-click there does nothing; on a
            // data row it follows the same path as the Alterar button.
            gridBalancas.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) btAlterar.PerformClick(); };
            // The column's DataPropertyName, not its header text, is what the ViewModel orders by.
            gridBalancas.ColumnHeaderMouseClick += (s, e) => viewModel.Ordena(gridBalancas.Columns[e.ColumnIndex].DataPropertyName);
            // Desbloquear and Consultar's sibling actions keep their buttons, but Desbloquear has
            // no shortcut key here.
            AtribuiAtalhos((Keys.Insert, btIncluir), (Keys.F2, btAlterar), (Keys.F3, btConsultar), (Keys.Delete, btExcluir), (Keys.F5, btAtualizar));
            // The grid gets its rows only when the form loads, not during construction.
            Load += (s, e) => AtribuiDataSources();
        }

        /// <summary>
        /// Assigning DataSource rebinds the grid to whatever list Balancas holds at call time, so a
        /// call after the ViewModel replaces that list shows the new rows.
        /// </summary>
        public override void AtribuiDataSources()
        {
            gridBalancas.DataSource = viewModel.Balancas;
        }

        /// <summary>
        /// Shows the dialog modally over this screen and returns true only when it closes with OK;
        /// the dialog is disposed either way.
        /// </summary>
        public bool ApresentaBalanca(BalancaDTO balanca, bool modoConsulta)
        {
            using (var view = new BalancaView(balanca, modoConsulta))
                return view.ShowDialog(this) == DialogResult.OK;
        }
    }
}
