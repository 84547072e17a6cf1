using System;
using System.Windows.Forms;

namespace GRBase.generico
{
    /// <summary>
    /// Base of the screens opened inside the main MDI window. Each screen fills its controls in
    /// AtribuiDataSources, AtribuiDataBindings and AtribuiPermissoes, called from its own Load.
    /// </summary>
    public class GenericFormChild : Form, IView
    {
        public virtual void AtribuiDataSources() { }
        public virtual void AtribuiDataBindings() { }
        public virtual void AtribuiPermissoes() { }

        public void showWaitCursor() => Cursor = Cursors.WaitCursor;
        public void showDefaultCursor() => Cursor = Cursors.Default;
        public void showMessage(Exception ex) => showMessage(ex.Message);
        public void showMessage(string mensagem) => MessageBox.Show(this, mensagem, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        public void showInfo(string mensagem) => MessageBox.Show(this, mensagem, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        public bool Confirma(string pergunta) => MessageBox.Show(this, pergunta, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
    }
}
