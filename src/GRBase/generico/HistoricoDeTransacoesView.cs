/*
 * Fetches a record's change log from the server by table and id and shows it in a fixed-size grid
 * of date and time, user and operation. OK only closes the dialog.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DataTransfer.DTO;
using GRBase.grid;
using WebserviceClients.Rest;

namespace GRBase.generico
{
    /// <summary>
    /// The change log of one record, as the server keeps it: date and time, user and operation.
    /// </summary>
    public class HistoricoDeTransacoesView : GenericFormModal
    {
        public HistoricoDeTransacoesView(string tabela, int id, string descricao)
        {
            // A null description falls back to the id, e.g. "Histórico de transações - 42".
            Text = $"Histórico de transações - {descricao ?? id.ToString()}";
            var grade = Grade.Cria("gridHistorico");
            // Without Fill docking the grid keeps the size set below, and the auto-sized dialog
            // grows around it.
            grade.Dock = DockStyle.None;
            grade.Width = 560;
            grade.Height = 300;
            grade.Columns.AddRange(
                Grade.Coluna(nameof(HistoricoDeTransacaoDTO.DataEHora), "Data e hora"),
                Grade.Coluna(nameof(HistoricoDeTransacaoDTO.NomeDoUsuario), "Usuário"),
                Grade.Coluna(nameof(HistoricoDeTransacaoDTO.Operacao), "Operação"));
            grade.Columns[0].DefaultCellStyle.Format = "dd/MM/yyyy HH:mm:ss";
            // The query runs in the constructor, so the rows are bound before the dialog is shown.
            grade.DataSource = RestClient.Post<List<HistoricoDeTransacaoDTO>>("SistemaAPI/HistoricoDeTransacoes", new { Tabela = tabela, IdRegistro = id });
            // An empty label puts the grid in MontaCampos' second column, and OK just closes the
            // dialog.
            MontaCampos((s, e) => Close(), (string.Empty, grade));
        }
    }
}
