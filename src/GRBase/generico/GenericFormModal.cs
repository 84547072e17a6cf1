using System;
using System.Windows.Forms;

namespace GRBase.generico
{
    /// <summary>
    /// Base of the dialogs: a fixed, centred window that the caller opens with ShowDialog.
    /// </summary>
    public class GenericFormModal : GenericFormChild
    {
        public GenericFormModal()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
        }

        /// <summary>
        /// View-only mode of the dialogs that have one; each calls AplicaModoConsulta(this) and
        /// shows again the buttons it keeps.
        /// </summary>
        public virtual void AplicaModoConsulta() { }

        /// <summary>
        /// Makes the fields under the control read-only or disabled and hides its buttons.
        /// </summary>
        public void AplicaModoConsulta(Control controle)
        {
            foreach (Control filho in controle.Controls)
            {
                if (filho is TextBoxBase texto)
                    texto.ReadOnly = true;
                else if (filho is Button)
                    filho.Visible = false;
                else if (filho is ComboBox || filho is CheckBox || filho is DataGridView)
                    filho.Enabled = false;
                else
                    AplicaModoConsulta(filho);
            }
        }

        /// <summary>
        /// Lays out one labelled row per field (a field hidden beforehand hides its label too), then OK (Enter), which runs confirma, and Cancelar
        /// (Esc), which closes the dialog.
        /// </summary>
        protected void MontaCampos(EventHandler confirma, params (string rotulo, Control controle)[] campos)
        {
            var tabela = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Padding = new Padding(8) };
            foreach (var (rotulo, controle) in campos)
            {
                tabela.Controls.Add(new Label { Text = rotulo, AutoSize = true, Anchor = AnchorStyles.Left, Visible = controle.Visible });
                tabela.Controls.Add(controle);
            }
            var btOk = new Button { Name = "btOk", Text = "OK" };
            var btCancelar = new Button { Name = "btCancelar", Text = "Cancelar", DialogResult = DialogResult.Cancel };
            btOk.Click += confirma;
            var botoes = new FlowLayoutPanel { AutoSize = true };
            botoes.Controls.AddRange(new Control[] { btOk, btCancelar });
            tabela.Controls.Add(botoes);
            tabela.SetColumnSpan(botoes, 2);
            Controls.Add(tabela);
            AcceptButton = btOk;
            CancelButton = btCancelar;
        }
    }
}
