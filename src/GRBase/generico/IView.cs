using System.Collections.Generic;
using DataTransfer.DTO;
using Domain.selectable;

namespace GRBase.generico
{
    /// <summary>
    /// What a ViewModel asks of its screen: cursor, messages, confirmations, closing, the change
    /// log and the pickers.
    /// </summary>
    public interface IView
    {
        void showWaitCursor();
        void showDefaultCursor();
        void showMessage(System.Exception ex);
        void showMessage(string mensagem);
        void showInfo(string mensagem);
        bool Confirma(string pergunta);
        /// <summary>
        /// Closes a dialog, confirmed or not.
        /// </summary>
        void Fecha(bool isConfirmado);
        /// <summary>
        /// Shows who included, altered or deleted the record, and when.
        /// </summary>
        void ApresentaHistoricoDeTransacoes(string tabela, int id, string descricao);
        /// <summary>
        /// Shows a document's accounting entry.
        /// </summary>
        void ApresentaLancamentoContabil(LancamentoContabilDTO lancamento);
        /// <summary>
        /// Picks one of the accounts, or none (null). Synthetic accounts (those with accounts
        /// under them) are offered only when isPermiteSintetica.
        /// </summary>
        ContaContabilDTO SelecionaContaContabil(bool isPermiteSintetica);
        ContaContabilDTO SelecionaContaContabil(List<ContaContabilDTO> contas, bool isPermiteSintetica);
        /// <summary>
        /// Picks one of the active cost centres, or none (null).
        /// </summary>
        CentroDeCustoDTO SelecionaCentroDeCusto();
        /// <summary>
        /// Picks one option of the list, or none (null).
        /// </summary>
        SelectableItem SelecionaItem(string titulo, ExtendedSelectableList opcoes);
        /// <summary>
        /// Lets the user tick the values of a column's auto-filter; false when cancelled.
        /// </summary>
        bool SelecionaOpcoesDeAutoFiltro(SelectableList opcoes);
        /// <summary>
        /// Lets the user tick options of the list (those of idsSelecionados come ticked): the ids
        /// ticked, or null when cancelled or, unless isPermiteNenhum, when none is ticked.
        /// </summary>
        List<int> SelecionaMultiplosItens(string titulo, ExtendedSelectableList opcoes, List<int> idsSelecionados, bool isPermiteNenhum);
        /// <summary>
        /// Edits the dates of the period; false when cancelled.
        /// </summary>
        bool EditaPeriodo(BasicPeriodoDTO periodo);
    }
}
