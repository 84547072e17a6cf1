using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataTransfer.DTO;
using Domain.selectable;
using GRBase.generico;
using GRBase.Interfaces;
using GRBase.selecao;

namespace PelviZa.Tests
{
    /// <summary>
    /// Stands in for a screen (or the view services of a ViewModel): keeps the messages it is
    /// given, answers the confirmations, and lets the test choose what the pickers answer.
    /// </summary>
    public class TelaDeTeste : IView, IViewServices
    {
        public readonly List<string> Mensagens = new List<string>();
        public readonly List<string> Historicos = new List<string>();
        public readonly List<LancamentoContabilDTO> Lancamentos = new List<LancamentoContabilDTO>();
        public bool Resposta = true;
        public bool? Fechada;
        public Func<ExtendedSelectableList, SelectableItem> Escolhe = opcoes => null;
        public Action<SelectableList> Marca = opcoes => { };
        public Action<ExtendedSelectableList> MarcaItens = opcoes => { };
        public Action<Form> PreencheDialogo = dialogo => { };

        public void showWaitCursor() { }
        public void showDefaultCursor() { }
        public void showMessage(Exception ex) => Mensagens.Add(ex.Message);
        public void showMessage(string mensagem) => Mensagens.Add(mensagem);
        public void showInfo(string mensagem) => Mensagens.Add(mensagem);
        public bool Confirma(string pergunta) => Resposta;
        public void Fecha(bool isConfirmado) => Fechada = isConfirmado;
        public void ApresentaHistoricoDeTransacoes(string tabela, int id, string descricao) => Historicos.Add($"{tabela} {id} {descricao}");
        public void ApresentaLancamentoContabil(LancamentoContabilDTO lancamento) => Lancamentos.Add(lancamento);
        public ContaContabilDTO SelecionaContaContabil(bool isPermiteSintetica) => null;
        public ContaContabilDTO SelecionaContaContabil(List<ContaContabilDTO> contas, bool isPermiteSintetica) => null;
        public CentroDeCustoDTO SelecionaCentroDeCusto() => null;
        public SelectableItem SelecionaItem(string titulo, ExtendedSelectableList opcoes) => Escolhe(opcoes);
        public void ShowWaitCursor() { }
        public void ShowDefaultCursor() { }
        public void ShowError(Exception ex) => showMessage(ex);
        public void ShowInfo(string mensagem) => showInfo(mensagem);
        public bool Confirm(string pergunta) => Resposta;

        /// <summary>
        /// Opens the real auto-filter dialog, lets the test tick the options, and confirms it.
        /// </summary>
        public bool SelecionaOpcoesDeAutoFiltro(SelectableList opcoes)
        {
            using (var dialogo = new SelecaoDeOpcoesDeAutoFiltroView(opcoes))
            {
                Marca(opcoes);
                return ConfirmaDialogo(dialogo);
            }
        }

        /// <summary>
        /// Opens the real dialog of ticks, lets the test tick the options, and confirms it.
        /// </summary>
        public List<int> SelecionaMultiplosItens(string titulo, ExtendedSelectableList opcoes, List<int> idsSelecionados, bool isPermiteNenhum)
        {
            using (var dialogo = new SelecaoDeOpcoesDeAutoFiltroView(opcoes, titulo))
            {
                MarcaItens(opcoes);
                return ConfirmaDialogo(dialogo) ? opcoes.SelectedIds() : null;
            }
        }

        /// <summary>
        /// Opens the real period dialog, lets the test fill it, and confirms it.
        /// </summary>
        public bool EditaPeriodo(BasicPeriodoDTO periodo)
        {
            using (var dialogo = new SelecaoDePeriodoView(periodo))
            {
                PreencheDialogo(dialogo);
                return ConfirmaDialogo(dialogo);
            }
        }

        /// <summary>
        /// Confirms a dialog without showing it: PerformClick does nothing on a form that is not
        /// shown, so the OK button's click is raised directly.
        /// </summary>
        public static bool ConfirmaDialogo(Form dialogo)
        {
            clica(dialogo.AcceptButton);
            return dialogo.DialogResult == DialogResult.OK;
        }

        public static void Clica(Form dialogo, string botao) => clica(Campo<Button>(dialogo, botao));

        public static T Campo<T>(Form dialogo, string nome) where T : Control => (T)dialogo.Controls.Find(nome, true).Single();

        private static void clica(IButtonControl botao) => typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(botao, new object[] { EventArgs.Empty });
    }
}
