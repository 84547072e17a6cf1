/*
 * Shows material requisitions in a read-only grid bound to an ExtendedBindingList of proxies,
 * loaded from the Estoques service with the view model's filter. On load the caches are refreshed,
 * saved column preferences and permissions are applied, the list is bound and then filled, in that
 * order. Each toolbar or menu action takes the selected row's proxy and checks its Situacao text.
 * It then calls the service or opens a modal dialog, and on success updates that proxy in place
 * instead of reloading the whole list. The status texts move from "Aguardando aprovação" to
 * "Aprovada" to "Encerrada", and reopening goes back to "Aprovada". The search box is debounced
 * through the timer before the list is searched.
 */
using Domain.Helpers;
using DataTransfer.DTO;
using DataTransfer.Proxy;
using Facilities.Caches;
using Facilities.classes;
using Newtonsoft.Json;
using PelviZa.Factories;
using PelviZa.ViewModels;
using PelviZa.Views;
using GRBase.generico;
using GRBase.selecao;
using ExcelUtility;
using Infra.Type;
using PdfUtility;
using Presentation.Infra.Context;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WebserviceClients;

namespace PelviZa
{
    public partial class FRequisicoesDeMateriais : GenericFormChild
    {
        #region Declarações
        /// <summary>
        /// Holds Filtro, the filter sent with every list request and edited only through
        /// btFiltrar_Click.
        /// </summary>
        private readonly RequisicoesDeMateriaisViewModel viewModel;
        /// <summary>
        /// The collection the grid actually displays once AtribuiDataSources runs. It is refilled
        /// by Replace, grown by the inclusion handlers, shrunk by deletion, and sorted and searched
        /// in place. Handlers edit its proxies by reference, so a changed proxy is the row's own
        /// item.
        /// </summary>
        private readonly ExtendedBindingList<RequisicaoDeMaterialProxy> requisicoes = new ExtendedBindingList<RequisicaoDeMaterialProxy>();
        #endregion

