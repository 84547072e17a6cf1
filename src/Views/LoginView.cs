/*
 * Saves the typed credentials and the authenticated session in the static Login holder and copies
 * the session id into RestClient.SessionId. DialogResult becomes OK only after all of these steps
 * succeed.
 */
using System;
using System.Windows.Forms;
using DataTransfer.DTO;
using Facilities.classes;
using GRBase.generico;
using WebserviceClients.Rest;
using WebserviceClients.Services;

namespace PelviZa.Views
{
    /// <summary>
    /// Sign-in dialog: a refused user or password shows the server's message and the dialog stays.
    /// </summary>
    public class LoginView : GenericFormModal
    {
        private readonly TextBox tbUsuario = new TextBox { Name = "tbUsuario", Width = 200 };
        private readonly TextBox tbSenha = new TextBox { Name = "tbSenha", Width = 200, UseSystemPasswordChar = true };

        public LoginView()
        {
            Text = "PelviZa - Login";
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = true;
            MontaCampos(btOk_Click, ("Usuário", tbUsuario), ("Senha", tbSenha));
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            try
            {
                showWaitCursor();
                // The user name is trimmed, but the password is taken exactly as typed.
                // Login.Credenciais is replaced even if authentication then fails.
                Login.Credenciais = new CredenciaisDTO { Usuario = tbUsuario.Text.Trim(), Senha = tbSenha.Text };
                // Any exception from here on skips DialogResult, so the dialog stays open.
                Login.Session = Autenticacao.Autentica(Login.Credenciais, false);
                RestClient.SessionId = Login.SessionId;
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // The exception is shown to the user.
                showMessage(ex);
            }
            finally
            {
                // The default cursor returns on both the success path and the failure path.
                showDefaultCursor();
            }
        }
    }
}
