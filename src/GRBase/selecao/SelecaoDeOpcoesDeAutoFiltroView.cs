using System.ComponentModel;
using System.Windows.Forms;
using Domain.selectable;
using GRBase.generico;
using GRBase.grid;

namespace GRBase.selecao
{
    /// <summary>
    /// The auto-filter of a column: one tick per value; OK keeps the rows of the ticked values.
    /// Also ticks the options of any list (SelecionaMultiplosItens).
    /// </summary>
    public class SelecaoDeOpcoesDeAutoFiltroView : GenericFormModal
    {
        private readonly DataGridView gridOpcoes = Grade.Cria("gridOpcoes");

        public SelecaoDeOpcoesDeAutoFiltroView(BindingList<SelectableItem> opcoes, string titulo = "Filtrar")
        {
            Text = titulo;
            gridOpcoes.Dock = DockStyle.None;
            gridOpcoes.Width = 300;
            gridOpcoes.Height = 300;
            gridOpcoes.ReadOnly = false;
            gridOpcoes.ColumnHeadersVisible = false;
            gridOpcoes.RowHeadersVisible = false;
            var texto = Grade.Coluna(nameof(SelectableItem.Caption), string.Empty);
            texto.ReadOnly = true;
            texto.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            gridOpcoes.Columns.AddRange(new DataGridViewCheckBoxColumn { DataPropertyName = nameof(SelectableItem.Selected), Width = 30 }, texto);
            gridOpcoes.DataSource = opcoes;
            // A tick reaches its option at once, not only when the cell is left.
            gridOpcoes.CurrentCellDirtyStateChanged += (s, e) => gridOpcoes.CommitEdit(DataGridViewDataErrorContexts.Commit);
            MontaCampos((s, e) => DialogResult = DialogResult.OK, (string.Empty, gridOpcoes));
        }
    }
}
