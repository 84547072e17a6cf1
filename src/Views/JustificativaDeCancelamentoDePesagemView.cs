/*
 * Copies the text box into the ViewModel's Justificativa on every keystroke. The count label is
 * refreshed only when the ViewModel raises PropertyChanged for NumeroDeCaracteres. The typed
 * reason is read back through the Justificativa property.
 */
using System.Windows.Forms;
using GRBase.generico;
using PelviZa.ViewModels;

namespace PelviZa.Views
{
    /// <summary>
    /// Cancellation dialog over JustificativaDeCancelamentoDePesagemViewModel: the reason, with
    /// its count of characters; OK closes only when the reason passes the ViewModel's check.
    /// </summary>
    public class JustificativaDeCancelamentoDePesagemView : GenericFormModal
    {
        private readonly JustificativaDeCancelamentoDePesagemViewModel viewModel;
        private readonly TextBox tbJustificativa = new TextBox { Name = "tbJustificativa", Width = 400, Height = 80, Multiline = true };
        private readonly Label lbNumeroDeCaracteres = new Label { Name = "lbNumeroDeCaracteres", AutoSize = true };

        public JustificativaDeCancelamentoDePesagemView()
        {
            viewModel = new JustificativaDeCancelamentoDePesagemViewModel(this);
            Text = "Justificativa do cancelamento";
            // The label is filled once here because no PropertyChanged arrives before the first
            // keystroke.
            lbNumeroDeCaracteres.Text = viewModel.NumeroDeCaracteres;
            tbJustificativa.TextChanged += (s, e) => viewModel.Justificativa = tbJustificativa.Text;
            viewModel.PropertyChanged += (s, e) =>
            {
                // Other property changes are ignored.
                if (e.PropertyName == nameof(viewModel.NumeroDeCaracteres))
                    lbNumeroDeCaracteres.Text = viewModel.NumeroDeCaracteres;
            };
            // The OK handler is viewModel.Finaliza.
            MontaCampos((s, e) => viewModel.Finaliza(), ("Justificativa", tbJustificativa), ("Caracteres", lbNumeroDeCaracteres));
        }

        public string Justificativa => viewModel.Justificativa;
    }
}
