using System.Windows.Forms;

namespace GRBase.grid
{
    /// <summary>
    /// The read-only, whole-row grids of the list screens, with columns bound by property name.
    /// </summary>
    public static class Grade
    {
        public static DataGridView Cria(string nome)
        {
            var grade = new DataGridView
            {
                Name = nome,
                Dock = DockStyle.Fill,
                AutoGenerateColumns = false,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect
            };
            // The columns fit their contents once the rows are bound.
            grade.DataBindingComplete += (s, e) => grade.AutoResizeColumns();
            return grade;
        }

        /// <summary>
        /// A grid of a dialog, of the size given, with the columns given: the user types in those
        /// named in editaveis (a value that does not fit its column is undone).
        /// </summary>
        public static DataGridView CriaEditavel(string nome, int largura, int altura, string[] editaveis, params DataGridViewColumn[] colunas)
        {
            var grade = Cria(nome);
            grade.Dock = DockStyle.None;
            grade.Width = largura;
            grade.Height = altura;
            grade.ReadOnly = false;
            grade.SelectionMode = DataGridViewSelectionMode.CellSelect;
            grade.Columns.AddRange(colunas);
            foreach (var coluna in colunas)
                coluna.ReadOnly = System.Array.IndexOf(editaveis, coluna.Name) < 0;
            grade.DataError += (s, e) => e.ThrowException = false;
            return grade;
        }

        public static DataGridViewTextBoxColumn Coluna(string propriedade, string titulo)
        {
            return new DataGridViewTextBoxColumn { DataPropertyName = propriedade, HeaderText = titulo, Name = propriedade, AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells };
        }

        /// <summary>
        /// A number column, right-aligned, in the format given (e.g. "#,##0.00").
        /// </summary>
        public static DataGridViewTextBoxColumn Coluna(string propriedade, string titulo, string formato)
        {
            var coluna = Coluna(propriedade, titulo);
            coluna.DefaultCellStyle.Format = formato;
            coluna.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            return coluna;
        }

        /// <summary>
        /// The index of the current row, or -1 with none.
        /// </summary>
        public static int IndiceSelecionado(DataGridView grade) => grade.CurrentRow?.Index ?? -1;
    }
}
