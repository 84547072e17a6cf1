using System.Linq;
using System.Windows.Forms;
using Facilities.classes;
using GRBase.generico;

namespace GRBase.selecao
{
    /// <summary>
    /// Chooses the visible columns of a screen's grid: OK shows the ticked columns, hides the
    /// others and keeps the choice among the user's preferences for the next time the screen opens.
    /// </summary>
    public class FSelecionaColunas : GenericFormModal
    {
        private readonly string formulario;
        private readonly DataGridViewColumnCollection colunas;
        private readonly CheckedListBox clbColunas = new CheckedListBox { Name = "clbColunas", Width = 300, Height = 400, CheckOnClick = true };

        public FSelecionaColunas(string formulario, DataGridViewColumnCollection colunas)
        {
            this.formulario = formulario;
            this.colunas = colunas;
            Text = "Selecionar colunas";
            foreach (var coluna in colunas.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex))
                clbColunas.Items.Add(new ItemDeColuna(coluna), coluna.Visible);
            MontaCampos((s, e) => confirma(), ("Colunas", clbColunas));
        }

        private void confirma()
        {
            for (var i = 0; i < clbColunas.Items.Count; i++)
                ((ItemDeColuna)clbColunas.Items[i]).Coluna.Visible = clbColunas.GetItemChecked(i);
            PreferenciasDeColunasCache.SalvaPreferencias(formulario, colunas);
            DialogResult = DialogResult.OK;
        }

        private class ItemDeColuna
        {
            public ItemDeColuna(DataGridViewColumn coluna) => Coluna = coluna;

            public DataGridViewColumn Coluna { get; }

            public override string ToString() => DataGridFacilities.Cabecalho(Coluna);
        }
    }
}