        #region Construtores
        public FRequisicoesDeMateriais()
        {
            InitializeComponent();
            // Created after InitializeComponent; no event fires in between, since view_Load runs
            // only when the form is shown.
            viewModel = new RequisicoesDeMateriaisViewModel();
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Rebinds the grid from the designer's bindingSource to the requisicoes list. Because
        /// AutoGenerateColumns is off, the designer columns stay and map to proxy properties
        /// through their DataPropertyName.
        /// </summary>
        public override void AtribuiDataSources()
        {
            grid.DataSource = requisicoes;
        }

        public override void AtribuiPermissoes()
        {
            // The OS-based inclusion item is visible only when the VERTICAL system parameter
            // equals exactly "Agrícola". Visibility and Enabled are set separately, so the item
            // can be visible but disabled.
            mnIncluirDeOrdemDeServico.Visible = Cache.ParametroDeSistemaCache.ValorDeParametro("VERTICAL") == "Agrícola";
            // Each action's Enabled flag comes from Login.PodeAcessar with a fixed code, and both
            // inclusion paths share one code. view_KeyDown and grid_CellDoubleClick read these
            // flags, so the Insert, F2 and F3 shortcuts and the double-click obey the same
            // permissions.
            btIncluir.Enabled = Login.PodeAcessar(73);
            mnIncluirDeOrdemDeServico.Enabled = Login.PodeAcessar(73);
            btAlterar.Enabled = Login.PodeAcessar(74);
            mnExcluir.Enabled = Login.PodeAcessar(75);
            btAprovar.Enabled = Login.PodeAcessar(76);
            btLancarRetirada.Enabled = Login.PodeAcessar(77);
            mnLancarDevolucao.Enabled = Login.PodeAcessar(78);
            btEncerrar.Enabled = Login.PodeAcessar(79);
        }
        #endregion

        #region Métodos
        private void carregaRequisicoes()
        {
            // Loads the list with the grid's updates suspended while the contents are replaced.
            try
            {
                showWaitCursor();
                DataGridFacilities.BeginUpdate(grid);
                // Replace swaps the whole contents for the service result. ToList materializes the
                // result before any row is touched.
                requisicoes.Replace(Services.Estoques.ListaRequisicoesDeMateriais(Login.SessionId, viewModel.Filtro).ToList());
                grid.Focus();
            }
            catch (Exception ex)
            {
                showMessage(ex);
            }
            finally
            {
                // Runs in finally so the grid is never left in update mode and the cursor is
                // restored, even when the service call throws.
                DataGridFacilities.EndUpdate(grid);
                showDefaultCursor();
            }
        }

        /// <summary>
        /// Copies the grid-relevant fields from a full DTO onto a proxy. The only conversion turns
        /// the boolean PossuiSaldoARetirar into "Sim" or "Não", e.g. true becomes "Sim".
        /// btEncerrar_Click compares against that exact text.
        /// </summary>
        private void adapta(RequisicaoDeMaterialDTO dto, RequisicaoDeMaterialProxy proxy)
        {
            proxy.DataDeEmissao = dto.DataDeEmissao;
            proxy.Id = dto.Id;
            proxy.NomeDasCulturas = dto.NomeDasCulturas;
            proxy.NomeDoAprovador = dto.NomeDoAprovador;
            proxy.NomeDoLocalDeArmazenagem = dto.NomeDoLocalDeArmazenagem;
            proxy.NomeDosTalhoes = dto.NomeDosTalhoes;
            proxy.NomeRequisitante = dto.NomeRequisitante;
            proxy.NumerosDasOrdens = dto.NumerosDasOrdens;
            proxy.PossuiSaldoARetirar = dto.PossuiSaldoARetirar ? "Sim" : "Não";
            proxy.Situacao = dto.Situacao;
        }
        #endregion

        #region Eventos
        private void view_Load(object sender, EventArgs e)
        {
            // Refreshes the caches read later in this form (local, agricultural year and units)
            // plus the stock groups and items, before anything is shown.
            Cache.Atualiza(new List<CacheBase>()
            {
                Cache.UnidadeDeMedidaCache,
                Cache.GrupoDeEstoqueCache,
                Cache.ItemDeEstoqueCache,
                Cache.AnoAgricolaCache,
                Cache.LocalDeArmazenagemCache
            });
            // Applies saved column layout under the form's type name, the same key
            // mnSelecionarColunas_Click passes to its dialog.
            PreferenciasDeColunasCache.AplicaPreferencias(GetType().Name, grid.Columns);
            AtribuiPermissoes();
            AtribuiDataSources();
            carregaRequisicoes();
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form before the focused control.
        /// </summary>
        private void view_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    Close();
                    break;
                case Keys.Insert:
                    // Insert works only without Shift, Ctrl or Alt held.
                    if ((e.Modifiers == Keys.None) && (btIncluir.Enabled))
                        btIncluir_Click(btIncluir, e);
                    break;
                case Keys.F5:
                    // The refresh handler does not use its EventArgs, so null is passed.
                    btAtualizar_Click(btAtualizar, null);
                    break;
                case Keys.F2:
                    if (btAlterar.Enabled)
                        btAlterar_Click(btAlterar, e);
                    break;
                case Keys.F3:
                    if (btLancarRetirada.Enabled)
                        btLancarRetirada_Click(btLancarRetirada, null);
                    break;
                // F4 is caught but does nothing.
                case Keys.F4:
                    break;
            }
        }

