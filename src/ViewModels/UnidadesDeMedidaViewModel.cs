/*
 * Backs a screen that lists units of measure. Atualiza fetches the units from a REST endpoint,
 * keeps those matching the active/inactive flags sorted by abbreviation, and rebuilds a bindable
 * list of UnidadeVM wrappers. The constructor calls Atualiza, and so does changing either flag.
 * Include, alter and delete go through the view for editing or confirmation, then update the local
 * lists and Cache.UnidadeDeMedidaCache. The plain DTO list and the bound wrapper list are kept
 * side by side.
 */
namespace PelviZa.ViewModels {
   using System;
   using System.Collections.Generic;
   using System.Linq;

   using DataTransfer.DTO;

   using Facilities.Caches;
   using Facilities.classes;

   using GRBase.viewModel;

   using PelviZa.Interfaces;

   using Infra.Type;

   using WebserviceClients.Rest;

   public class UnidadesDeMedidaViewModel : VmBase {
      private readonly IUnidadesDeMedidaView view;
      private List<UnidadeDeMedidaDTO> unidades;
      private string textoBusca;
      /// <summary>
      /// By default only active units are listed. If both flags are false, the filter keeps nothing
      /// and the list is empty.
      /// </summary>
      private bool isListarAtivas = true;
      private bool isListarInativas;

      public bool IsInclusaoPermitida => Login.PodeAcessar(555);
      public bool IsAlteracaoPermitida => Login.PodeAcessar(556);
      public bool IsExclusaoPermitida => Login.PodeAcessar(557);

      public string TextoBusca {
         get => this.textoBusca;
         set {
            if (string.Equals(this.textoBusca, value, StringComparison.Ordinal)) {
               return;
            }

            this.textoBusca = value;
            this.notify(cd.TextoBusca);
            // Search text only filters rows already loaded, while the two flags trigger a new
            // fetch.
            this.Unidades.Search(this.textoBusca);
         }
      }
      public bool IsListarAtivas {
         get => this.isListarAtivas;
         set {
            if (this.isListarAtivas == value) {
               return;
            }
            this.isListarAtivas = value;
            this.notify(cd.IsListarAtivas);
            this.Atualiza();
         }
      }
      public bool IsListarInativas {
         get => this.isListarInativas;
         set {
            if (this.isListarInativas == value) {
               return;
            }
            this.isListarInativas = value;
            this.notify(cd.IsListarInativas);
            this.Atualiza();
         }
      }

      public ExtendedBindingList<UnidadeVM> Unidades { get; } = new ExtendedBindingList<UnidadeVM>();

      public UnidadesDeMedidaViewModel(IUnidadesDeMedidaView view) {
         this.view = view;
         this.Atualiza();
      }

