/*
 * Builds the group list screen and wires it to GruposDeEstoqueViewModel. The form passes itself to
 * the ViewModel's constructor and implements IGruposDeEstoqueView, whose EditaGrupo opens the
 * group dialog modally. Each button forwards to a ViewModel method, and the ones that act on a row
 * pass the grid's selected index. Rows are only fetched and bound when the form loads, not in the
 * constructor.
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
    /// Screen "Grupos de estoque": lists the groups with their accounts and opens the group
    /// dialog to include or alter one (Ins, F2, Del, F5 and double-click as shortcuts).
    /// </summary>
    public class GruposDeEstoqueView : GenericFormChild, IGruposDeEstoqueView
    {
        private readonly GruposDeEstoqueViewModel viewModel;
        private readonly Button btIncluir = new Button { Name = "btIncluir", Text = "Incluir" };
        private readonly Button btAlterar = new Button { Name = "btAlterar", Text = "Alterar" };
        private readonly Button btExcluir = new Button { Name = "btExcluir", Text = "Excluir" };
        private readonly Button btConsultarLog = new Button { Name = "btConsultarLog", Text = "Consultar log...", AutoSize = true };
        private readonly Button btAtualizar = new Button { Name = "btAtualizar", Text = "Atualizar" };
        private readonly DataGridView gridGrupos = Grade.Cria("gridGrupos");

        public GruposDeEstoqueView()
        {
            Text = "Grupos de estoque";
            Width = 1000;
            Height = 480;
            // The first argument of each Grade.Coluna call is the column's name and the second is
            // its header text.
            gridGrupos.Columns.AddRange(
                Grade.Coluna("Nome", "Nome"),
                Grade.Coluna("Classe", "Classe"),
                Grade.Coluna("NomeContaContabil", "Conta de estoque"),
                Grade.Coluna("NomeCustoDespesa", "Conta de custo/despesa"),
                Grade.Coluna("NomeContaDeMercadoriasAReceber", "Conta de mercadorias a receber"),
                Grade.Coluna("NomeContaDeTransferencias", "Conta de transferências"),
                Grade.Coluna("Situacao", "Situação"));
            MontaLista(gridGrupos, btIncluir, btAlterar, btExcluir, btConsultarLog, btAtualizar);

            // The ViewModel receives this form, which is how it reaches EditaGrupo.
            viewModel = new GruposDeEstoqueViewModel(this);
            btIncluir.Click += (s, e) => viewModel.IncluiGrupo();
            btAlterar.Click += (s, e) => viewModel.AlteraGrupo(Grade.IndiceSelecionado(gridGrupos));
            btExcluir.Click += (s, e) => viewModel.ExcluiGrupo(Grade.IndiceSelecionado(gridGrupos));
            btConsultarLog.Click += (s, e) => viewModel.ConsultaLog(Grade.IndiceSelecionado(gridGrupos));
            btAtualizar.Click += (s, e) => viewModel.AtualizaView();
            // RowIndex is -1 on the header row, so double-clicking a header does nothing. A row
            // double-click reuses btAlterar's handler, so it behaves exactly like the button.
            gridGrupos.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) btAlterar.PerformClick(); };
            AtribuiAtalhos((Keys.Insert, btIncluir), (Keys.F2, btAlterar), (Keys.Delete, btExcluir), (Keys.F5, btAtualizar));
            // Loading waits for Load so the ViewModel is queried once the form is about to show.
            Load += (s, e) => AtribuiDataSources();
        }

        /// <summary>
        /// AtualizaView runs before the grid is bound, so Grupos is read after the refresh.
        /// Atualizar only calls AtualizaView and does not set DataSource again.
        /// </summary>
        public override void AtribuiDataSources()
        {
            viewModel.AtualizaView();
            gridGrupos.DataSource = viewModel.Grupos;
        }

        public bool EditaGrupo(GrupoDeEstoqueDTO grupo, bool isModoConsulta)
        {
            // The dialog is disposed after it closes. The method returns true only when it ended
            // with OK, and isModoConsulta is passed through unchanged.
            using (var view = new GrupoDeEstoqueView(grupo, isModoConsulta))
                return view.ShowDialog(this) == DialogResult.OK;
        }
    }
}
