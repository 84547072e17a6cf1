/*
 * Lists scales on a screen and runs the include, edit, delete, view and unlock actions on a chosen
 * row. Rows are lightweight BalancaProxy objects loaded from Estoques2.ListaBalancas. Edits go
 * through view.ApresentaBalanca with a full BalancaDTO, and adapta then copies the summary fields
 * back into the row. Each action that changes a scale sets CacheLocal.Balancas to null so the
 * cached list is not reused afterwards, and the four row actions treat an out-of-range index as a
 * no-op.
 */
using DataTransfer.DTO;
using DataTransfer.Proxy;
using Facilities.classes;
using Facilities.Caches;
using PelviZa.Interfaces;
using Infra.Type;
using System;
using System.Collections.Generic;
using System.Linq;
using WebserviceClients;
using WebserviceClients.Rest;
using WebserviceClients.Services;

namespace PelviZa.ViewModels
{
    public class BalancasViewModel : GRBase.viewModel.VmBase
    {
        private readonly IBalancasView view;
        /// <summary>
        /// This is the bound row list; the index passed to each row action is a position in it.
        /// </summary>
        public ExtendedBindingList<BalancaProxy> Balancas { get; } = new ExtendedBindingList<BalancaProxy>();

        public BalancasViewModel(IBalancasView view)
        {
            this.view = view;
            // The company cache is refreshed before the first load, since the detail dialog's
            // company list reads from it.
            Cache.Atualiza(new List<CacheBase> { Cache.EmpresaCache });
            carregaBalancas();
        }

        public void Inclui()
        {
            try
            {
                // Defaults for a new scale: active, serial on COM1, and empty rather than null
                // authorization lists, which the detail dialog builds its user and farm lists
                // from.
                var novaBalanca = new BalancaDTO
                {
                    Ativa = true,
                    Comunicacao = "Serial",
                    Porta = "COM1",
                    TaxaDeTransmissao = "4.800",
                    BitsDeDados = "8",
                    Paridade = "None",
                    BitsDeParada = "2",
                    ControleDeFluxo = "None",
                    PadraoDeLeitura = "Linha",
                    CoeficienteDeCorrecao = 1,
                    LayoutTicket = "A4",
                    IdsUsuariosAutorizados = new List<int>(),
                    IdsFazendasAutorizadas = new List<int>()
                };
                // A row is added only when the dialog returns true. The DTO is shared with the
                // dialog, so an Id stored in it while saving reaches adapta.
                if (!view.ApresentaBalanca(novaBalanca, false)) return;
                var novoProxy = new BalancaProxy();
                Balancas.Add(novoProxy);
                adapta(novaBalanca, novoProxy);
                CacheLocal.Balancas = null;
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

        public void Altera(int indice)
        {
            try
            {
                // An invalid index throws ArgumentOutOfRangeException here, and the empty catch
                // below turns that into a silent no-op.
                var proxy = Balancas[indice];
                // A scale with DataEHoraDoBloqueio set can't be edited; Desbloqueia must clear the
                // block first.
                if (proxy.DataEHoraDoBloqueio is not null)
                {
                    view.showInfo("Balança bloqueada!");
                    return;
                }
                view.showWaitCursor();
                // The full record is fetched from the server because the row proxy holds only the
                // summary fields that adapta copies.
                var balanca = Estoques2.ConsultaBalanca(Login.SessionId, proxy.Id);
                if (balanca is null) throw new Exception("Balança não encontrada!");
                // The cursor is restored before the dialog opens, so the dialog is not shown under
                // a wait cursor.
                view.showDefaultCursor();
                if (!view.ApresentaBalanca(balanca, false)) return;
                adapta(balanca, proxy);
                CacheLocal.Balancas = null;
            }
            catch (ArgumentOutOfRangeException)
            {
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

        public void Exclui(int indice)
        {
            try
            {
                var proxy = Balancas[indice];
                if (proxy.DataEHoraDoBloqueio is not null)
                {
                    view.showInfo("Balança bloqueada!");
                    return;
                }
                if (!view.Confirma("Confirma a exclusão?")) return;
                view.showWaitCursor();
                // The row is removed only after the server call returns; if the call throws, the
                // row stays and the message is shown.
                Estoques2.ExcluiBalanca(Login.SessionId, proxy.Id);
                view.showDefaultCursor();
                Balancas.RemoveAt(indice);
                CacheLocal.Balancas = null;
            }
            catch (ArgumentOutOfRangeException)
            {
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

        public void Consulta(int indice)
        {
            try
            {
                var proxy = Balancas[indice];
                view.showWaitCursor();
                var balanca = Estoques2.ConsultaBalanca(Login.SessionId, proxy.Id);
                if (balanca is null) throw new Exception("Balança não encontrada!");
                view.showDefaultCursor();
                view.ApresentaBalanca(balanca, true);
            }
            catch (ArgumentOutOfRangeException)
            {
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

        public void Desbloqueia(int indice)
        {
            try
            {
                var proxy = Balancas[indice];
                if (proxy.DataEHoraDoBloqueio is null)
                {
                    view.showInfo("A balança não está bloqueada!");
                    return;
                }
                if (!view.Confirma("Atenção: Com o desbloqueio, as pesagens offline ainda não sincronizadas serão perdidas!\nConfirma o desbloqueio?"))
                    return;
                view.showWaitCursor();
                RestClient.Post("EstoquesAPI/Balancas/Desbloqueia", proxy.Id);
                view.showDefaultCursor();
                // After the server unlock, the block fields are cleared on the proxy itself, and
                // ResetBindings refreshes the grid because the row was changed in place.
                proxy.NomeDoUsuarioBloqueador = null;
                proxy.DataEHoraDoBloqueio = null;
                Balancas.ResetBindings();
                CacheLocal.Balancas = null;
            }
            catch (ArgumentOutOfRangeException)
            {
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

        public void Atualiza()
        {
            try
            {
                view.showWaitCursor();
                // Clearing the user cache and refreshing the companies keeps lookups built after
                // this from using the old cached data.
                CacheLocal.Usuarios = null;
                Cache.Atualiza(new List<CacheBase> { Cache.EmpresaCache });
                carregaBalancas();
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

        public void Ordena(string nomeDaPropriedade)
        {
            Balancas.Sort(nomeDaPropriedade);
        }

        private void carregaBalancas()
        {
            // The server list is materialized before ClearAll, so a failing call leaves the
            // current rows in place.
            var balancasCarregadas = Estoques2.ListaBalancas(Login.SessionId).ToList();
            Balancas.ClearAll();
            Balancas.Add(balancasCarregadas);
        }

        private void adapta(BalancaDTO dto, BalancaProxy proxy)
        {
            proxy.Id = dto.Id;
            proxy.Nome = dto.Nome;
            proxy.Prefixo = dto.Prefixo;
            proxy.Comunicacao = dto.Comunicacao;
            proxy.NomeDoUsuarioBloqueador = dto.NomeDoUsuarioBloqueador;
            proxy.DataEHoraDoBloqueio = dto.DataEHoraDoBloqueio;
            // Situacao is stored as text: Ativa true gives "Ativa" and false gives "Inativa".
            proxy.Situacao = dto.Ativa ? "Ativa" : "Inativa";
            proxy.IdBalancaAuxiliar = dto.IdBalancaAuxiliar;
        }
    }
}
