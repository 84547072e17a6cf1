/*
 * Shows a document's accounting entry read-only: id in the title, date, history and a grid of its
 * lines with account, debit and credit. Nothing is edited, and OK only closes.
 */
using System.Windows.Forms;
using DataTransfer.DTO;
using GRBase.grid;

namespace GRBase.generico
{
    /// <summary>
    /// The accounting entry of a document, read-only: its date, its history and its debit and
    /// credit lines with the accounts' names.
    /// </summary>
    public class LancamentoContabilView : GenericFormModal
    {
        public LancamentoContabilView(LancamentoContabilDTO lancamento)
        {
            Text = $"Lançamento contábil {lancamento.Id}";
            // The date is formatted once as day/month/year, so the field shows plain text rather
            // than a bound value.
            var tbData = new TextBox { Name = "tbData", ReadOnly = true, Text = lancamento.Data.ToString("dd/MM/yyyy") };
            var tbHistorico = new TextBox { Name = "tbHistorico", ReadOnly = true, Width = 480, Text = lancamento.Historico };
            var grade = Grade.Cria("gridPartidas");
            grade.Dock = DockStyle.None;
            grade.Width = 560;
            grade.Height = 200;
            grade.Columns.AddRange(
                Grade.Coluna(nameof(LancamentoContabilDTO.PartidaDTO.NomeDaContaContabil), "Conta"),
                Grade.Coluna(nameof(LancamentoContabilDTO.PartidaDTO.ValorDebito), "Débito"),
                Grade.Coluna(nameof(LancamentoContabilDTO.PartidaDTO.ValorCredito), "Crédito"));
            // Indexes 1 and 2 are Débito and Crédito as added above; both get two decimals with
            // thousand separators, e.g. 1234.5 shows as "1,234.50" under an English culture.
            grade.Columns[1].DefaultCellStyle.Format = grade.Columns[2].DefaultCellStyle.Format = "#,##0.00";
            grade.DataSource = lancamento.Partidas;
            // OK only closes the dialog, since no change can be made. The grid's empty label
            // places it under the two fields in the second column.
            MontaCampos((s, e) => Close(), ("Data:", tbData), ("Histórico:", tbHistorico), (string.Empty, grade));
        }
    }
}
