/*
 * Loads, shows and edits a filtered list of material requisitions on behalf of a view, which
 * supplies the dialogs, confirmations, cursors and messages. Each row wraps a lightweight proxy in
 * RequisicaoVM, and each user action receives a row index, checks the row's Situacao, asks the
 * view to edit or confirm, calls the stock services, and then refreshes the row either from a
 * fresh server read through adapta or by setting the changed fields and notifying them. The filter
 * is read lazily from a user preference, saved back as JSON whenever it is edited, and sent with
 * every list load. Every public action catches its own errors and restores the default cursor in
 * finally.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;
using DataTransfer.Proxy;
using Facilities.Caches;
using PelviZa.Factories;
using PelviZa.Interfaces;
using PelviZa.Writers;
using Infra.Type;
using Infra.TypeExtension;
using Facilities.classes;
using GRBase.viewModel;
using Newtonsoft.Json;
using PdfUtility;
using WebserviceClients.Rest;
using WebserviceClients.Services;
using Login = Facilities.classes.Login;
using Cache = Facilities.Caches.Cache;

#endregion

namespace PelviZa.ViewModels
{
    public class RequisicoesDeMateriaisViewModel
    {
        #region Private Fields

        /// <summary>
        /// Passed to Login.PodeAcessar in AlteraRequisicao; users holding it may edit requisitions
        /// that are already approved or closed.
        /// </summary>
        private const int PrivilegioAlteracaoRequisicaoDeMateriais = 161;

        private readonly IRequisicoesDeMateriaisView view;
        /// <summary>
        /// Backing field for Filtro; it stays null until the getter first runs, and afterwards it
        /// is the one instance that FiltraRequisicoes overwrites in place.
        /// </summary>
        private FiltroDeRequisicoesDeMateriaisDTO filtro;
        #endregion

        #region fields

        /// <summary>
        /// Built on first access and then cached. A saved JSON preference wins over everything
        /// else; without one, each status flag falls back to its own boolean preference, both dates
        /// are set to today and both date filters start switched off.
        /// </summary>
        public FiltroDeRequisicoesDeMateriaisDTO Filtro
        {
            get
            {
                // Once built, the same object is returned every time, so changes copied into it by
                // FiltraRequisicoes are what the next list load sends.
                if (filtro != null)
                    return filtro;

                // The key must match the one FiltraRequisicoes writes to, or the edited filter
                // would never be read back.
                var preferencia = Login.GetPreferencia("FiltroDeRequisicoesDeMateriais", null);

                if (preferencia == null)
                {
                    filtro = new FiltroDeRequisicoesDeMateriaisDTO
                    {
                        DataFinal = DateTime.Today,
                        DataInicial = DateTime.Today,
                        FiltrarAguardando = Login.GetPreferenciaAsBool("REQUISICAO_AGUARDANDO", true),
                        FiltrarAprovado = Login.GetPreferenciaAsBool("REQUISICAO_A_RETIRAR", true),
                        FiltrarComSaldo = Login.GetPreferenciaAsBool("REQUISICAO_RETIRADA_PARCIAL", true),
                        FiltrarDataFinal = false,
                        FiltrarDataInicial = false,
                        FiltrarEncerrado = Login.GetPreferenciaAsBool("REQUISICAO_ENCERRADA", false),
                        FiltrarSemSaldo = Login.GetPreferenciaAsBool("REQUISICAO_RETIRADA_TOTAL", false)
                    };
                }
                else
                {
                    // The JSON is the serialized filter written by FiltraRequisicoes, so every
                    // field, dates included, is restored as it was last saved.
                    filtro = JsonConvert.DeserializeObject<FiltroDeRequisicoesDeMateriaisDTO>(preferencia);
                }
                return filtro;
            }
        }

        /// <summary>
        /// The view binds to this list, and the index each action receives is a position in it, so
        /// a sort or search changes which row an index refers to.
        /// </summary>
        public ExtendedBindingList<RequisicaoVM> Requisicoes = new ExtendedBindingList<RequisicaoVM>();

        #endregion

        #region constructor

        /// <summary>
        /// The list is loaded at once, so the view must already be able to show cursors and
        /// messages when it is passed in.
        /// </summary>
        public RequisicoesDeMateriaisViewModel(IRequisicoesDeMateriaisView view)
        {
            this.view = view;
            carregaRequisicoes();
        }
        #endregion

        #region public methods

        /// <summary>
        /// Builds a blank "Direta" requisition dated today and lets the view edit it. Only if the
        /// view returns true is the requisition read back from the server by its Id and added to
        /// the list.
        /// </summary>
        public void IncluiRequisicao()
        {
            try
            {
                view.showWaitCursor();
                var idLocalDeArmazenagem = Login.GetPreferenciaAsInt("ID_LOCAL_DE_ARMAZENAGEM", 0);
                // When the preferred storage location is not among the permitted ones (or the
                // preference is missing and gives 0), local is null, so the draft gets Id 0 and a
                // null name.
                var local = Cache.LocalDeArmazenagemCache.LocaisPermitidos.FirstOrDefault(l => l.Id == idLocalDeArmazenagem);
                // The agricultural year is looked up by today's date; when none is found, the
                // draft has IdAnoAgricola 0 and no formatted year name.
                var anoAgricola = Cache.AnoAgricolaCache.Consulta(DateTime.Today);
                var requisicaoDTO = new RequisicaoDeMaterialDTO
                {
                    DataDeEmissao = DateTime.Today,
                    IdAnoAgricola = anoAgricola?.Id ?? 0,
                    IdCentroDeCusto = null,
                    IdLocalDeArmazenagem = local?.Id ?? 0,
                    NomeDoAnoAgricola = anoAgricola?.AnoFormatado,
                    NomeDoLocalDeArmazenagem = local?.Nome,
                    Situacao = "Aguardando aprovação",
                    Itens = new List<RequisicaoDeMaterialDTO.Item>(),
                    Lavouras = new List<RequisicaoDeMaterialDTO.Lavoura>(),
                    Movimentos = new List<RequisicaoDeMaterialDTO.Movimento>(),
                    Ordens = new List<RequisicaoDeMaterialDTO.Ordem>(),
                    Origem = "Direta"
                };

                // The cursor is reset before the dialog opens so the user does not edit under a
                // wait cursor; finally resets it again for the error path.
                view.showDefaultCursor();

                // A false return means the user cancelled, so nothing is read back or added.
                if (!view.EditaRequisicao(requisicaoDTO))
                    return;

                // A new request gets a fresh proxy, which adapta fills from the saved request, read
                // again so that what the server computes shows, before it is added to the list.
                var viewModel = new RequisicaoVM(new RequisicaoDeMaterialProxy());
                adapta(Estoques.ConsultaRequisicaoDeMaterial(Login.SessionId, requisicaoDTO.Id), viewModel);
                Requisicoes.AddItem(viewModel);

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

        /// <summary>
        /// Lets the user pick service orders that have no requisition yet, then builds a
        /// requisition from the full orders, edits it and adds the result to the list as
        /// IncluiRequisicao does.
        /// </summary>
        public void IncluiRequisicaoAPartirDeOrdemDeServico()
        {
            try
            {
                view.showWaitCursor();

                var ordensSemRequisicao = RestClient.Get<List<OrdemDeServicoProxy>>("ControleAgricolaAPI/OrdensDeServicos/OrdensSemRequisicao");

                view.showDefaultCursor();

                // A null selection means the dialog was cancelled.
                var ordensProxy = view.SelecionaOrdens(ordensSemRequisicao);

                if (ordensProxy == null)
                    return;

                var idsDasOrdensSelecionadas = ordensProxy.Select(o => o.Id).ToList();

                view.showWaitCursor();

                // The selection holds only summary proxies, so the full orders are fetched by
                // their ids before the requisition is built from them.
                var ordens = ControleAgricola.ListaOrdensDeServicoIdentificadas(Login.SessionId, idsDasOrdensSelecionadas.ToArray());

                view.showDefaultCursor();

                view.showWaitCursor();

                // The agricultural year comes from the first selected order alone; an empty result
                // makes First throw, and the catch below shows that error.
                var anoAgricola = Cache.AnoAgricolaCache.Consulta(ordens.First().IdAnoAgricola);

                // The factory receives the full orders, their year and the active units of
                // measure, and returns a draft for the view to edit.
                var requisicaoDTO = new RequisicaoDeMaterialFactory().CriaRequisicao(ordens, anoAgricola, Cache.UnidadeDeMedidaCache.UnidadesAtivas);

                view.showDefaultCursor();

                if (!view.EditaRequisicao(requisicaoDTO))
                    return;

                var viewModel = new RequisicaoVM(new RequisicaoDeMaterialProxy());

                adapta(Estoques.ConsultaRequisicaoDeMaterial(Login.SessionId, requisicaoDTO.Id), viewModel);

                Requisicoes.AddItem(viewModel);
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

        /// <summary>
        /// Approved or closed requisitions may be edited only with the privilege. The editor gets a
        /// full copy read from the server, because the row proxy holds only the header fields.
        /// </summary>
        public void AlteraRequisicao(int indice)
        {
            try
            {
                // An index outside the list throws ArgumentOutOfRangeException, which the empty
                // catch below swallows, so a stale or missing selection does nothing.
                var requisicaoVM = Requisicoes[indice];

                if (requisicaoVM.Requisicao.Situacao == "Aprovada" && !Login.PodeAcessar(PrivilegioAlteracaoRequisicaoDeMateriais))
                    throw new Exception("A requisição já foi aprovada!");

                if (requisicaoVM.Requisicao.Situacao == "Encerrada" && !Login.PodeAcessar(PrivilegioAlteracaoRequisicaoDeMateriais))
                    throw new Exception("A requisição já foi encerrada!");

                view.showWaitCursor();
                var dto = Estoques.ConsultaRequisicaoDeMaterial(Login.SessionId, requisicaoVM.Requisicao.Id);
                view.showDefaultCursor();

                if (!view.EditaRequisicao(dto))
                    return;

                // Only the header fields the grid shows are copied back from the edited DTO into
                // the row.
                adapta(dto, requisicaoVM);

                requisicaoVM.NotifyAll();
            }
            catch (ArgumentOutOfRangeException) { }

            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Reads the requisition again so the PDF reflects the server's current data, writes it to
        /// a file and opens that file in the PDF viewer.
        /// </summary>
        public void VisualizaRequisicaoEmPdf(int indice)
        {
            try
            {
                var requisicaoVM = Requisicoes[indice];

                view.showWaitCursor();
                var dto = Estoques.ConsultaRequisicaoDeMaterial(Login.SessionId, requisicaoVM.Requisicao.Id);
                view.showDefaultCursor();

                // For Id 42 the name is "Requisição de Materiais 42 .pdf", with a space before the
                // extension.
                var nome = $"Requisição de Materiais {dto.Id} .pdf";

                PdfViewer.View(FileWriter.Write(RequisicaoDeMateriaisPdfWriter.Write(dto), nome));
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

        /// <summary>
        /// Deletes on the server after confirmation. The row is removed from the list only after
        /// the service call returns without throwing.
        /// </summary>
        public void ExcluiRequisicao(int indice)
        {
            try
            {
                var requisicaoVM = Requisicoes[indice];

                if (!view.Confirma("Confirma exclusão?"))
                    return;

                view.showWaitCursor();
                Estoques.ExcluiRequisicaoDeMaterial(Login.SessionId, requisicaoVM.Id);
                view.showDefaultCursor();

                Requisicoes.Remove(requisicaoVM);
            }
            catch (ArgumentOutOfRangeException) { }
            catch (Exception ex)
            {
                // The message is upper-cased so that "deadlock" in any letter case is matched; in
                // that case a fixed retry message is shown instead of the raw exception.
                if (ex.Message.ToUpper().Contains("DEADLOCK"))
                    view.showMessage("Não foi possível completar a transação porque o sistema está recalculando os custos médios do estoque. Por favor, aguardo alguns segundos e tente novamente!");
                else
                     view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Rejects closed or already approved requisitions. After the server approves, the row is
        /// updated in place with the current user as approver instead of being read again.
        /// </summary>
        public void AprovaRequisicao(int indice)
        {
            try
            {
                var requisicaoVM = Requisicoes[indice];

                if (requisicaoVM.Requisicao.Situacao == "Encerrada")
                    throw new Exception("Requisição encerrada!");

                if (requisicaoVM.Requisicao.Situacao == "Aprovada")
                    throw new Exception("Requisição já aprovada!");


                if (!view.Confirma("Confirma aprovação?"))
                    return;

                view.showWaitCursor();
                Estoques.AprovaRequisicaoDeMaterial(Login.SessionId, requisicaoVM.Requisicao.Id);
                view.showDefaultCursor();

                requisicaoVM.Requisicao.Situacao = "Aprovada";
                requisicaoVM.Requisicao.NomeDoAprovador = Login.Usuario.Nome;
                // Only the two changed properties are announced, so the grid refreshes just those
                // cells.
                requisicaoVM.notify(nameof(RequisicaoDeMaterialProxy.Situacao));
                requisicaoVM.notify(nameof(RequisicaoDeMaterialProxy.NomeDoAprovador));
            }
            catch (ArgumentOutOfRangeException) { }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Only approved requisitions can be closed. The confirmation text warns when there is
        /// still quantity left to withdraw.
        /// </summary>
        public void EncerraRequisicao(int indice)
        {
            try
            {
                var requisicaoVM = Requisicoes[indice];

                if (requisicaoVM.Situacao == "Encerrada")
                    throw new Exception("A requisição já foi encerrada!");

                if (requisicaoVM.Situacao != "Aprovada")
                    throw new Exception("A requisição ainda não foi aprovada!");

                // adapta writes "Sim" for a true PossuiSaldoARetirar, so only that exact string
                // triggers the warning text.
                var mensagem = requisicaoVM.PossuiSaldoARetirar == "Sim" ? "Requisição possui saldo a retirar. Confirma encerramento?" : "Confirma encerramento?";

                if (!view.Confirma(mensagem))
                    return;

                view.showWaitCursor();
                Estoques.EncerraRequisicaoDeMaterial(Login.SessionId, requisicaoVM.Id);
                view.showDefaultCursor();

                requisicaoVM.Requisicao.Situacao = "Encerrada";
                requisicaoVM.notify(nameof(RequisicaoDeMaterialProxy.Situacao));
            }
            catch (ArgumentOutOfRangeException) { }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Only closed requisitions can be reopened. The row then goes back to "Aprovada" locally,
        /// with no second server read.
        /// </summary>
        public void ReabreRequisicao(int indice)
        {
            try
            {
                var requisicaoVM = Requisicoes[indice];

                if (requisicaoVM.Situacao != "Encerrada")
                    throw new Exception("A requisição não está encerrada!");

                if (!view.Confirma("Confirma reabertura?"))
                    return;

                view.showWaitCursor();
                Estoques.ReabreRequisicaoDeMaterial(Login.SessionId, requisicaoVM.Id);
                view.showDefaultCursor();

                requisicaoVM.Requisicao.Situacao = "Aprovada";
                requisicaoVM.notify(nameof(RequisicaoDeMaterialProxy.Situacao));
            }
            catch (ArgumentOutOfRangeException) { }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// The user edits a clone, so cancelling leaves Filtro untouched. On confirmation the
        /// values are copied into the existing instance, saved as the preference and used to reload
        /// the list.
        /// </summary>
        public void FiltraRequisicoes()
        {
            try
            {
                var filtroAuxiliar = Filtro.Clone();

                if (!view.EditaFiltro(filtroAuxiliar))
                    return;

                FiltroDeRequisicoesDeMateriaisDTO.Copia(filtroAuxiliar, Filtro);

                // Saved under the same key the Filtro getter reads, so the next session starts
                // with this filter.
                Login.SetPreferencia("FiltroDeRequisicoesDeMateriais", JsonConvert.SerializeObject(Filtro));

                carregaRequisicoes();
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

        /// <summary>
        /// Refreshes five shared caches, drops the lists held in CacheLocal by setting them to
        /// null, and reloads the requisitions with the current filter.
        /// </summary>
        public void AtualizaRequisicoes()
        {
            try
            {
                Cache.Atualiza(new List<CacheBase>
                {
                    Cache.UnidadeDeMedidaCache,
                    Cache.GrupoDeEstoqueCache,
                    Cache.ItemDeEstoqueCache,
                    Cache.AnoAgricolaCache,
                    Cache.LocalDeArmazenagemCache
                });

                CacheLocal.Balancas = null;
                CacheLocal.CentrosDeCustosAtivos = null;
                CacheLocal.ItensDeImobilizado = null;
                CacheLocal.NomesDeRequisitantesDeMateriais = null;
                CacheLocal.Especialidades = null;

                carregaRequisicoes();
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

        public void OrdenaRequisicoes(string nomeDaColuna)
        {
            try
            {
                // The list sorts itself by the bound column name; an unknown name surfaces as an
                // error message.
                Requisicoes.Sort(nomeDaColuna);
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

        public void ProcuraRequisicoes(string textoBusca)
        {
            try
            {
                view.showWaitCursor();
                // The search runs on the rows already loaded; the server is not called.
                Requisicoes.Search(textoBusca);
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

        /// <summary>
        /// Prepares a withdrawal for an approved or partly withdrawn requisition. Each item gets
        /// one outgoing movement for its remaining balance, the view edits it, and the row is
        /// refreshed from the server afterwards.
        /// </summary>
        public void LancaRetirada(int indice)
        {
            try
            {
                var requisicaoVM = Requisicoes[indice];

                if (requisicaoVM.Situacao == "Encerrada")
                    throw new Exception("A requisição já foi encerrada!");

                if (requisicaoVM.Situacao == "Aguardando aprovação")
                    throw new Exception("A requisição ainda não foi aprovada!");

                // A fresh read is needed because the items, balances and TimeStamp are not held by
                // the row proxy.
                view.showWaitCursor();
                var dto = Estoques.ConsultaRequisicaoDeMaterial(Login.SessionId, requisicaoVM.Id);
                view.showDefaultCursor();

                var anoAgricola = Cache.AnoAgricolaCache.Consulta(dto.IdAnoAgricola);

                // A year missing from the cache (null) passes this check; only a year that is
                // found and inactive blocks the withdrawal.
                if (anoAgricola != null && !anoAgricola.Ativo)
                    throw new Exception("O ano " + anoAgricola.AnoFormatado + " já foi encerrado!");

                // The requisition's TimeStamp travels with the withdrawal, tying it to the version
                // of the requisition that was just read.
                var dtoRetirada = new RetiradaDeMaterialDTO
                {
                    Data = DateTime.Today,
                    IdLocalDeArmazenagem = dto.IdLocalDeArmazenagem,
                    IdRequisicaoDeMaterial = dto.Id,
                    TimeStampDaRequisicao = dto.TimeStamp,
                    Movimentos = new List<RetiradaDeMaterialDTO.Movimento>()
                };

                // Every item is proposed, including those with a zero balance; the view is where
                // quantities are changed or rows dropped.
                foreach (var item in dto.Itens)
                {
                    var movimento = new RetiradaDeMaterialDTO.Movimento
                    {
                        DataEHora = DateTime.Today,
                        EnderecoDeEstoque = item.EnderecoDeEstoque,
                        IdContaDebito = item.IdContaDebito.GetValueOrDefault(),
                        IdItem = item.IdItemDeEstoque,
                        Natureza = "SAIDA",
                        NomeDoItem = item.NomeDoItemDeEstoque,
                        NomeDoUsuario = Login.Usuario.Nome,
                        Lote = item.Lote != null ? new RetiradaDeMaterialDTO.LoteDTO
                        {
                            DataDeValidade = item.Lote.DataDeValidade,
                            Id = item.Lote.Id,
                            Numero = item.Lote.Numero,
                            TimeStamp = item.Lote.TimeStamp
                        } : null,
                        NomeDaUnidade = item.AbreviaturaDaUnidadeDeMedida,
                        Quantidade = item.Saldo
                    };

                    dtoRetirada.Movimentos.Add(movimento);
                }

                // The view receives the requisition together with the proposed withdrawal; false
                // means cancelled and the row is left as it is.
                if (!view.EditaRetirada(dto, dtoRetirada))
                    return;

                view.showWaitCursor();
                // Read again after the withdrawal so the row shows the new situation and balance
                // flag.
                var requisicao = Estoques.ConsultaRequisicaoDeMaterial(Login.SessionId, requisicaoVM.Id);
                view.showDefaultCursor();

                adapta(requisicao, requisicaoVM);
            }
            catch (ArgumentOutOfRangeException) { }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Prepares a return for a requisition that is not closed. Unlike LancaRetirada it does not
        /// reject requisitions still awaiting approval.
        /// </summary>
        public void LancaDevolucao(int indice)
        {
            try
            {
                var requisicaoVM = Requisicoes[indice];

                if (requisicaoVM.Situacao == "Encerrada")
                    throw new Exception("A requisição já foi encerrada!");

                view.showWaitCursor();
                var dto = Estoques.ConsultaRequisicaoDeMaterial(Login.SessionId, requisicaoVM.Id);
                view.showDefaultCursor();

                var anoAgricola = Cache.AnoAgricolaCache.Consulta(dto.IdAnoAgricola);

                if (anoAgricola != null && !anoAgricola.Ativo)
                    throw new Exception("O ano " + anoAgricola.AnoFormatado + " já foi encerrado!");

                // The return reuses the withdrawal movement type for its items, with Natureza set
                // to "ENTRADA".
                var dtoDevolucao = new DevolucaoDeMaterialDTO
                {
                    Data = DateTime.Today,
                    IdLocalDeArmazenagem = dto.IdLocalDeArmazenagem,
                    IdRequisicaoDeMaterial = dto.Id,
                    TimeStampDaRequisicao = dto.TimeStamp,
                    Movimentos = new List<RetiradaDeMaterialDTO.Movimento>()
                };

                // Only items with something already withdrawn are offered: with withdrawn
                // quantities 5 and 0, one movement of 5 is proposed.
                foreach (var item in dto.Itens.Where(i => i.QuantidadeRetirada > 0).ToList())
                {
                    var movimento = new RetiradaDeMaterialDTO.Movimento
                    {
                        DataEHora = DateTime.Today,
                        EnderecoDeEstoque = item.EnderecoDeEstoque,
                        IdContaDebito = item.IdContaDebito.GetValueOrDefault(),
                        IdItem = item.IdItemDeEstoque,
                        Natureza = "ENTRADA",
                        NomeDoItem = item.NomeDoItemDeEstoque,
                        NomeDoUsuario = Login.Usuario.Nome,
                        NomeDaUnidade = item.AbreviaturaDaUnidadeDeMedida,
                        Lote = item.Lote != null ? new RetiradaDeMaterialDTO.LoteDTO
                        {
                            DataDeValidade = item.Lote.DataDeValidade,
                            Id = item.Lote.Id,
                            Numero = item.Lote.Numero,
                            TimeStamp = item.Lote.TimeStamp
                        } : null,
                        Quantidade = item.QuantidadeRetirada
                    };
                    dtoDevolucao.Movimentos.Add(movimento);
                }


                // When nothing has been withdrawn there is nothing to return, and the dialog is
                // not opened.
                if (!dtoDevolucao.Movimentos.Any())
                    throw new Exception("Não há devoluções a realizar!");

                if (!view.EditaDevolucao(dto, dtoDevolucao))
                    return;

                view.showWaitCursor();
                var requisicao = Estoques.ConsultaRequisicaoDeMaterial(Login.SessionId, requisicaoVM.Id);
                view.showDefaultCursor();

                // Refreshes the row from the server read just above, as after a withdrawal.
                adapta(requisicao, requisicaoVM);
            }
            catch (ArgumentOutOfRangeException) { }

            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// The view shows the balance for the requisition's Id; the same empty catch ignores an
        /// index outside the list.
        /// </summary>
        public void ConsultaBalanco(int indice)
        {
            try
            {
                var requisicao = Requisicoes[indice];
                view.ApresentaBalancoDeRequisicao(requisicao.Id);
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

        public void ConsultaLog(int indice)
        {
            try
            {
                var requisicao = Requisicoes[indice];
                // The log is requested under the fixed category "REQUISIÇÕES DE MATERIAIS" for
                // this Id, with null as the third argument.
                view.ApresentaHistoricoDeTransacoes("REQUISIÇÕES DE MATERIAIS", requisicao.Id, null);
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


        /// <summary>
        /// Replaces the list with the rows the server returns for the current filter. On an error
        /// the message is shown and the list keeps whatever was added before the failure.
        /// </summary>
        private void carregaRequisicoes()
        {
            try
            {
                view.showWaitCursor();

                Requisicoes.ClearAll();
                // Events are switched off after clearing so that adding each row does not refresh
                // the bound grid one item at a time. They are switched back on and ResetBindings
                // called in finally, even when the list fails, or the grid keeps showing the
                // cleared list.
                Requisicoes.RaiseListChangedEvents = false;

                // Reading Filtro here also builds it on the first load, which happens in the
                // constructor.
                var dtos = RestClient.Post<List<RequisicaoDeMaterialProxy>>("EstoquesAPI/RequisicoesDeMateriais/Lista", Filtro);

                // Each proxy from the list endpoint is wrapped as it comes, without a further read
                // per row.
                foreach (var dto in dtos)
                {
                    var item = new RequisicaoVM(dto);
                    Requisicoes.AddItem(item);
                }
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                Requisicoes.RaiseListChangedEvents = true;
                Requisicoes.ResetBindings();
                view.showDefaultCursor();
            }
        }

        #endregion

        /// <summary>
        /// Copies the header fields of a full requisition into the row's proxy and announces every
        /// property. Fields not copied here, such as ItensDeImobilizado, keep their previous
        /// values, which for a freshly created proxy are its defaults.
        /// </summary>
        private void adapta(RequisicaoDeMaterialDTO dto, RequisicaoVM requisicaoVM)
        {
            requisicaoVM.Requisicao.DataDeEmissao = dto.DataDeEmissao;
            requisicaoVM.Requisicao.Id = dto.Id;
            requisicaoVM.Requisicao.NomeDasCulturas = dto.NomeDasCulturas;
            requisicaoVM.Requisicao.NomeDoAprovador = dto.NomeDoAprovador;
            requisicaoVM.Requisicao.NomeDoLocalDeArmazenagem = dto.NomeDoLocalDeArmazenagem;
            requisicaoVM.Requisicao.NomeDosTalhoes = dto.NomeDosTalhoes;
            requisicaoVM.Requisicao.NomeRequisitante = dto.NomeRequisitante;
            requisicaoVM.Requisicao.NumerosDasOrdens = dto.NumerosDasOrdens;
            requisicaoVM.Requisicao.NumeroOS = dto.NumeroOS;
            requisicaoVM.Requisicao.Observacao = dto.Observacao;
            // The boolean becomes "Sim" or "Não", the strings EncerraRequisicao compares against.
            requisicaoVM.Requisicao.PossuiSaldoARetirar = dto.PossuiSaldoARetirar ? "Sim" : "Não";
            requisicaoVM.Requisicao.Situacao = dto.Situacao;

            requisicaoVM.NotifyAll();
        }

        #region classes

        /// <summary>
        /// Grid row over a requisition proxy: every property reads through to the proxy, so a
        /// change to the proxy shows in the grid only after it is announced with notify or
        /// NotifyAll.
        /// </summary>
        public class RequisicaoVM : VmBase
        {
            public RequisicaoDeMaterialProxy Requisicao { get; }

            public int Id => Requisicao.Id;

            #region totalizadores

            public DateTime? DataDeEmissao => Requisicao.DataDeEmissao;

            public string Situacao => Requisicao.Situacao;

            public string NomeDoLocalDeArmazenagem => Requisicao.NomeDoLocalDeArmazenagem;

            public string PossuiSaldoARetirar => Requisicao.PossuiSaldoARetirar;

            public string NomeRequisitante => Requisicao.NomeRequisitante;

            public string NomeDoAprovador => Requisicao.NomeDoAprovador;

            public string NumerosDasOrdens => Requisicao.NumerosDasOrdens;

            public string NumeroOS => Requisicao.NumeroOS;

            public string NomeDosTalhoes => Requisicao.NomeDosTalhoes;

            public string NomeDasCulturas => Requisicao.NomeDasCulturas;

            public string ItensDeImobilizado
            {
                get
                {
                    // A null or empty collection yields null rather than an empty string.
                    if (Requisicao.ItensDeImobilizado == null || !Requisicao.ItensDeImobilizado.Any())
                        return null;

                    // Each entry is its description followed directly by its fleet code, with no
                    // separator, and the entries are passed to ToSeparatedString with a carriage
                    // return as the separator.
                    return Requisicao.ItensDeImobilizado.Select(i => i.Descricao + i.CodigoDeFrota).ToSeparatedString("\r");
                }
            }

            public string Observacao => Requisicao.Observacao;
            
            #endregion

            /// <summary>
            /// The proxy passed in is the one the actions and adapta write to, so the row and those
            /// updates share one object.
            /// </summary>
            public RequisicaoVM(RequisicaoDeMaterialProxy requisicao)
            {
                Requisicao = requisicao;
            }

        }
        #endregion
    }
}