      /// <summary>
      /// If the fetch fails, the error is shown and the previous DTO list is reloaded.
      /// </summary>
      public void Atualiza() {
         this.recuperaUnidades();
         this.carregaUnidades();
      }
      public bool IncluiUnidade() {
         try {
            // A new unit starts active, and a false result from the editor leaves the lists and
            // cache untouched.
            var unidade = new UnidadeDeMedidaDTO { IsAtiva = true };

            if (!this.view.EditaUnidade(unidade)) {
               return false;
            }

            // The new unit is appended at the end, without re-sorting or checking the
            // active/inactive flags.
            this.unidades.Add(unidade);
            this.Unidades.AddItem(new UnidadeVM(unidade));

            Cache.UnidadeDeMedidaCache.Adiciona(unidade);

            return true;
         } catch (Exception ex) {
            this.view.showMessage(ex);
            return false;
         }
      }
      public void AlteraUnidade(int indice) {
         try {
            var unidadeVM = this.Unidades[indice];
            // The view edits a clone, so cancelling leaves the bound object unchanged. Copia then
            // writes the edits back into that same instance, and NotifyAll refreshes its computed
            // properties.
            var unidadeEditada = unidadeVM.Unidade.Clona();
            if (!this.view.EditaUnidade(unidadeEditada)) {
               return;
            }

            UnidadeDeMedidaDTO.Copia(unidadeEditada, unidadeVM.Unidade);
            unidadeVM.NotifyAll();
            Cache.UnidadeDeMedidaCache.CalculaVersao();
         } catch (ArgumentOutOfRangeException) {
         } catch (Exception ex) {
            this.view.showMessage(ex);
         } finally {
            this.view.showDefaultCursor();
         }
      }
      public bool ExcluiUnidade(int indice) {
         try {
            var unidadeVM = this.Unidades[indice];

            // The server call happens only after confirmation and before local removal, so a
            // failing post leaves the row in place.
            if (!this.view.Confirma("Confirma a exclusão?")) {
               return false;
            }

            this.view.showWaitCursor();
            RestClient.Post("EstoquesAPI/UnidadesDeMedida/ExcluiUnidade", unidadeVM.Id);

            this.Unidades.RemoveItem(unidadeVM);
            Cache.UnidadeDeMedidaCache.Exclui(unidadeVM.Unidade);
            return true;
         } catch (ArgumentOutOfRangeException) {
            return false;
         } catch (Exception ex) {
            this.view.showMessage(ex);
            return false;
         } finally {
            this.view.showDefaultCursor();
         }
      }

      private void recuperaUnidades() {
         try {
            this.view.showWaitCursor();
            // Example: with IsListarAtivas true and IsListarInativas false, only units with
            // IsAtiva true are kept.
            var unidades = from u in RestClient.Get<List<UnidadeDeMedidaDTO>>("EstoquesAPI/UnidadesDeMedida")
                           where ((this.isListarAtivas && u.IsAtiva) || (this.IsListarInativas && !u.IsAtiva))
                           orderby u.Abreviatura
                           select u;
            this.unidades = unidades.ToList();
         } catch (Exception ex) {
            this.view.showMessage(ex);
         } finally {
            this.view.showDefaultCursor();
         }
      }
      private void carregaUnidades() {
         try {
            // Change events are suspended while clearing and refilling, then one reset refreshes
            // bound controls.
            this.Unidades.RaiseListChangedEvents = false;
            this.Unidades.ClearAll();

            foreach (var unidade in this.unidades) {
               this.Unidades.AddItem(new UnidadeVM(unidade));
            }

            this.Unidades.RaiseListChangedEvents = true;
            this.Unidades.ResetBindings();
         } catch (Exception ex) {
            this.view.showMessage(ex);
         }
      }

      /// <summary>
      /// A read-only binding wrapper over a DTO instance it shares with the caller, not a copy.
      /// </summary>
      public class UnidadeVM : VmBase {
         public UnidadeDeMedidaDTO Unidade { get; }

         public int Id => this.Unidade.Id;
         public string Abreviatura => this.Unidade.Abreviatura;
         public string AbreviaturaNF => this.Unidade.AbreviaturaNF;
         public decimal? FatorDeConversaoParaKg => this.Unidade.FatorDeConversaoParaKg;
         public string DescricaoConteudo {
            get {
               if (this.Unidade.UnidadeBasica == null) {
                  return string.Empty;
               }
               // For example, Multiplo 1000 with a basic unit "g" gives "1,000 g" or "1.000 g",
               // depending on the culture's group separator. Up to four decimals are shown, with
               // no trailing zeros.
               return $"{this.Unidade.Multiplo:#,##0.####} {this.Unidade.UnidadeBasica.Abreviatura}";
            }
         }
         public string Situacao {
            get {
               if (!this.Unidade.IsAtiva) {
                  return "Inativa";
               }
               return "Ativa";
            }
         }

         public UnidadeVM(UnidadeDeMedidaDTO unidade) => this.Unidade = unidade;
      }
   }
}