        private void btIncluir_Click(object sender, EventArgs e)
        {
            try
            {
                showWaitCursor();
                #region Busca os dados necessários para a inclusão
                // The default storage location comes from the user preference, falling back to 0.
                // It is kept only if it is among LocaisPermitidos; otherwise the DTO gets Id 0 and
                // a null name.
                int idLocalDeArmazenagem = Login.GetPreferenciaAsInt("ID_LOCAL_DE_ARMAZENAGEM", 0);
                LocalDeArmazenagemDTO localDeArmazenagemDTO = Cache.LocalDeArmazenagemCache.LocaisPermitidos.FirstOrDefault(l => l.Id == idLocalDeArmazenagem);
                // The agricultural year is looked up by today's date; when none is found the DTO
                // gets Id 0 and a null name.
                AnoAgricolaDTO anoAgricolaDTO = Cache.AnoAgricolaCache.Consulta(DateTime.Today);
                #endregion
                #region Cria o objeto DTO
                // A new direct requisition starts awaiting approval with empty item, field,
                // movement and order lists.
                RequisicaoDeMaterialDTO dto = new RequisicaoDeMaterialDTO()
                {
                    DataDeEmissao = DateTime.Today,
                    IdAnoAgricola = (anoAgricolaDTO == null) ? 0 : anoAgricolaDTO.Id,
                    IdLocalDeArmazenagem = (localDeArmazenagemDTO == null) ? 0 : localDeArmazenagemDTO.Id,
                    NomeDoAnoAgricola = anoAgricolaDTO?.AnoFormatado,
                    NomeDoLocalDeArmazenagem = localDeArmazenagemDTO?.Nome,
                    Situacao = "Aguardando aprovação",
                    Itens = new List<RequisicaoDeMaterialDTO.Item>(),
                    Lavouras = new List<RequisicaoDeMaterialDTO.Lavoura>(),
                    Movimentos = new List<RequisicaoDeMaterialDTO.Movimento>(),
                    Ordens = new List<RequisicaoDeMaterialDTO.Ordem>(),
                    Origem = "Direta"
                };
                #endregion
                // The wait cursor is dropped before the modal dialog opens so the user edits with
                // the normal cursor.
                showDefaultCursor();
                Form form = new RequisicaoDeMaterialView(dto);
                form.ShowDialog();
                if (form.DialogResult != DialogResult.OK)
                    return;
                // After OK, adapta reads the same dto instance the dialog received, so the new row
                // shows whatever values the dialog left in it.
                RequisicaoDeMaterialProxy proxy = new RequisicaoDeMaterialProxy();
                adapta(dto, proxy);
                requisicoes.Add(proxy);
                // Selects the newly appended row by its position in the list.
                DataGridFacilities.SelectRow(grid, requisicoes.IndexOf(proxy));
            }
            catch (Exception ex)
            {
                showMessage(ex);
            }
            finally
            {
                showDefaultCursor();
            }
        }

        private void btAlterar_Click(object sender, EventArgs e)
        {
            try
            {
                // Every row action returns silently when no row is selected. Because MultiSelect
                // is off, SelectedRows[0] is the only selection.
                if (grid.SelectedRows.Count == 0)
                    return;
                RequisicaoDeMaterialProxy proxy = grid.SelectedRows[0].DataBoundItem as RequisicaoDeMaterialProxy;
                // Approved or closed requisitions can still be edited when Login.PodeAcessar(161)
                // allows it; otherwise the user is told why and nothing opens.
                if ((proxy.Situacao == "Aprovada") && (!Login.PodeAcessar(161)))
                {
                    showInfo("A requisição já foi aprovada!");
                    return;
                }
                if ((proxy.Situacao == "Encerrada") && (!Login.PodeAcessar(161)))
                {
                    showInfo("A requisição já foi encerrada!");
                    return;
                }
                showWaitCursor();
                // The proxy carries only the grid columns, so the full requisition is fetched by
                // Id before editing.
                RequisicaoDeMaterialDTO dto = Services.Estoques.ConsultaRequisicaoDeMaterial(Login.SessionId, proxy.Id);
                showDefaultCursor();
                Form form = new RequisicaoDeMaterialView(dto);
                form.ShowDialog();
                if (form.DialogResult != DialogResult.OK)
                    return;
                // Refreshes the row from the DTO that the dialog edited.
                adapta(dto, proxy);
            }
            catch (Exception ex)
            {
                showMessage(ex);
            }
            finally
            {
                showDefaultCursor();
            }
        }

