/*
 * Shows a weighing-difference justification and lets the user edit, save or delete it. The text
 * lives in the DTO passed in and is checked on every edit, with errors reported through the base
 * class's per-property error list rather than message boxes. Save and delete go through the stock
 * webservice under the current login session. Read-only mode hides Save and Cancel, and in that
 * mode Delete appears only for users holding the required permission.
 */
using System;
using DataTransfer.DTO;
using GRBase.Interfaces;
using WebserviceClients.Services;

namespace PelviZa.ViewModels
{
    public class JustificativaDeDiferencaDePesagemViewModel : GRBase.viewModel.VmBase
    {
        private readonly IViewServices viewServices;
        private readonly JustificativaDeDiferencaDePesagemDTO justificativa;
        private readonly bool isModoConsulta;
        
        /// <summary>
        /// Counts raw characters, spaces included, unlike the cancellation dialog's trimmed
        /// counter.
        /// </summary>
        public int NumeroDeCaracteres => justificativa.Texto?.Length ?? 0;

        public bool IsExclusaoPermitida => Facilities.classes.Login.PodeAcessar(1081);

        /// <summary>
        /// The visibility values are the strings that bound controls expect, "Visible" or
        /// "Collapsed".
        /// </summary>
        public string VisibilidadeNumeroDeCaracteres => (NumeroDeCaracteres == 0) ? "Collapsed" : "Visible";

        public string VisibilidadeBotaoSalvar => !isModoConsulta ? "Visible" : "Collapsed";

        public string VisibilidadeBotaoCancelar => !isModoConsulta ? "Visible" : "Collapsed";

        /// <summary>
        /// Delete is offered only in read-only mode, and only when the login has permission 1081.
        /// </summary>
        public string VisibilidadeBotaoExcluir => !isModoConsulta || !IsExclusaoPermitida ? "Collapsed" : "Visible";

        public string NomeDaBalanca => justificativa.NomeDaBalanca;

        public int NumeroDoTicket => justificativa.NumeroDoTicket;

        public string Data => justificativa.Data.ToString("dd/MM/yyyy");

        public string NomeDoUsuario => justificativa.Usuario.Nome;

        public string PesoJustificadoEntrada => $"{justificativa.PesoJustificadoEntrada:#,##0.00} Kg";

        public string PesoJustificadoSaida => $"{justificativa.PesoJustificadoSaida:#,##0.00} Kg";

        public string Texto
        {
            get => justificativa.Texto;

            set
            {
                if (string.Equals(Texto, value, StringComparison.Ordinal)) return;

                justificativa.Texto = value;

                // The counter and its visibility are raised before validation, so the counter
                // refreshes even when the text is invalid.
                notify(nameof(NumeroDeCaracteres));
                notify(nameof(VisibilidadeNumeroDeCaracteres));

                validaTexto();

                notify(nameof(Texto));
            }
        }

        public JustificativaDeDiferencaDePesagemViewModel(IViewServices viewServices, JustificativaDeDiferencaDePesagemDTO justificativa, bool isModoConsulta)
        {
            this.viewServices = viewServices;
            this.justificativa = justificativa;
            this.isModoConsulta = isModoConsulta;

            // Resets the cursor once the dialog is built.
            viewServices.ShowDefaultCursor();
        }

        public bool Salva()
        {
            try
            {
                validaFormulario();

                // Validation failures surface through the bound error list, so Salva returns false
                // without a message.
                if (HasErrors)
                    return false;

                viewServices.ShowWaitCursor();

                // Saves the whole justification DTO under the current login session.
                Estoques2.SalvaJustificativaDeDiferencaDePesagem(Facilities.classes.Login.SessionId, justificativa);

                return true;
            }
            catch (Exception e)
            {
                viewServices.ShowError(e);
                return false;
            }
            finally
            {
                viewServices.ShowDefaultCursor();
            }
        }

        public bool Exclui()
        {
            try
            {
                // The permission is checked again here, so Exclui returns false without any prompt
                // when the login lacks it.
                if (!IsExclusaoPermitida) return false;

                if (!viewServices.Confirm("Confirma a exclusão?")) return false;

                viewServices.ShowWaitCursor();

                // Deletion is keyed by the weighing's id.
                Estoques2.ExcluiJustificativaDeDiferencaDePesagem(Facilities.classes.Login.SessionId, justificativa.IdPesagem);

                return true;
            }
            catch (Exception e)
            {
                viewServices.ShowError(e);
                return false;
            }
            finally
            {
                viewServices.ShowDefaultCursor();
            }
        }

        private void validaFormulario()
        {
            // Clears every recorded error before validating the text again.
            errors.Clear();

            validaTexto();
        }

        private void validaTexto()
        {
            RemoveErrors(nameof(Texto));

            // Rules are checked in order and the first failure is the only one recorded; lengths
            // count untrimmed text, so ten spaces count as empty but "  abc     " passes the
            // 10-character minimum.
            if (string.IsNullOrWhiteSpace(justificativa.Texto))
            {
                AddError(nameof(Texto), "Informação obrigatória");
                RaiseErrorsChanged(nameof(Texto));
            }
            else if (justificativa.Texto.Length < 10)
            {
                AddError(nameof(Texto), "Texto menor que 10 caracteres");
                RaiseErrorsChanged(nameof(Texto));
            }
            else if (justificativa.Texto.Length > 1000)
            {
                AddError(nameof(Texto), "Texto maior que 1000 caracteres");
                RaiseErrorsChanged(nameof(Texto));
            }
        }
    }
}
