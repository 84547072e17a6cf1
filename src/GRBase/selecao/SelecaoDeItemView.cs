/*
 * Shows the options of an ExtendedSelectableList in a one-column grid bound to that list, and
 * narrows them down as the search box changes. On OK, or a double-click on a row, it keeps the
 * option under the grid's selection in ItemSelecionado and closes.
 */
using System.Windows.Forms;
using Domain.selectable;
using GRBase.generico;
using GRBase.grid;

namespace GRBase.selecao
{
    /// <summary>
    /// Picks one option of a list; the text box narrows the list down. OK (or a double-click)
    /// confirms the current option.
    /// </summary>
    public class SelecaoDeItemView : GenericFormModal
    {
        private readonly ExtendedSelectableList opcoes;
        private readonly DataGridView gridOpcoes = Grade.Cria("gridOpcoes");
        private readonly TextBox tbLocalizar = new TextBox { Name = "tbLocalizar", Width = 400 };

        public SelecaoDeItemView(string titulo, ExtendedSelectableList opcoes)
        {
            this.opcoes = opcoes;
            Text = titulo;
            // The grid has a fixed size instead of docking. Its headers are hidden, and its single
            // column fills the width with each option's Caption.
            gridOpcoes.Dock = DockStyle.None;
            gridOpcoes.Width = 400;
            gridOpcoes.Height = 300;
            gridOpcoes.ColumnHeadersVisible = false;
            gridOpcoes.RowHeadersVisible = false;
            var coluna = Grade.Coluna(nameof(SelectableItem.Caption), titulo);
            coluna.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            gridOpcoes.Columns.Add(coluna);
            gridOpcoes.DataSource = opcoes;
            // Search runs on every change of the text. The grid follows because it is bound to the
            // same list.
            tbLocalizar.TextChanged += (s, e) => opcoes.Search(tbLocalizar.Text);
            // A negative RowIndex is the header area, and double-clicking it must not confirm.
            gridOpcoes.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) confirma(); };
            MontaCampos((s, e) => confirma(), ("Localizar", tbLocalizar), (string.Empty, gridOpcoes));
        }

        public SelectableItem ItemSelecionado { get; private set; }

        private void confirma()
        {
            // With no row selected, the form stays open and ItemSelecionado keeps its value. The
            // index is read on opcoes, the list the grid shows, so it names the row the user sees.
            var indice = Grade.IndiceSelecionado(gridOpcoes);
            if (indice < 0)
                return;
            ItemSelecionado = opcoes[indice];
            DialogResult = DialogResult.OK;
        }
    }
}