        private void btAprovar_Click(object sender, EventArgs e)
        {
            try
            {
                if (grid.SelectedRows.Count == 0)
                    return;
                RequisicaoDeMaterialProxy proxy = grid.SelectedRows[0].DataBoundItem as RequisicaoDeMaterialProxy;
                // The closed check comes first, so a closed requisition reports closure rather
                // than approval. Any other Situacao text proceeds to confirmation.
                if (proxy.Situacao == "Encerrada")
                {
                    showInfo("Requisição encerrada!");
                    return;
                }
                if (proxy.Situacao == "Aprovada")
                {
                    showInfo("Requisição já aprovada!");
                    return;
                }
                if (!Confirma("Confirma aprovação?"))
                    return;
                showWaitCursor();
                Services.Estoques.AprovaRequisicaoDeMaterial(Login.SessionId, proxy.Id);
                showDefaultCursor();
                // The row is updated locally after the service call returns: the status becomes
                // "Aprovada" and the approver is the logged-in user, with no re-query.
                proxy.Situacao = "Aprovada";
                proxy.NomeDoAprovador = Login.Usuario.Nome;
            }
            catch (Exception ex)
            {
                showMessage(ex);
            }
            finally
            {
                showDefaultCursor();
            }
        }

        private void btEncerrar_Click(object sender, EventArgs e)
        {
            try
            {
                if (grid.SelectedRows.Count == 0)
                    return;
                RequisicaoDeMaterialProxy proxy = grid.SelectedRows[0].DataBoundItem as RequisicaoDeMaterialProxy;
                if (proxy.Situacao == "Encerrada")
                {
                    showInfo("A requisição já foi encerrada!");
                    return;
                }
                // Only an approved requisition can be closed. The confirmation text warns when the
                // row still shows "Sim" for balance to withdraw.
                if (proxy.Situacao != "Aprovada")
                {
                    showInfo("A requisição ainda não foi aprovada!");
                    return;
                }
                string mensagem = proxy.PossuiSaldoARetirar == "Sim" ? "Requisição possui saldo a retirar. Confirma encerramento?" : "Confirma encerramento?";
                if (!Confirma(mensagem))
                    return;
                showWaitCursor();
                Services.Estoques.EncerraRequisicaoDeMaterial(Login.SessionId, proxy.Id);
                showDefaultCursor();
                // Only the status changes locally; the balance column keeps its value.
                proxy.Situacao = "Encerrada";
            }
            catch (Exception ex)
            {
                showMessage(ex);
            }
            finally
            {
                showDefaultCursor();
            }
        }

        private void btFiltrar_Click(object sender, EventArgs e)
        {
            // The dialog edits a clone, so Cancel leaves the active filter untouched.
            FiltroDeRequisicoesDeMateriaisDTO dto = viewModel.Filtro.Clone();
            FFiltroRequisicoesDeMateriais form = new FFiltroRequisicoesDeMateriais(dto);
            if (form.ShowDialog() != DialogResult.OK)
                return;
            // On OK the edited values are copied into the live filter and also stored as a JSON
            // user preference, then the list reloads with them.
            FiltroDeRequisicoesDeMateriaisDTO.Copia(dto, viewModel.Filtro);
            Login.SetPreferencia("FiltroDeRequisicoesDeMateriais", JsonConvert.SerializeObject(viewModel.Filtro));
            carregaRequisicoes();
            grid.Focus();
        }

