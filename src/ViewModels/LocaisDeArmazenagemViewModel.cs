/*
 * Keeps a bindable list of storage locations in step with the shared location cache, and works out
 * which optional columns to show from system parameters. AtualizaView reloads the location,
 * company and business-unit caches and then rebuilds the rows in carregaLocais. The add, edit and
 * delete actions follow one pattern: the view handles dialogs and confirmation, the list row and
 * the cache share the same DTO, and the cursor is reset in finally. Each Detalhe row is a
 * read-only projection of one LocalDeArmazenagemDTO, with its flags turned into "Sim" or "Não".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;
using Facilities.Caches;
using GRBase.viewModel;
using WebserviceClients.Services;
using Facilities.classes;
using Constants;
using PelviZa.Views;
using System.Data.OleDb;
using System.Windows.Forms;
using Facilities;
using Infra.Type;
using GRBase.generico;
using PelviZa.Interfaces;

namespace PelviZa.ViewModels
{
    public class LocaisDeArmazenagemViewModel : VmBase
    {
        private readonly ILocaisDeArmazenagemView view;

        public bool IsCodigoNuntecVisivel
        {
            // These visibility flags read the parameter cache on every get, so they follow
            // parameter changes without any stored state. This one is true when the parameter
            // holds any non-blank text.
            get { return !string.IsNullOrWhiteSpace(Cache.ParametroDeSistemaCache.ValorDeParametro("INTEGRACAO_NUNTEC")); }
        }

        public bool ArmazenaGraosVisivel
        {
            get { return Cache.ParametroDeSistemaCache.ValorDeParametro("VERTICAL") == "Agrícola"; }
        }

        public bool CalculaCustosDeArmazenagemVisivel
        {
            get { return Cache.ParametroDeSistemaCache.ValorDeParametro("VERTICAL") == "Agrícola"; }
        }

        public ExtendedBindingList<Detalhe> Detalhes
        {
            get { return detalhes; }
        }

        /// <summary>
        /// The field is readonly, so bound controls keep the same list instance across reloads;
        /// only its contents are replaced.
        /// </summary>
        readonly ExtendedBindingList<Detalhe> detalhes = new ExtendedBindingList<Detalhe>();

        public LocaisDeArmazenagemViewModel(ILocaisDeArmazenagemView view)
        {
            this.view = view;
        }

        public void AtualizaView()
        {
            try
            {
                view.showWaitCursor();
                CacheLocal.Usuarios = null;
                // The location cache is loaded explicitly before the combined update; companies
                // and business units are then refreshed alongside it before rows are built.
                Cache.LocalDeArmazenagemCache.Carrega();
                Cache.Atualiza(new List<CacheBase> { Cache.LocalDeArmazenagemCache, Cache.EmpresaCache, Cache.UnidadeDeNegocioCache });
                carregaLocais();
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

        public void IncluiLocal()
        {
            try
            {
                // New locations default to the first active company. With no active company the
                // thrown exception is caught below and shown as a message, and no dialog opens.
                var empresa = Cache.EmpresaCache.EmpresasAtivas.FirstOrDefault();

                if (empresa == null)
                    throw new Exception("Nenhuma empresa cadastrada!");

                var local = new LocalDeArmazenagemDTO
                {
                    IdEmpresa = empresa.Id,
                    IdsUsuariosAutorizados = new List<int> { Login.IdUsuario },
                    NomeDaEmpresa = empresa.Nome
                };
                if (!view.EditaLocal(local))
                    return;

                Detalhes.Add(new Detalhe(local));
                Cache.LocalDeArmazenagemCache.Adiciona(local);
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

        public void AlteraLocal(int indice)
        {
            try
            {
                var detalhe = Detalhes[indice];
                var local = detalhe.Local;

                // Editing a clone keeps a cancelled dialog from changing the stored location. On
                // confirmation the edits are transferred back, the row is refreshed and the cache
                // version is recalculated.
                var copia = local.Clona();
                if (!view.EditaLocal(copia))
                    return;

                LocalDeArmazenagemDTO.Copia(copia, local);

                detalhe.NotifyAll();
                Cache.LocalDeArmazenagemCache.CalculaVersao();
            }
            catch (ArgumentOutOfRangeException)
            {
                view.showMessage("Local não encontrado!");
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

        public void ExcluiLocal(int indice)
        {
            try
            {
                var detalhe = Detalhes[indice];
                var local = detalhe.Local;

                if (!view.Confirma("Confirma exclusão?"))
                    return;

                view.showWaitCursor();
                // The row and the cache entry are removed only after the server delete returns
                // without throwing.
                Estoques.ExcluiLocalDeArmazenagem(Login.SessionId, local.Id);

                Detalhes.RemoveItem(detalhe);
                Cache.LocalDeArmazenagemCache.Exclui(local);
            }
            catch (Exception ex)
            {
                // A single handler tells an index outside the list apart from other failures by
                // checking the exception type.
                if (ex is ArgumentOutOfRangeException)
                    view.showInfo("Local não encontrado!");
                else
                    view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        private void carregaLocais()
        {
            try
            {
                view.showWaitCursor();
                Detalhes.ClearAll();
                // Clearing happens while events are still on. Change events are then turned off
                // during the bulk add and turned back on, and ResetBindings sends one reset
                // notification instead of one per added row.
                detalhes.RaiseListChangedEvents = false;
                foreach (var local in Cache.LocalDeArmazenagemCache.Locais)
                {
                    detalhes.AddItem(new Detalhe(local));
                }
                detalhes.RaiseListChangedEvents = true;
                detalhes.ResetBindings();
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

        public class Detalhe : VmBase
        {
            public LocalDeArmazenagemDTO Local { get; private set; }

            public int Id
            {
                get { return Local.Id; }
            }

            public string Nome
            {
                get { return Local.Nome; }
            }

            public string NomeDaEmpresa
            {
                get { return Local.NomeDaEmpresa; }
            }

            public string NomeDaUnidade
            {
                get { return Local.NomeDaUnidadeDeNegocio; }
            }

            public string ArmazenaGraos
            {
                get { return Local.ArmazenaGraos ? "Sim" : "Não"; }
            }

            public string ArmazenaInsumos
            {
                get { return Local.ArmazenaInsumos ? "Sim" : "Não"; }
            }

            public string ArmazenaCombustivel
            {
                get { return Local.ArmazenaCombustivel ? "Sim" : "Não"; }
            }

            public string ArmazenaRacoes
            {
                get { return Local.ArmazenaRacoes ? "Sim" : "Não"; }
            }

            public string ArmazenaEmbalagens
            {
                get { return Local.ArmazenaEmbalagens ? "Sim" : "Não"; }
            }

            public string CalculaCustosDeArmazenagem
            {
                get { return Local.CalculaCustosDeArmazenagem ? "Sim" : "Não"; }
            }

            /// <summary>
            /// Passed through as nullable, so a location without a code shows an empty cell instead
            /// of zero.
            /// </summary>
            public int? CodigoNuntec
            {
                get { return Local.CodigoNuntec; }
            }

            public Detalhe(LocalDeArmazenagemDTO local)
            {
                this.Local = local;
            }
        }
    }
}
