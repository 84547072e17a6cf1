using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DataTransfer.DTO;
using GRBase;
using GRBase.generico;
using GRBase.Interfaces;
using PelviZa.ViewModels;

namespace PelviZa.Views
{
    /// <summary>
    /// Justification of a weighing's weight difference, over
    /// JustificativaDeDiferencaDePesagemViewModel: the scale, ticket, date, user and the weight
    /// justified on each side; the text, with its count of characters and the ViewModel's error.
    /// Salvar saves it and Excluir (view-only mode, privilege 1081) deletes it; either closes the
    /// dialog once done. A WinForms dialog, as the screen that opens it: the ViewModel needs only
    /// IViewServices, which ViewServices gives over WinForms (or the caller, servicos).
    /// </summary>
    public class JustificativaDeDiferencaDePesagemView : GenericFormModal
    {
        private readonly JustificativaDeDiferencaDePesagemViewModel viewModel;
        private readonly TextBox tbTexto = new TextBox { Name = "tbTexto", Width = 400, Height = 100, Multiline = true };
        private readonly Label lbNumeroDeCaracteres = new Label { Name = "lbNumeroDeCaracteres", AutoSize = true };
        private readonly Label lbErroTexto = new Label { Name = "lbErroTexto", AutoSize = true, ForeColor = Color.Red };
        private readonly Button btExcluir = new Button { Name = "btExcluir", Text = "Excluir" };

        public JustificativaDeDiferencaDePesagemView(JustificativaDeDiferencaDePesagemDTO justificativa, bool isModoConsulta, IViewServices servicos = null)
        {
            viewModel = new JustificativaDeDiferencaDePesagemViewModel(servicos ?? new ViewServices(this), justificativa, isModoConsulta);
            Text = "Justificativa de diferença de pesagem";
            tbTexto.Text = viewModel.Texto;
            tbTexto.ReadOnly = isModoConsulta;
            tbTexto.TextChanged += (s, e) => viewModel.Texto = tbTexto.Text;
            viewModel.PropertyChanged += (s, e) => mostraNumeroDeCaracteres();
            viewModel.ErrorsChanged += (s, e) => lbErroTexto.Text = viewModel.GetErrors(nameof(viewModel.Texto)).Cast<string>().FirstOrDefault();
            MontaCampos((s, e) => fecha(viewModel.Salva()),
                ("Balança", Rotulo(viewModel.NomeDaBalanca)),
                ("Ticket", Rotulo(viewModel.NumeroDoTicket.ToString())),
                ("Data", Rotulo(viewModel.Data)),
                ("Usuário", Rotulo(viewModel.NomeDoUsuario)),
                ("Peso justificado na entrada", Rotulo(viewModel.PesoJustificadoEntrada)),
                ("Peso justificado na saída", Rotulo(viewModel.PesoJustificadoSaida)),
                ("Justificativa", tbTexto),
                (string.Empty, lbNumeroDeCaracteres),
                (string.Empty, lbErroTexto));
            var btSalvar = (Button)AcceptButton;
            btSalvar.Text = "Salvar";
            btSalvar.Visible = visivel(viewModel.VisibilidadeBotaoSalvar);
            // Without Cancelar (view-only mode) the same button closes the dialog.
            ((Button)CancelButton).Text = visivel(viewModel.VisibilidadeBotaoCancelar) ? "Cancelar" : "Fechar";
            btExcluir.Visible = visivel(viewModel.VisibilidadeBotaoExcluir);
            btExcluir.Click += (s, e) => fecha(viewModel.Exclui());
            btSalvar.Parent.Controls.Add(btExcluir);
            mostraNumeroDeCaracteres();
        }

        private static bool visivel(string visibilidade) => visibilidade == "Visible";

        private void fecha(bool isFeito)
        {
            if (isFeito)
                DialogResult = DialogResult.OK;
        }

        private void mostraNumeroDeCaracteres()
        {
            lbNumeroDeCaracteres.Text = $"{viewModel.NumeroDeCaracteres} caracteres";
            lbNumeroDeCaracteres.Visible = visivel(viewModel.VisibilidadeNumeroDeCaracteres);
        }
    }
}
