using System.Linq;
using System.Windows.Forms;

namespace Facilities.classes
{
    /// <summary>
    /// The columns each user hid in each screen's grid, kept among the user's preferences (on the
    /// server, and in the session once read or saved).
    /// </summary>
    public static class PreferenciasDeColunasCache
    {
        private static string chave(string formulario) => "ColunasOcultas." + formulario;

        /// <summary>
        /// Hides the columns that the user hid last time in the screen.
        /// </summary>
        public static void AplicaPreferencias(string formulario, DataGridViewColumnCollection colunas)
        {
            var ocultas = (Login.GetPreferencia(chave(formulario)) ?? string.Empty).Split(',');
            foreach (DataGridViewColumn coluna in colunas)
                if (ocultas.Contains(coluna.Name))
                    coluna.Visible = false;
        }

        public static void SalvaPreferencias(string formulario, DataGridViewColumnCollection colunas)
        {
            Login.SetPreferencia(chave(formulario), string.Join(",", colunas.Cast<DataGridViewColumn>().Where(c => !c.Visible).Select(c => c.Name)));
        }
    }
}
