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
        /// A value the dialog shows and does not take.
        /// </summary>
        protected static Label Rotulo(string texto) => new Label { Text = texto, AutoSize = true, Anchor = AnchorStyles.Left };

        /// <summary>
        /// A list to choose from, showing the property given of its options.
        /// </summary>
        protected static ComboBox Lista(string nome, string propriedade) => new ComboBox { Name = nome, Width = 300, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = propriedade };

        /// <summary>
        /// Several controls in one field's row.
        /// </summary>
        protected static Control Linha(params Control[] controles)
        {
            var linha = new FlowLayoutPanel { AutoSize = true, Margin = Padding.Empty };
            linha.Controls.AddRange(controles);
            return linha;
        }

        /// <summary>
        /// View-only mode of a dialog laid out by MontaCampos: its fields read-only, and only
        /// Cancelar left, as Fechar.
        /// </summary>
        protected void AplicaModoConsultaComFechar()
        {
            AplicaModoConsulta(this);
            var btFechar = (Button)CancelButton;
            btFechar.Visible = true;
            btFechar.Text = "Fechar";
        }

        /// <summary>
        /// Runs the dialog's save with the wait cursor and closes with OK; a refusal is shown and
        /// the dialog stays open.
        /// </summary>
        protected void Salva(Action salva)
        {
            try
            {
                showWaitCursor();
                salva();
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                showMessage(ex);
            }
            finally
            {
                showDefaultCursor();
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
