/*
 * Keeps an editable, bindable list of stock groups in step with the shared group cache and a view
 * that does the dialogs, confirmations and cursor changes. AtualizaView refreshes the cache and
 * rebuilds the list through carregaGrupos. The add, edit and delete methods work on one row picked
 * by index and then update both that row and the cache, so a list entry and its cache entry point
 * at the same GrupoDeEstoqueDTO. Each public action catches its own exceptions and resets the
 * cursor in a finally block.
 */
using System;
using System.Collections.Generic;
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
    public class GruposDeEstoqueViewModel : VmBase
    {
        private readonly IGruposDeEstoqueView view;

        private bool carregando;
        /// <summary>
        /// Raises a change notification only when the value actually changes, so setting the same
        /// value twice notifies once.
        /// </summary>
        public bool Carregando
        {
            get { return carregando; }
            set
            {
                if (carregando == value) return;
                carregando = value;
                notify(nameof(Carregando));
            }
        }
        public GruposDeEstoqueViewModel(IGruposDeEstoqueView view)
        {
            this.view = view;
            Grupos = new ExtendedBindingList<GrupoVM>();
        }

        public void AtualizaView()
        {
            try
            {
                view.showWaitCursor();
                // The cache is updated before the list is rebuilt because carregaGrupos reads its
                // rows from that cache.
                Cache.Atualiza(new List<CacheBase> {Cache.GrupoDeEstoqueCache});
                carregaGrupos();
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

        public void IncluiGrupo()
        {
            try
            {
                // A new group starts active with a default class. If the dialog is cancelled
                // (EditaGrupo returns false), nothing is added to the list or the cache.
                var grupo = new GrupoDeEstoqueDTO {Ativo = true, Classe = "Não Especificada"};

                if (!view.EditaGrupo(grupo, false))
                    return;

                // The same DTO instance goes into both the list row and the cache, so later edits
                // to it are seen by both.
                Grupos.Add(new GrupoVM(grupo));

                Cache.GrupoDeEstoqueCache.Adiciona(grupo);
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

        public void AlteraGrupo(int indice)
        {
            try
            {
                var detalhe = Grupos[indice];
                var grupo = detalhe.Grupo;
                // Editing a clone means a cancelled dialog leaves the original group untouched.
                var copia = grupo.Clona();
                if (!view.EditaGrupo(copia, false))
                    return;

                // The edited copy is transferred onto the original object held by the row and the
                // cache. NotifyAll then refreshes the bound columns, and the cache recalculates
                // its version to match.
                GrupoDeEstoqueDTO.Copia(copia, grupo);

                detalhe.NotifyAll();
                Cache.GrupoDeEstoqueCache.CalculaVersao();
            }
            catch (ArgumentOutOfRangeException)
            {
                view.showInfo("Grupo não encontrado!");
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

        public void ExcluiGrupo(int indice)
        {
            try
            {
                var detalhe = Grupos[indice];
                var grupo = detalhe.Grupo;

                // Confirmation comes before the wait cursor, so declining returns without any
                // server call.
                if (!view.Confirma("Confirma exclusão?"))
                    return;

                view.showWaitCursor();
                // The server delete runs first. The row and the cache entry are removed only if it
                // returns without throwing; on failure the list stays as it was.
                Estoques.ExcluiGrupoDeEstoque(Login.SessionId, grupo.Id);

                Grupos.RemoveItem(detalhe);
                Cache.GrupoDeEstoqueCache.Exclui(grupo);
            }
            catch (ArgumentOutOfRangeException)
            {
                view.showInfo("Grupo não encontrado!");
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

        public void ConsultaLog(int indice)
        {
            try
            {
                var grupo = Grupos[indice];

                // Passes the fixed table label together with the row's id and name so the view can
                // show that group's transaction history.
                view.ApresentaHistoricoDeTransacoes("GRUPOS DE ESTOQUE", grupo.Id, grupo.Nome);
            }
            catch (ArgumentOutOfRangeException)
            {
                view.showInfo("Grupo não encontrado!");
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

        private void carregaGrupos()
        {
            try
            {
                view.showWaitCursor();
                // Carregando is true for the whole time the list is being rebuilt from the cache.
                Carregando = true;
                Grupos.ClearAll();
                foreach (var grupo in Cache.GrupoDeEstoqueCache.Grupos)
                {
                    Grupos.AddItem(new GrupoVM(grupo));
                }
                Carregando = false;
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

        public ExtendedBindingList<GrupoVM> Grupos { get; set; }

        public class GrupoVM : VmBase
        {
            public GrupoDeEstoqueDTO Grupo { get; private set; }

            public int Id
            {
                get { return Grupo.Id; }
            }

            public string Nome
            {
                get { return Grupo.Nome; }
            }

            public string Classe
            {
                get { return Grupo.Classe; }
            }

            public string NomeContaContabil
            {
                get
                {
                    // Formats the account as classification, name and reduced code, for example
                    // "1.1.3 - Estoques (45)". Returns null when no account is linked. The three
                    // properties below use the same pattern for their own accounts.
                    return Grupo.ContaDeEstoque != null
                        ? string.Format("{0} - {1} ({2})", Grupo.ContaDeEstoque.Classificacao, Grupo.ContaDeEstoque.Nome, Grupo.ContaDeEstoque.CodigoReduzido)
                        : null;
                }
            }

            public string NomeCustoDespesa
            {
                get
                {
                    return Grupo.ContaDeCustoDespesa != null
                        ? string.Format("{0} - {1} ({2})", Grupo.ContaDeCustoDespesa.Classificacao, Grupo.ContaDeCustoDespesa.Nome, Grupo.ContaDeCustoDespesa.CodigoReduzido)
                        : null;
                }
            }
            public string NomeContaDeMercadoriasAReceber
            {
                get
                {
                    return Grupo.ContaMercadoriasAReceber != null
                        ? string.Format("{0} - {1} ({2})", Grupo.ContaMercadoriasAReceber.Classificacao, Grupo.ContaMercadoriasAReceber.Nome, Grupo.ContaMercadoriasAReceber.CodigoReduzido)
                        : null;
                }
            }
            public string NomeContaDeTransferencias
            {
                get
                {
                    return Grupo.ContaTransferencias != null
                        ? string.Format("{0} - {1} ({2})", Grupo.ContaTransferencias.Classificacao, Grupo.ContaTransferencias.Nome, Grupo.ContaTransferencias.CodigoReduzido)
                        : null;
                }
            }


            public string Situacao
            {
                // Maps the Ativo flag to a display label.
                get { return Grupo.Ativo ? "Ativo" : "Inativo"; }
            }

            public GrupoVM(GrupoDeEstoqueDTO grupo)
            {
                this.Grupo = grupo;
            }
        }
    }
}
