using System;
using System.Windows.Forms;
using GRBase.Interfaces;

namespace GRBase
{
    /// <summary>
    /// IViewServices over WinForms: the cursor of the whole program and message boxes over the
    /// window given (or the active one).
    /// </summary>
    public class ViewServices : IViewServices
    {
        private readonly IWin32Window dono;

        public ViewServices(IWin32Window dono = null) => this.dono = dono;

        public void ShowWaitCursor() => Cursor.Current = Cursors.WaitCursor;
        public void ShowDefaultCursor() => Cursor.Current = Cursors.Default;
        public void ShowError(Exception ex) => MessageBox.Show(dono, ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        public void ShowInfo(string mensagem) => MessageBox.Show(dono, mensagem, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        public bool Confirm(string pergunta) => MessageBox.Show(dono, pergunta, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
    }
}
