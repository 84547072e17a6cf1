/*
 * Lists units of measure in a grid with a search box and two status check boxes, and turns
 * include, alter and delete requests from buttons, keys or a double-click into calls on
 * UnidadesDeMedidaViewModel. The view model is created last in the constructor and receives this
 * view. On Load, the grid source, the bindings and the button permissions are applied in that
 * order. EditaUnidade opens the single-unit dialog modally and reports whether it ended with OK.
 */
using System;
using System.Windows.Forms;
using DataTransfer.DTO;
using GRBase.generico;
using GRBase.grid;
using PelviZa.Interfaces;
using PelviZa.ViewModels;

namespace PelviZa.Views
{
    /// <summary>
    /// Screen "Unidades de medida": lists the units, filters them by status and text, and opens
    /// the unit dialog to include or alter one (Ins, F2, Del and double-click as shortcuts).
    /// </summary>
    public class UnidadesDeMedidaView : GenericFormChild, IUnidadesDeMedidaView
    {
        private readonly UnidadesDeMedidaViewModel viewModel;
        private readonly TextBox tbLocalizar = new TextBox { Name = "tbLocalizar", Width = 200 };
        private readonly CheckBox ckListarAtivas = new CheckBox { Name = "ckListarAtivas", Text = "Ativas", AutoSize = true };
        private readonly CheckBox ckListarInativas = new CheckBox { Name = "ckListarInativas", Text = "Inativas", AutoSize = true };
        private readonly Button btIncluir = new Button { Name = "btIncluir", Text = "Incluir" };
        private readonly Button btAlterar = new Button { Name = "btAlterar", Text = "Alterar" };
        private readonly Button btExcluir = new Button { Name = "btExcluir", Text = "Excluir" };
        private readonly DataGridView gridUnidades = Grade.Cria("gridUnidades");

        public UnidadesDeMedidaView()
        {
            Text = "Unidades de medida";
            Width = 720;
            Height = 480;
            KeyPreview = true;
            gridUnidades.Columns.AddRange(
                Grade.Coluna("Abreviatura", "Abreviatura"),
                Grade.Coluna("AbreviaturaNF", "Abreviatura NF"),
                Grade.Coluna("DescricaoConteudo", "Conteúdo"),
                Grade.Coluna("FatorDeConversaoParaKg", "Fator de conversão para Kg"),
                Grade.Coluna("Situacao", "Situação"));
            MontaLista(gridUnidades, btIncluir, btAlterar, btExcluir, new Label { Text = "Localizar", AutoSize = true, Anchor = AnchorStyles.Left }, tbLocalizar, ckListarAtivas, ckListarInativas);

            btIncluir.Click += btIncluir_Click;
            btAlterar.Click += btAlterar_Click;
            btExcluir.Click += btExcluir_Click;
            // RowIndex is -1 for the column header, so a double-click there starts no alteration;
            // a double-click on a data row goes through the Alterar button's click.
            gridUnidades.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) btAlterar.PerformClick(); };
            KeyDown += view_KeyDown;
            Load += view_Load;

            // Created after every handler is wired; its data is read into the controls only in
            // view_Load.
            viewModel = new UnidadesDeMedidaViewModel(this);
        }

        public override void AtribuiDataSources() => gridUnidades.DataSource = viewModel.Unidades;

        public override void AtribuiDataBindings()
        {
            // OnPropertyChanged pushes each keystroke and each check change into the view model at
            // once, not when the control loses focus; the fourth argument turns formatting on.
            tbLocalizar.DataBindings.Add("Text", viewModel, nameof(viewModel.TextoBusca), true, DataSourceUpdateMode.OnPropertyChanged);
            ckListarAtivas.DataBindings.Add("Checked", viewModel, nameof(viewModel.IsListarAtivas), true, DataSourceUpdateMode.OnPropertyChanged);
            ckListarInativas.DataBindings.Add("Checked", viewModel, nameof(viewModel.IsListarInativas), true, DataSourceUpdateMode.OnPropertyChanged);
        }

        public override void AtribuiPermissoes()
        {
            // Each button follows its own permission flag, so a user may, for example, alter units
            // without being able to delete them.
            btIncluir.Enabled = viewModel.IsInclusaoPermitida;
            btAlterar.Enabled = viewModel.IsAlteracaoPermitida;
            btExcluir.Enabled = viewModel.IsExclusaoPermitida;
        }

        public bool EditaUnidade(UnidadeDeMedidaDTO unidade)
        {
            // The using block disposes the dialog once it closes; only DialogResult.OK gives true,
            // so Cancel or closing the window gives false.
            using (var view = new UnidadeDeMedidaView(unidade))
                return view.ShowDialog(this) == DialogResult.OK;
        }

        private int indiceSelecionado => Grade.IndiceSelecionado(gridUnidades);

        private void view_Load(object sender, EventArgs e)
        {
            // Runs on Load rather than in the constructor, when the view model already exists and
            // the form is about to be shown.
            AtribuiDataSources();
            AtribuiDataBindings();
            AtribuiPermissoes();
        }

        private void view_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Insert: btIncluir.PerformClick(); break;
                case Keys.F2: btAlterar.PerformClick(); break;
                // Delete inside the search box must edit its text, so it starts a deletion only
                // while focus is elsewhere, such as on the grid.
                case Keys.Delete: if (!tbLocalizar.Focused) btExcluir.PerformClick(); break;
                case Keys.Escape: Close(); break;
            }
        }

        private void btIncluir_Click(object sender, EventArgs e)
        {
            // After a successful include, the current cell moves to the first cell of the last
            // row; the RowCount check keeps Rows[-1] from being read when the grid is empty.
            if (viewModel.IncluiUnidade() && gridUnidades.RowCount > 0)
                gridUnidades.CurrentCell = gridUnidades.Rows[gridUnidades.RowCount - 1].Cells[0];
        }

        private void btAlterar_Click(object sender, EventArgs e) => viewModel.AlteraUnidade(indiceSelecionado);

        private void btExcluir_Click(object sender, EventArgs e) => viewModel.ExcluiUnidade(indiceSelecionado);
    }
}