        private void btAtualizar_Click(object sender, EventArgs e)
        {
            // Refreshes the same caches as view_Load and clears several CacheLocal lists by
            // setting them to null, then reloads the requisitions.
            Cache.Atualiza(new List<CacheBase>()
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

        private void grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Sorts the bound list by the clicked column's DataPropertyName, which matches the
            // proxy property names.
            requisicoes.Sort(grid.Columns[e.ColumnIndex].DataPropertyName);
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-click reuses the edit action and respects its permission.
            if (btAlterar.Enabled)
                btAlterar_Click(btAlterar, e);
        }

        private void btLancarRetirada_Click(object sender, EventArgs e)
        {
            try
            {
                #region Validações
                if (grid.SelectedRows.Count == 0)
                    return;
                RequisicaoDeMaterialProxy proxyReq = grid.SelectedRows[0].DataBoundItem as RequisicaoDeMaterialProxy;
                // A withdrawal is allowed for any status except closed and awaiting approval.
                if (proxyReq.Situacao == "Encerrada")
                {
                    showInfo("A requisição já foi encerrada!");
                    return;
                }
                if (proxyReq.Situacao == "Aguardando aprovação")
                {
                    showInfo("A requisição ainda não foi aprovada!");
                    return;
                }
                #endregion
                #region Obtém os dados necessários para a retirada
                showWaitCursor();
                RequisicaoDeMaterialDTO dtoReq = Services.Estoques.ConsultaRequisicaoDeMaterial(Login.SessionId, proxyReq.Id);
                showDefaultCursor();
                // The requisition's agricultural year must still be active; otherwise the dialog
                // never opens.
                AnoAgricolaDTO anoAgricolaDTO = Cache.AnoAgricolaCache.Consulta(dtoReq.IdAnoAgricola);
                if (!anoAgricolaDTO.Ativo)
                {
                    showMessage("O ano " + anoAgricolaDTO.AnoFormatado + " já foi encerrado!");
                    return;
                }
                // The withdrawal carries the requisition's Id, storage local and the TimeStamp
                // just read from the service.
                RetiradaDeMaterialDTO dtoRetirada = new RetiradaDeMaterialDTO()
                {
                    Data = DateTime.Today,
                    IdLocalDeArmazenagem = dtoReq.IdLocalDeArmazenagem,
                    IdRequisicaoDeMaterial = dtoReq.Id,
                    TimeStampDaRequisicao = dtoReq.TimeStamp,
                    Movimentos = new List<RetiradaDeMaterialDTO.Movimento>()
                };
                // One SAIDA movement is built per item, proposing its whole Saldo. An item with
                // Saldo 0 still gets a movement of 0, and a null debit account becomes 0.
                foreach (RequisicaoDeMaterialDTO.Item item in dtoReq.Itens)
                {
                    RetiradaDeMaterialDTO.Movimento movimento = new RetiradaDeMaterialDTO.Movimento()
                    {
                        DataEHora = DateTime.Today,
                        Natureza = "SAIDA",
                        IdItem = item.IdItemDeEstoque,
                        NomeDoItem = item.NomeDoItemDeEstoque,
                        NomeDoUsuario = Login.Usuario.Nome,
                        EnderecoDeEstoque = item.EnderecoDeEstoque,
                        NomeDaUnidade = item.AbreviaturaDaUnidadeDeMedida,
                        Quantidade = item.Saldo,
                        IdContaDebito = item.IdContaDebito.GetValueOrDefault()
                    };
                    dtoRetirada.Movimentos.Add(movimento);
                }
                #endregion
                #region Chamada da tela e atualização da requisição
                Form form = new RetiradaDeMaterialView(dtoReq, dtoRetirada);
                form.ShowDialog();
                if (form.DialogResult != DialogResult.OK)
                    return;
                showWaitCursor();
                // The requisition is read again after OK, not derived locally, so the row's
                // balance and status reflect what the service now holds.
                RequisicaoDeMaterialDTO dtoReqAposRetirada = Services.Estoques.ConsultaRequisicaoDeMaterial(Login.SessionId, proxyReq.Id);
                showDefaultCursor();
                adapta(dtoReqAposRetirada, proxyReq);
                #endregion
            }
            catch (Exception ex)
            {
                showMessage(ex);
            }
            finally
            {
                showDefaultCursor();
            }
        }

        private void tbLocalizar_TextChanged(object sender, EventArgs e)
        {
            // Each keystroke restarts the 750 ms timer, so the search runs once after typing
            // pauses. Typing "abc" quickly gives a single search for "abc".
            timer.Stop();
            timer.Start();
        }

        private void tbLocalizar_KeyDown(object sender, KeyEventArgs e)
        {
            // With an empty grid the arrow keys are left to the text box.
            if (grid.RowCount == 0)
                return;
            switch (e.KeyCode)
            {
                case Keys.Down:
                    // Focus moves to the grid before the arrow key is replayed with SendKeys, so
                    // the selection moves by one row.
                    grid.Focus();
                    SendKeys.Send("{DOWN}");
                    break;
                case Keys.Up:
                    grid.Focus();
                    SendKeys.Send("{UP}");
                    break;
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                // The timer is stopped first so each pause triggers exactly one search.
                timer.Stop();
                showWaitCursor();
                requisicoes.Search(tbLocalizar.Text);
            }
            catch (Exception ex)
            {
                showMessage(ex);
            }
            finally
            {
                showDefaultCursor();
            }
        }

        private void mnExportarParaExcel_Click(object sender, EventArgs e)
        {
            try
            {
                showWaitCursor();
                // Exports the grid as displayed, titled with the application name and the form
                // caption.
                XlsViewer.View(grid, Context.NomeDoAplicativo, Text);
            }
            catch (Exception ex)
            {
                showMessage(ex);
            }
            finally
            {
                showDefaultCursor();
            }
        }

        private void mnExportarParaPdf_Click(object sender, EventArgs e)
        {
            try
            {
                FConfiguraImpressao f = new FConfiguraImpressao();
                if (f.ShowDialog() != DialogResult.OK)
                    return;
                showWaitCursor();
                // The paper is passed as the dialog's list index. Landscape is chosen only when
                // the orientation text is exactly "Paisagem"; any other text gives portrait.
                int selectedPageKindIndex = f.cbPapel.SelectedIndex;
                bool landscape = (f.cbOrientacao.Text == "Paisagem");
                // The PDF is built from the grid, written to a file, and that file is opened in
                // the viewer.
                PdfViewer.View(FileWriter.Write(PdfBuilder.Build(selectedPageKindIndex, grid, Text, null, Context.NomeDoAplicativo, landscape)));
            }
            catch (Exception ex)
            {
                showMessage(ex);
            }
            finally
            {
                showDefaultCursor();
            }
        }

        private void mnConsultar_Click(object sender, EventArgs e)
        {
            try
            {
                #region Validações
                if (grid.SelectedRows.Count == 0)
                    return;
                RequisicaoDeMaterialProxy proxy = grid.SelectedRows[0].DataBoundItem as RequisicaoDeMaterialProxy;
                #endregion
                #region Abre a tela
                // Opens a read-only details dialog by requisition Id; nothing on the row changes
                // afterwards.
                FDetalhesDeRequisicaoDeMaterial f = new FDetalhesDeRequisicaoDeMaterial(proxy.Id);
                f.ShowDialog();
                #endregion
            }
            catch (Exception ex)
            {
                showMessage(ex);
            }
            finally
            {
                showDefaultCursor();
            }
        }

        private void mnSelecionarColunas_Click(object sender, EventArgs e)
        {
            // Uses the same preference key as view_Load. On OK the grid is only repainted, since
            // the dialog works on the grid's own column collection.
            FSelecionaColunas f = new FSelecionaColunas(GetType().Name, grid.Columns);
            if (f.ShowDialog() != DialogResult.OK)
                return;
            grid.Refresh();
        }

        private void mnConsultarLog_Click(object sender, EventArgs e)
        {
            try
            {
                if (grid.SelectedRows.Count == 0)
                    return;
                RequisicaoDeMaterialProxy proxy = grid.SelectedRows[0].DataBoundItem as RequisicaoDeMaterialProxy;
                // Shows the transaction history recorded under this module name for the selected
                // Id.
                ApresentaHistoricoDeTransacoes("REQUISIÇÕES DE MATERIAIS", proxy.Id, null);
            }
            catch (ArgumentOutOfRangeException)
            {
                // O usuário de fato clicou no cabeçalho da tabela
            }
            catch (Exception ex)
            {
                showMessage(ex);
            }
            finally
            {
                showDefaultCursor();
            }
        }

        private void mnExcluir_Click(object sender, EventArgs e)
        {
            try
            {
                #region Validações
                if (grid.SelectedRows.Count == 0)
                    return;
                RequisicaoDeMaterialProxy proxy = grid.SelectedRows[0].DataBoundItem as RequisicaoDeMaterialProxy;
                #endregion
                #region Processamento
                // Deletion checks no Situacao before asking for confirmation.
                if (!Confirma("Confirma exclusão?"))
                    return;
                showWaitCursor();
                Services.Estoques.ExcluiRequisicaoDeMaterial(Login.SessionId, proxy.Id);
                showDefaultCursor();
                // The row is removed from the list only after the service call returns without
                // error.
                requisicoes.Remove(proxy);
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception whose message contains "deadlock", in any letter case, gets a
                // fixed explanatory text instead of the raw error.
                if (ex.Message.ToUpper().Contains("DEADLOCK"))
                    showMessage("Não foi possível completar a transação porque o sistema está recalculando os custos médios do estoque. Por favor, aguardo alguns segundos e tente novamente!");
                else
                    showMessage(ex);
            }
            finally
            {
                showDefaultCursor();
            }
        }

        private void mnIncluirDeOrdemDeServico_Click(object sender, EventArgs e)
        {
            try
            {
                #region Busca as ordens
                showWaitCursor();
                // Only service orders that have no requisition yet are offered for selection.
                List<OrdemDeServicoProxy> ordens = Services.ControleAgricola.ListaOrdensDeServicoSemRequisicao(Login.SessionId).ToList();
                showDefaultCursor();
                #endregion
                #region Abre a tela de seleção
                FSelecionaOrdemDeServico f = new FSelecionaOrdemDeServico(ordens, true);
                f.ShowDialog();
                if (f.DialogResult != DialogResult.OK)
                    return;
                #endregion
                #region Consulta as ordens selecionadas
                List<int> idsDasOrdens = f.OrdensSelecionadas.Select(o => o.Id).ToList();
                showWaitCursor();
                // The chosen orders are fetched again in full by their Ids.
                OrdemDeServicoDTO[] ordensIdentificadas = Services.ControleAgricola.ListaOrdensDeServicoIdentificadas(Login.SessionId, idsDasOrdens.ToArray());
                showDefaultCursor();
                #endregion
                #region Monta o objeto DTO para a tela
                showWaitCursor();
                // The agricultural year comes from the first returned order. If the service
                // returns no orders, First throws and the catch shows the message.
                AnoAgricolaDTO anoAgricolaDTO = Cache.AnoAgricolaCache.Consulta(ordensIdentificadas.First().IdAnoAgricola);
                // The factory builds the requisition DTO from the orders, the year and the cached
                // units. It then goes through the same dialog and add-to-list path as
                // btIncluir_Click.
                RequisicaoDeMaterialDTO dto = new RequisicaoDeMaterialFactory().CriaRequisicao(ordensIdentificadas, anoAgricolaDTO, Cache.UnidadeDeMedidaCache.Unidades);
                showDefaultCursor();
                #endregion
                Form form = new RequisicaoDeMaterialView(dto);
                form.ShowDialog();
                if (form.DialogResult != DialogResult.OK)
                    return;
                RequisicaoDeMaterialProxy proxy = new RequisicaoDeMaterialProxy();
                adapta(dto, proxy);
                requisicoes.Add(proxy);
                DataGridFacilities.SelectRow(grid, requisicoes.IndexOf(proxy));
            }
            catch (Exception ex)
            {
                showMessage(ex);
            }
            finally
            {
                showDefaultCursor();
            }
        }

        private void mnLancarDevolucao_Click(object sender, EventArgs e)
        {
            try
            {
                #region Obtém os dados necessários para a devolução
                if (grid.SelectedRows.Count == 0)
                    return;
                RequisicaoDeMaterialProxy proxyReq = grid.SelectedRows[0].DataBoundItem as RequisicaoDeMaterialProxy;
                // Returns are refused only for closed requisitions.
                if (proxyReq.Situacao == "Encerrada")
                {
                    showInfo("A requisição já foi encerrada!");
                    return;
                }
                showWaitCursor();
                RequisicaoDeMaterialDTO dtoReq = Services.Estoques.ConsultaRequisicaoDeMaterial(Login.SessionId, proxyReq.Id);
                showDefaultCursor();
                // As with withdrawals, an inactive agricultural year blocks the return.
                AnoAgricolaDTO anoAgricolaDTO = Cache.AnoAgricolaCache.Consulta(dtoReq.IdAnoAgricola);
                if (!anoAgricolaDTO.Ativo)
                {
                    showMessage("O ano " + anoAgricolaDTO.AnoFormatado + " já foi encerrado!");
                    return;
                }
                DevolucaoDeMaterialDTO dtoDevolucao = new DevolucaoDeMaterialDTO()
                {
                    Data = DateTime.Today,
                    IdLocalDeArmazenagem = dtoReq.IdLocalDeArmazenagem,
                    IdRequisicaoDeMaterial = dtoReq.Id,
                    TimeStampDaRequisicao = dtoReq.TimeStamp,
                    Movimentos = new List<RetiradaDeMaterialDTO.Movimento>()
                };
                // Only items with something already withdrawn become ENTRADA movements, each
                // proposing the full withdrawn quantity. Items withdrawn 5 and 0 give a single
                // movement of 5.
                foreach (RequisicaoDeMaterialDTO.Item item in dtoReq.Itens.Where(i => i.QuantidadeRetirada > 0).ToList())
                {
                    RetiradaDeMaterialDTO.Movimento movimento = new RetiradaDeMaterialDTO.Movimento()
                    {
                        DataEHora = DateTime.Today,
                        Natureza = "ENTRADA",
                        IdItem = item.IdItemDeEstoque,
                        NomeDoItem = item.NomeDoItemDeEstoque,
                        NomeDoUsuario = Login.Usuario.Nome,
                        EnderecoDeEstoque = item.EnderecoDeEstoque,
                        NomeDaUnidade = item.AbreviaturaDaUnidadeDeMedida,
                        Quantidade = item.QuantidadeRetirada,
                        IdContaDebito = item.IdContaDebito.GetValueOrDefault()
                    };
                    dtoDevolucao.Movimentos.Add(movimento);
                }
                // If no item was ever withdrawn there is nothing to return, and the dialog is not
                // opened.
                if (!dtoDevolucao.Movimentos.Any())
                {
                    showInfo("Não há devoluções a realizar!");
                    return;
                }
                #endregion
                #region Chamada da tela e atualização da requisição
                Form form = new DevolucaoDeMaterialView(dtoReq, dtoDevolucao);
                form.ShowDialog();
                if (form.DialogResult != DialogResult.OK)
                    return;
                showWaitCursor();
                // The requisition is read again after OK so the row reflects the balances after
                // the return.
                RequisicaoDeMaterialDTO dtoReqAposDevolucao = Services.Estoques.ConsultaRequisicaoDeMaterial(Login.SessionId, proxyReq.Id);
                showDefaultCursor();
                adapta(dtoReqAposDevolucao, proxyReq);
                #endregion
            }
            catch (Exception ex)
            {
                showMessage(ex);
            }
            finally
            {
                showDefaultCursor();
            }
        }

        private void mnReabrir_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    #region Validações
                    if (grid.SelectedRows.Count == 0)
                        return;
                    RequisicaoDeMaterialProxy proxy = grid.SelectedRows[0].DataBoundItem as RequisicaoDeMaterialProxy;
                    // Only a closed requisition can be reopened.
                    if (proxy.Situacao != "Encerrada")
                    {
                        showInfo("A requisição não está encerrada!");
                        return;
                    }
                    if (!Confirma("Confirma reabertura?"))
                        return;
                    #endregion
                    #region Processamento
                    showWaitCursor();
                    Services.Estoques.ReabreRequisicaoDeMaterial(Login.SessionId, proxy.Id);
                    showDefaultCursor();
                    // A reopened requisition goes back to "Aprovada" locally, with no re-query.
                    proxy.Situacao = "Aprovada";
                    #endregion
                }
                catch (Exception ex)
                {
                    showMessage(ex);
                }
                finally
                {
                    showDefaultCursor();
                }
            }
            catch (Exception ex)
            {
                showMessage(ex);
            }
            finally
            {
                showDefaultCursor();
            }
        }
        #endregion
    }
}
