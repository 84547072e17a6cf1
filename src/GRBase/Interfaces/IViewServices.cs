using System;

namespace GRBase.Interfaces
{
    /// <summary>
    /// Cursor, messages and confirmations for the ViewModels that do not talk to a view of their
    /// own.
    /// </summary>
    public interface IViewServices
    {
        void ShowWaitCursor();
        void ShowDefaultCursor();
        void ShowError(Exception ex);
        void ShowInfo(string mensagem);
        bool Confirm(string pergunta);
    }
}
