/*
 * Collects the reason for cancelling a weighing: the text lives in the view model, its trimmed
 * length feeds a live counter, and Finaliza closes the view with a positive result only once the
 * length rules pass.
 */
using System;
using System.Text;
using GRBase.generico;

namespace PelviZa.ViewModels
{
    public class JustificativaDeCancelamentoDePesagemViewModel: GRBase.viewModel.VmBase
    {
        private readonly IView view;

        public JustificativaDeCancelamentoDePesagemViewModel(IView view)
        {
            this.view = view;
        }

        private string justificativa;

        public string Justificativa
        {
            get => justificativa;

            set
            {
                if (string.Equals(justificativa, value, StringComparison.Ordinal)) return;

                justificativa = value;

                notify(nameof(Justificativa));
                // The counter is derived from the text, so it is raised on every change.
                notify(nameof(NumeroDeCaracteres));
            }
        }

        /// <summary>
        /// Counts characters after trimming, with group separators; for example, "  abc " shows 3
        /// and null shows "0".
        /// </summary>
        public string NumeroDeCaracteres => Justificativa?.Trim().Length.ToString("#,##0") ?? "0";

        public void Finaliza()
        {
            try
            {
                valida();

                view.Fecha(true);
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        private void valida()
        {
            var erros = new StringBuilder();
            // Whitespace-only text counts as informed here but trims to length 0, so it fails the
            // minimum instead.
            var isInformada = !string.IsNullOrEmpty(Justificativa);

            if (!isInformada)
                erros.AppendLine("Justificativa não informada!");

            // Both limits apply to the trimmed text; for example, 20 characters padded with spaces
            // to 300 are accepted.
            if (isInformada && Justificativa.Trim().Length < 15)
                erros.AppendLine("A justificativa deve conter pelo menos 15 caracteres!");

            if (isInformada && Justificativa.Trim().Length > 255)
                erros.AppendLine("A justificativa deve conter no máximo 255 caracteres!");

            if (erros.Length > 0)
                throw new Exception(erros.ToString());
        }
    }
}
