/*
 * Holds a list of stock records for a picker dialog. The view can re-sort the list by a property
 * name, and picking a row by index records that record before asking the view to close with a
 * positive result. Errors in either step are shown through the view instead of propagating.
 */
namespace PelviZa.ViewModels
{
    using System.Collections.Generic;
    using System;
    using GRBase.generico;
    using GRBase.viewModel;
    using DataTransfer.Proxy;
    using Infra.Type;

    public class SelecaoDeFichaDeEstoqueViewModel : VmBase
    {
        private readonly IView view;
        private FichaDeEstoqueProxy fichaSelecionada;

        public ExtendedBindingList<FichaDeEstoqueProxy> Fichas { get; }

        public FichaDeEstoqueProxy FichaSelecionada
        {
            get => fichaSelecionada;
            set
            {
                // Skips the change notification when the same record is assigned again, so bound
                // controls are not refreshed needlessly.
                if (Equals(fichaSelecionada, value)) return;

                fichaSelecionada = value;
                OnPropertyChanged(nameof(FichaSelecionada));
            }
        }

        public SelecaoDeFichaDeEstoqueViewModel(IView view, List<FichaDeEstoqueProxy> fichas)
        {
            this.view = view;
            Fichas = new ExtendedBindingList<FichaDeEstoqueProxy>(fichas);
        }

        public void Ordena(string nomeDaPropriedade)
        {
            try
            {
                view.showWaitCursor();
                Fichas.Sort(nomeDaPropriedade);
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
            finally
            {
                // Runs in finally so the default cursor comes back even when sorting throws.
                view.showDefaultCursor();
            }
        }

        public void Submete(int indice)
        {
            try
            {
                // If the indexer rejects the index with ArgumentOutOfRangeException, the
                // no-selection message is shown and Fecha is never reached, so the dialog stays
                // open.
                FichaSelecionada = Fichas[indice];
                view.Fecha(true);
            }
            catch (ArgumentOutOfRangeException)
            {
                view.showMessage("Nenhuma ficha selecionada!");
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
        }
    }
}
