using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GRBase.grid;

namespace Facilities.classes
{
    /// <summary>
    /// Helpers of the list screens' grids: header wrapping, the selected row, and the columns and
    /// headers as the user sees them (for column choice and exports).
    /// </summary>
    public static class DataGridFacilities
    {
        /// <summary>
        /// The headers wrap at their spaces; a "_" in a header stands for such a space.
        /// </summary>
        public static void WrapColumnHeaders(DataGridView grid)
        {
            grid.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True;
            foreach (DataGridViewColumn coluna in grid.Columns)
                coluna.HeaderText = Cabecalho(coluna);
        }

        /// <summary>
        /// Makes the row of the index current, or the last row when the index is past the end.
        /// </summary>
        public static void SelectRow(DataGridView grid, int indice)
        {
            if (grid.RowCount == 0 || indice < 0)
                return;
            var celula = grid.Rows[System.Math.Min(indice, grid.RowCount - 1)].Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible);
            if (celula != null)
                grid.CurrentCell = celula;
        }

        public static int SelectedIndex(this DataGridView grid) => Grade.IndiceSelecionado(grid);

        /// <summary>
        /// The visible columns in the order the user sees them.
        /// </summary>
        public static List<DataGridViewColumn> ColunasVisiveis(DataGridView grid) => grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();

        /// <summary>
        /// The header as the user reads it.
        /// </summary>
        public static string Cabecalho(DataGridViewColumn coluna) => coluna.HeaderText.Replace('_', ' ');
    }
}
