namespace GRBase.generico
{
    /// <summary>
    /// What a ViewModel asks of its screen: cursor, messages and confirmations.
    /// </summary>
    public interface IView
    {
        void showWaitCursor();
        void showDefaultCursor();
        void showMessage(System.Exception ex);
        void showMessage(string mensagem);
        void showInfo(string mensagem);
        bool Confirma(string pergunta);
    }
}
