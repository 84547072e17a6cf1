/*
 * Backs a screen that lists stock-item registration processes and lets the user edit, approve,
 * reject, cancel or comment on the selected one. A status filter is read from a saved user
 * preference and changed through checkbox properties. Applying it saves it back and posts it to
 * the REST API, and Itens is refilled with one ItemVM per returned process. Selecting a row
 * fetches that process's full detail into ProcessoSelecionado, whose ProcessoVM exposes its events
 * and the permission flags that gate each action. Each action builds an event and either posts it
 * to SalvaEvento or hands it to the view's editor, then refetches the detail and patches the
 * selected row's status and timestamp in place rather than reloading the list.
 */
using System;
using System.Linq;
using DataTransfer.DTO;
using Facilities.classes;
using GRBase;
using GRBase.Interfaces;
using GRBase.viewModel;
using PelviZa.Interfaces;
using Newtonsoft.Json;
using Presentation.Infra.Collections;
using WebserviceClients.Rest;

namespace PelviZa.ViewModels
{
    public class ProcessosDeCadastroDeItensDeEstoqueViewModel : VmBase, ISearchable
    {
        /// <summary>
        /// The hosting control; it opens the item editor and the justification dialog that several
        /// actions depend on.
        /// </summary>
        private readonly IProcessosDeCadastroDeItensDeEstoqueUserControl view;
        /// <summary>
        /// The live filter the checkbox properties read and write. It is what gets posted to the
        /// API and saved as the preference.
        /// </summary>
        private FiltroDeProcessosDeCadastroDeItensDeEstoqueDTO filtro;
        /// <summary>
        /// Snapshot of the last applied (or initially loaded) filter. CancelaFiltro restores the
        /// live filter from it, undoing unapplied checkbox changes.
        /// </summary>
        private FiltroDeProcessosDeCadastroDeItensDeEstoqueDTO cloneDoFiltro;
        /// <summary>
        /// Created here rather than passed in; it handles the wait cursor, error and info messages,
        /// and confirmation prompts.
        /// </summary>
        private readonly IViewServices viewServices = new ViewServices();
        /// <summary>
        /// Last list fetched from the API, kept between calls so carregaProcessos can build rows
        /// from it after recuperaProcessos.
        /// </summary>
        private ProcessosDeCadastroDeItensDeEstoqueDTO processos;
        public ProcessosDeCadastroDeItensDeEstoqueViewModel(IProcessosDeCadastroDeItensDeEstoqueUserControl view)
        {
            this.view = view;
            // Must run before any binding reads the IsConsiderar* properties, since those
            // dereference filtro.
            this.inicializaFiltro();
        }

        /// <summary>
        /// Controls whether the apply/cancel filter buttons show. Editing a status flag sets it,
        /// and applying or cancelling clears it.
        /// </summary>
        private bool isBotoesDoFiltroVisiveis;
        public bool IsBotoesDoFiltroVisiveis
        {
            get { return this.isBotoesDoFiltroVisiveis; }
            set
            {
                if (this.isBotoesDoFiltroVisiveis == value)
                    return;

                this.isBotoesDoFiltroVisiveis = value;
                this.notify(nameof(this.IsBotoesDoFiltroVisiveis));
            }
        }

        public bool IsConsiderarPendentes
        {
            get => this.filtro.IsConsiderarPendentes;
            set
            {
                // Changing a flag only edits the live filter and reveals the buttons; the list is
                // not reloaded until AplicaFiltro runs.
                if(this.IsConsiderarPendentes == value)
                    return;

                this.filtro.IsConsiderarPendentes = value;
                this.IsBotoesDoFiltroVisiveis = true;
                this.notify(nameof(this.IsConsiderarPendentes));
            }
        }

        public bool IsConsiderarAprovados
        {
            get => this.filtro.IsConsiderarAprovados;
            set
            {
                if(this.IsConsiderarAprovados == value)
                    return;

                this.filtro.IsConsiderarAprovados = value;
                this.IsBotoesDoFiltroVisiveis = true;
                this.notify(nameof(this.IsConsiderarAprovados));
            }
        }

        public bool IsConsiderarReprovados
        {
            get => this.filtro.IsConsiderarReprovados;
            set
            {
                if(this.IsConsiderarReprovados == value)
                    return;

                this.filtro.IsConsiderarReprovados = value;
                this.IsBotoesDoFiltroVisiveis = true;
                this.notify(nameof(this.IsConsiderarReprovados));
            }
        }

        public bool IsConsiderarCancelados
        {
            get => this.filtro.IsConsiderarCancelados;
            set
            {
                if(this.IsConsiderarCancelados == value)
                    return;

                this.filtro.IsConsiderarCancelados = value;
                this.IsBotoesDoFiltroVisiveis = true;
                this.notify(nameof(this.IsConsiderarCancelados));
            }
        }

        private ExtendedObservableCollection<ItemVM> itens = new ExtendedObservableCollection<ItemVM>();
        public ExtendedObservableCollection<ItemVM> Itens
        {
            get => this.itens;
            set
            {
                // Reference equality, so assigning the same collection instance raises no
                // notification.
                if(Equals(this.itens, value))
                    return;

                this.itens = value;
                this.notify(nameof(this.Itens));
            }
        }

        private ItemVM itemSelecionado;
        public ItemVM ItemSelecionado
        {
            get { return this.itemSelecionado; }
            set
            {
                if(Equals(this.itemSelecionado, value))
                    return;

                // A null value falls back to the first row, so clearing the selection re-selects
                // the first process when the list is not empty. The check above compares the raw
                // value, so assigning null while already null returns early.
                this.itemSelecionado = value ?? this.Itens.FirstOrDefault();

                this.notify(nameof(this.ItemSelecionado));
                
                // An empty list leaves the selection null: no process is selected any more, and
                // no detail request is made with no process id.
                if (this.itemSelecionado is null)
                {
                    this.ProcessoSelecionado.Processo = null;
                    return;
                }

                // Each real selection change triggers a GET for that process's full detail.
                this.AtualizaProcessoSelecionado();
            }
        }

        /// <summary>
        /// A single instance for the view model's lifetime; only its Processo is swapped, so
        /// bindings to it stay attached.
        /// </summary>
        public ProcessoVM ProcessoSelecionado { get; } = new ProcessoVM();

        /// <summary>
        /// Fetches, rebuilds the rows, then selects the first one. The two loading steps report
        /// their own errors, so the selection step still runs after a failure.
        /// </summary>
        public void Atualiza()
        {
            this.viewServices.ShowWaitCursor();

                this.recuperaProcessos();
                this.carregaProcessos();

                // carregaProcessos makes new ItemVM objects, so with a non-empty list this never
                // equals the old selection and the detail is always re-requested.
                this.ItemSelecionado = this.Itens.FirstOrDefault();

            this.viewServices.ShowDefaultCursor();
        }

        public void AtualizaProcessoSelecionado()
        {
            try
            {
                this.viewServices.ShowWaitCursor();

                // Callers reach this only with a non-null selection. On failure the error is shown
                // and ProcessoSelecionado keeps its previous process.
                this.ProcessoSelecionado.Processo = RestClient.Get<ProcessoDeCadastroDeItemDeEstoqueDTO>("EstoquesAPI/ProcessosDeCadastroDeItensDeEstoque/Processo", this.itemSelecionado.IdProcesso);
            }
            catch (Exception e)
            {
                this.viewServices.ShowError(e);
            }
            finally
            {
                this.viewServices.ShowDefaultCursor();
            }
        }

        public void AplicaFiltro()
        {
            try
            {
                // A filter with validation errors is neither saved nor applied.
                if (this.HasErrors)
                    return;

                this.IsBotoesDoFiltroVisiveis = false;

                // Taken before saving and reloading, so a later cancel returns to exactly this
                // applied state.
                this.cloneDoFiltro = this.filtro.Clona();

                // Stored as JSON under the same key inicializaFiltro reads, so the next screen
                // opening starts with this filter.
                Login.SetPreferencia("FiltroDeProcessosDeCadastroDeItensDeEstoque", JsonConvert.SerializeObject(this.filtro));

                this.Atualiza();
            }
            catch (Exception e)
            {
                this.viewServices.ShowError(e);
            }
        }

        public void CancelaFiltro()
        {
            try
            {
                this.IsBotoesDoFiltroVisiveis = false;

                // Writes the snapshot straight into filtro, bypassing the property setters.
                FiltroDeProcessosDeCadastroDeItensDeEstoqueDTO.Copia(this.cloneDoFiltro, this.filtro);

                // The setters were skipped, so each checkbox property is notified here to refresh
                // the bound controls.
                this.notify(nameof(this.IsConsiderarPendentes));
                this.notify(nameof(this.IsConsiderarAprovados));
                this.notify(nameof(this.IsConsiderarReprovados));
                this.notify(nameof(this.IsConsiderarCancelados));
            }
            catch (Exception e)
            {
                this.viewServices.ShowError(e);
            }
        }

        public void AlteraItem()
        {
            // An ArgumentOutOfRangeException from any step ends the action with no message; every
            // other exception is shown to the user.
            try
            {
                // Guards every action: without a loaded process there is no id to attach to the
                // event.
                if (this.ProcessoSelecionado?.IdProcesso is null)
                    throw new Exception("Nenhum processo selecionado!");

                // Takes the most recent event that carries item data. With events [creation with
                // data, comment without data, change with data], the third one's data is edited.
                var itemEvento = this.ProcessoSelecionado.Eventos.LastOrDefault(e => !(e.Dados is null));
                
                if (itemEvento is null)
                    throw new Exception("Não foi possível recuperar os dados do item para edição!");

                // The stored JSON becomes the starting point of the editor, so the user edits the
                // latest submitted version of the item.
                var item = JsonConvert.DeserializeObject<ItemDeEstoqueDTO>(itemEvento.Dados);

                var evento = new EventoDeItemDeEstoqueDTO
                {
                    IdProcesso = this.ProcessoSelecionado.IdProcesso.Value,
                    TipoDeEvento = "Alteração",
                    ItemDeEstoque = item
                };

                // The editor returns false when the user backs out; nothing is refreshed or
                // announced in that case.
                if (!this.view.EditaItem(evento, false))
                    return;

                this.viewServices.ShowInfo("O processo de cadastro do item foi enviado para revisão!");

                this.AtualizaProcessoSelecionado();

                // Patches the row locally; ItemVM reads through to this DTO, so NotifyAll makes
                // the list show the new time without refetching.
                this.ItemSelecionado.Item.DataEHoraAtualizacao = DateTime.Now;
                this.ItemSelecionado.NotifyAll();
            }
            catch (ArgumentOutOfRangeException)
            {
            }
            catch (Exception e)
            {
                this.viewServices.ShowError(e);
            }
            finally
            {
                // Resets the cursor however the method exits, including after a silent or reported
                // exception.
                this.viewServices.ShowDefaultCursor();
            }
        }

        public void AlteraItemEAprovaProcesso()
        {
            try
            {
                if (this.ProcessoSelecionado?.IdProcesso is null)
                    throw new Exception("Nenhum processo selecionado!");

                var itemEvento = this.ProcessoSelecionado.Eventos.LastOrDefault(e => !(e.Dados is null));
                
                if (itemEvento is null)
                    throw new Exception("Não foi possível recuperar os dados do item para edição!");

                // Same source data as AlteraItem, but the event is an approval, so saving the edit
                // also approves the process.
                var item = JsonConvert.DeserializeObject<ItemDeEstoqueDTO>(itemEvento.Dados);

                var evento = new EventoDeItemDeEstoqueDTO
                {
                    IdProcesso    = this.ProcessoSelecionado.IdProcesso.Value,
                    TipoDeEvento  = "Aprovação",
                    ItemDeEstoque = item
                };

                if (!this.view.EditaItem(evento, false))
                    return;

                // Unlike AlteraItem, no info message is shown, and the row is marked Aprovado
                // locally after a confirmed edit.
                this.AtualizaProcessoSelecionado();

                this.ItemSelecionado.Item.DataEHoraAtualizacao = DateTime.Now;
                this.ItemSelecionado.Item.Situacao = "Aprovado";
                this.ItemSelecionado.NotifyAll();
            }
            catch (ArgumentOutOfRangeException)
            {
            }
            catch (Exception e)
            {
                this.viewServices.ShowError(e);
            }
            finally
            {
                this.viewServices.ShowDefaultCursor();
            }
        }

        public void AprovaProcesso()
        {
            try
            {
                if (this.ProcessoSelecionado?.IdProcesso is null)
                    throw new Exception("Nenhum processo selecionado!");

                // Carries no item data, so the process is approved with the item exactly as last
                // submitted.
                var evento = new EventoDeItemDeEstoqueDTO
                {
                    IdProcesso    = this.ProcessoSelecionado.IdProcesso.Value,
                    TipoDeEvento  = "Aprovação",
                };

                this.viewServices.ShowWaitCursor();

                    // The response is not used; the refreshed detail is fetched right after.
                    RestClient.Post<ItemDeEstoqueDTO>("EstoquesAPI/ProcessosDeCadastroDeItensDeEstoque/SalvaEvento", evento);

                this.AtualizaProcessoSelecionado();

                this.ItemSelecionado.Item.DataEHoraAtualizacao = DateTime.Now;
                this.ItemSelecionado.Item.Situacao = "Aprovado";
                this.ItemSelecionado.NotifyAll();
            }
            catch (Exception e)
            {
                this.viewServices.ShowError(e);
            }
            finally
            {
                this.viewServices.ShowDefaultCursor();
            }
        }


        public void ReprovaProcesso()
        {
            try
            {
                if (this.ProcessoSelecionado?.IdProcesso is null)
                    throw new Exception("Nenhum processo selecionado!");

                // The dialog requires non-empty text of at least 15 characters and accepts line
                // breaks.
                var justificativa = new JustificativaDTO
                {
                    IsAceitarReturn        = true,
                    ComprimentoMinimo      = 15,
                    IsTextoObrigatorio     = true,
                    Titulo                 = "Reprovação de cadastro de item de estoque"
                };

                if(!this.view.EditaJustificativa(justificativa))
                    return;

                // The justification is stored as the event comment with a fixed rejection prefix,
                // so rejections stand out among ordinary comments.
                var evento = new EventoDeItemDeEstoqueDTO
                {
                    IdProcesso    = this.ProcessoSelecionado.IdProcesso.Value,
                    TipoDeEvento  = "Reprovação",
                    Comentarios   = $"NÃO APROVADO: {justificativa.Texto}",
                    ItemDeEstoque = null
                };

                this.viewServices.ShowWaitCursor();

                    RestClient.Post("EstoquesAPI/ProcessosDeCadastroDeItensDeEstoque/SalvaEvento", evento);

                this.AtualizaProcessoSelecionado();

                this.ItemSelecionado.Item.DataEHoraAtualizacao = DateTime.Now;
                this.ItemSelecionado.Item.Situacao = "Reprovado";
                this.ItemSelecionado.NotifyAll();
            }
            catch (Exception e)
            {
                this.viewServices.ShowError(e);
            }
            finally
            {
                this.viewServices.ShowDefaultCursor();
            }
        }

        public void CancelaProcesso()
        {
            try
            {
                if (this.ProcessoSelecionado?.IdProcesso is null)
                    throw new Exception("Nenhum processo selecionado!");

                // The cursor is switched before the confirmation prompt. If the user declines, the
                // early return still passes through finally, which restores it.
                this.viewServices.ShowWaitCursor();

                if (!this.viewServices.Confirm("Confirma cancelamento do processo?"))
                    return;

                var evento = new EventoDeItemDeEstoqueDTO
                {
                    IdProcesso    = this.ProcessoSelecionado.IdProcesso.Value,
                    TipoDeEvento  = "Cancelamento",
                    ItemDeEstoque = null
                };

                this.viewServices.ShowWaitCursor();

                    RestClient.Post("EstoquesAPI/ProcessosDeCadastroDeItensDeEstoque/SalvaEvento", evento);

                this.AtualizaProcessoSelecionado();

                this.ItemSelecionado.Item.DataEHoraAtualizacao = DateTime.Now;
                this.ItemSelecionado.Item.Situacao = "Cancelado";
                this.ItemSelecionado.NotifyAll();
            }
            catch (Exception e)
            {
                this.viewServices.ShowError(e);
            }
            finally
            {
                this.viewServices.ShowDefaultCursor();
            }
        }

        public void AdicionaComentario()
        {
            try
            {
                if (this.ProcessoSelecionado?.IdProcesso is null)
                    throw new Exception("Nenhum processo selecionado!");

                // Same dialog rules as rejection, but the text is stored as typed, and the process
                // status is left unchanged locally.
                var justificativa = new JustificativaDTO
                {
                    IsAceitarReturn        = true,
                    ComprimentoMinimo      = 15,
                    IsTextoObrigatorio     = true,
                    Titulo                 = "Comentário de cadastro de item de estoque"
                };

                if(!this.view.EditaJustificativa(justificativa))
                    return;

                var evento = new EventoDeItemDeEstoqueDTO
                {
                    IdProcesso    = this.ProcessoSelecionado.IdProcesso.Value,
                    TipoDeEvento  = "Comentário",
                    Comentarios   = justificativa.Texto,
                    ItemDeEstoque = null
                };

                this.viewServices.ShowWaitCursor();

                    RestClient.Post("EstoquesAPI/ProcessosDeCadastroDeItensDeEstoque/SalvaEvento", evento);

                this.AtualizaProcessoSelecionado();

                this.ItemSelecionado.Item.DataEHoraAtualizacao = DateTime.Now;
                this.ItemSelecionado.NotifyAll();
            }
            catch (Exception e)
            {
                this.viewServices.ShowError(e);
            }
            finally
            {
                this.viewServices.ShowDefaultCursor();
            }
        }

        private void inicializaFiltro()
        {
            // No saved preference yields a filter showing only pending processes. Otherwise the
            // saved JSON is deserialized as it was last applied.
            var texto = Login.GetPreferencia("FiltroDeProcessosDeCadastroDeItensDeEstoque", null);

            if (texto is null)
            {
                this.filtro = new FiltroDeProcessosDeCadastroDeItensDeEstoqueDTO
                {
                    IsConsiderarPendentes  = true,
                    IsConsiderarAprovados  = false,
                    IsConsiderarCancelados = false,
                    IsConsiderarReprovados = false,
                };
            }
            else
            {
                this.filtro = JsonConvert.DeserializeObject<FiltroDeProcessosDeCadastroDeItensDeEstoqueDTO>(texto);
            }

            // Both branches snapshot the starting filter so a cancel before any apply returns to
            // it.
            this.cloneDoFiltro = this.filtro.Clona();
        }

        private void recuperaProcessos()
        {
            try
            {
                // The live filter is the request body. On failure the error is shown and processos
                // keeps its previous value.
                this.processos = RestClient.Post<ProcessosDeCadastroDeItensDeEstoqueDTO>("/EstoquesApi/ProcessosDeCadastroDeItensDeEstoque/ListaProcessos", this.filtro);
                this.processos.Denormaliza();
            }
            catch (Exception e)
            {
                this.viewServices.ShowError(e);
            }
        }

        private void carregaProcessos()
        {
            try
            {
                // The row collection is cleared and refilled in place rather than replaced, so the
                // Itens binding keeps the same instance.
                this.Itens.ClearAll();

                foreach (var dados in processos.Processos)
                {
                    this.Itens.AddItem(new ItemVM(dados));
                }
            }
            catch(Exception e)
            {
                this.viewServices.ShowError(e);
            }
        }

        /// <summary>
        /// A list row wrapping one summary DTO. Its getters read through to Item on each access, so
        /// mutating Item and calling NotifyAll refreshes the row.
        /// </summary>
        public class ItemVM : VmBase
        {
            public ProcessosDeCadastroDeItensDeEstoqueDTO.ProcessoDTO Item { get; }
            public int IdProcesso { get => this.Item.Id; }
            public string Operacao { get => this.Item.Operacao; }
            public DateTime? DataAtualizacao { get => this.Item.DataEHoraAtualizacao; }
            /// <summary>
            /// Expects every summary to carry a creating user.
            /// </summary>
            public string NomeUsuarioCriacao { get => this.Item.UsuarioCriacao.Nome; }
            /// <summary>
            /// A missing origin id shows as 0; IsIdOrigemVisivel lets the view hide that value
            /// instead of displaying the zero.
            /// </summary>
            public int IdOrigem { get => this.Item.IdOrigem ?? default(int); }
            public string NomeDoItem { get => this.Item.NomeDoItem; }
            public string Situacao { get => this.Item.Situacao; }

            public bool IsIdOrigemVisivel { get => this.Item.IdOrigem != null; }

            public ItemVM()
            {
            }

            public ItemVM(ProcessosDeCadastroDeItensDeEstoqueDTO.ProcessoDTO item)
            {
                this.Item = item;
            }
        }

        /// <summary>
        /// Detail of the selected process. Every display and permission property derives from
        /// Processo, and Eventos mirrors its event list.
        /// </summary>
        public class ProcessoVM : VmBase
        {
            private ProcessoDeCadastroDeItemDeEstoqueDTO processo;

            public ProcessoDeCadastroDeItemDeEstoqueDTO Processo
            {
                get { return this.processo; }
                set
                {
                    if(Equals(this.processo, value))
                        return;

                    this.processo = value;

                    // Each derived property is announced so the bound controls, including action
                    // enablement, re-evaluate for the new process.
                    this.notify(nameof(this.HasProcesso));
                    this.notify(nameof(this.IdProcesso));
                    this.notify(nameof(this.Operacao));
                    this.notify(nameof(this.DataCriacao));
                    this.notify(nameof(this.NomeUsuarioCriacao));
                    this.notify(nameof(this.DataAtualizacao));
                    this.notify(nameof(this.NomeUsuarioAtualizacao));
                    this.notify(nameof(this.IdOrigem));
                    this.notify(nameof(this.NomeDoItem));
                    this.notify(nameof(this.Situacao));
                    this.notify(nameof(this.ItemDeEstoqueOriginal));
                    this.notify(nameof(this.IsItemDeEstoqueOriginalVisivel));
                    this.notify(nameof(this.IsContemIdOrigem));
                    this.notify(nameof(this.IsPodeAlterarEEncerrarProcesso));
                    this.notify(nameof(this.IsPodeAlterarEEnviarParaAprovacao));
                    this.notify(nameof(this.IsPodeAprovarReprovar));
                    this.notify(nameof(this.IsPodeCancelar));
                    this.notify(nameof(this.IsPodeAdicionarComentarios));
                    this.notify(nameof(this.Processo));

                    // Eventos is rebuilt from the new process (none without a process).
                    this.Eventos.ClearAll();

                    // A null process yields an empty event list instead of skipping the rebuild,
                    // so old events never linger.
                    foreach (var evento in processo?.Eventos ?? new System.Collections.Generic.List<ProcessoDeCadastroDeItemDeEstoqueDTO.EventoDTO>())
                    {
                        var eventoVm = new EventoVM(evento);
                        this.Eventos.Add(eventoVm);
                    }

                    this.NotifyAll();
                }
            }

            public bool HasProcesso { get => this.Processo != null; }

            public int? IdProcesso { get => this.Processo?.Id; }

            public string Operacao { get => this.Processo?.Operacao; }

            /// <summary>
            /// The event order is taken as chronological: the first event gives creation date and
            /// user, and the last gives the latest update.
            /// </summary>
            public DateTime? DataCriacao { get => this.Processo?.Eventos.FirstOrDefault()?.DataEHora; }

            public string NomeUsuarioCriacao { get => this.Processo?.Eventos.FirstOrDefault()?.Usuario.Nome; }

            public DateTime? DataAtualizacao { get => this.Processo?.Eventos.LastOrDefault()?.DataEHora; }

            public string NomeUsuarioAtualizacao { get => this.Processo?.Eventos.LastOrDefault()?.Usuario.Nome; }

            public int IdOrigem { get => this.Processo?.IdOrigem ?? default(int); }

            public string NomeDoItem
            { 
                get
                {
                    if(this.Processo is null)
                        return null;
                    // Prefers the original item data; otherwise it reads the first event's data,
                    // which relies on the process having at least one event.
                    var eventoComDados = 
                        this.Processo.DadosOriginais ??
                        this.Processo.Eventos.First().Dados;

                    var dados = JsonConvert.DeserializeObject<ItemDeEstoqueDTO>(eventoComDados);

                    return dados?.Nome;
                }
            }

            public string Situacao { get => this.Processo?.Situacao; }

            public ItemDeEstoqueDTO ItemDeEstoqueOriginal
            {
                get
                {
                    if(this.Processo?.DadosOriginais is null)
                        return null;

                    // Deserialized on every read, so a new object is returned each time.
                    return JsonConvert.DeserializeObject<ItemDeEstoqueDTO>(this.Processo.DadosOriginais);
                }
            }

            public bool IsItemDeEstoqueOriginalVisivel { get => this.Processo?.DadosOriginais != null; }

            /// <summary>
            /// A null IdOrigem compares as false with the lifted operator, so only ids above zero
            /// count.
            /// </summary>
            public bool IsContemIdOrigem { get => this.processo?.IdOrigem > 0 && this.processo?.IdOrigem != null; }

            public bool IsPodeAcessarTodos { get => Login.PodeAcessar(1297); }
            public bool IsPodeAcessarProprios { get => Login.PodeAcessar(1298); }

            /// <summary>
            /// For a pending process of a known operation, this and the next flag are mutually
            /// exclusive on the same PodeAcessar(1299) check. For a pending Inclusão with
            /// PodeAcessar(146) true, this is true if 1299 is granted and the next one is true
            /// otherwise.
            /// </summary>
            public bool IsPodeAlterarEEncerrarProcesso
            {
                get
                {
                    if(this.Processo is null)
                        return false;

                    if(this.Processo.Situacao != "Pendente")
                        return false;

                    if(!Login.PodeAcessar(1299))
                        return false;

                    if(this.Processo.Operacao == "Inclusão" && Login.PodeAcessar(146))
                        return true;

                    if(this.Processo.Operacao == "Alteração" && Login.PodeAcessar(147))
                        return true;

                    return false;
                }
            }

            /// <summary>
            /// The counterpart of the flag above; it applies only when PodeAcessar(1299) is denied,
            /// leaving the other operation checks identical.
            /// </summary>
            public bool IsPodeAlterarEEnviarParaAprovacao
            {
                get
                {
                    if(this.Processo is null)
                        return false;

                    if(this.Processo.Situacao != "Pendente")
                        return false;

                    if(Login.PodeAcessar(1299))
                        return false;

                    if(this.Processo.Operacao == "Inclusão" && Login.PodeAcessar(146))
                        return true;

                    if(this.Processo.Operacao == "Alteração" && Login.PodeAcessar(147))
                        return true;

                    return false;
                }
            }

            /// <summary>
            /// Only pending processes can be decided, and only with the same permission that
            /// disables the send-for-approval path.
            /// </summary>
            public bool IsPodeAprovarReprovar
            {
                get
                {
                    if(this.Processo is null)
                        return false;

                    if(this.Processo.Situacao != "Pendente")
                        return false;

                    return Login.PodeAcessar(1299);
                }
            }

            public bool IsPodeCancelarQualquer { get => Login.PodeAcessar(1300); }
            public bool IsPodeCancelarProprios { get => Login.PodeAcessar(1301); }

            /// <summary>
            /// Either permission suffices, but the own-process one applies only when the first
            /// event's user is the logged-in user. This also relies on the process having at least
            /// one event.
            /// </summary>
            public bool IsPodeCancelar
            {
                get
                {
                    if(this.Processo is null)
                        return false;

                    if(this.Processo.Situacao != "Pendente")
                        return false;

                    if(this.IsPodeCancelarQualquer)
                        return true;

                    if(this.IsPodeCancelarProprios && this.Processo.Eventos.First().IdUsuario == Login.IdUsuario)
                        return true;

                    return false;
                }
            }

            /// <summary>
            /// Comments are accepted only while the process is still pending.
            /// </summary>
            public bool IsPodeAdicionarComentarios
            {
                get
                {
                    if(this.Processo is null)
                        return false;
                        
                    if(this.Processo.Situacao != "Pendente")
                        return false;

                    return Login.PodeAcessar(1302);
                }
            }

            public ExtendedObservableCollection<EventoVM> Eventos { get; } = new ExtendedObservableCollection<EventoVM>();
        }

        /// <summary>
        /// One event in the history list. ItemDeEstoque deserializes the event's data on each read
        /// and is null for events without data.
        /// </summary>
        public class EventoVM : VmBase
        {
            public ProcessoDeCadastroDeItemDeEstoqueDTO.EventoDTO Evento { get; }
            public DateTime DataEHora { get => this.Evento.DataEHora; }
            public string Dados { get => this.Evento.Dados; }
            public string NomeUsuario { get => this.Evento.Usuario.Nome; }
            public string Comentarios { get => this.Evento.Comentarios; }
            public ItemDeEstoqueDTO ItemDeEstoque
            {
                get
                {
                    if(this.Evento.Dados is null)
                        return null;

                    return JsonConvert.DeserializeObject<ItemDeEstoqueDTO>(this.Evento.Dados);
                }
            }

            public bool IsItemDeEstoqueVisivel { get => this.Evento.Dados != null; }
            /// <summary>
            /// Whitespace-only comments count as no comment, so their panel stays hidden.
            /// </summary>
            public bool IsComentarioVisivel { get => !string.IsNullOrWhiteSpace(this.Evento.Comentarios); }

            public EventoVM(ProcessoDeCadastroDeItemDeEstoqueDTO.EventoDTO evento)
            {
                this.Evento = evento;
            }
        }

        private string textToSearch;
        public string TextToSearch
        {
            get { return this.textToSearch; }
            set
            {
                // Ordinal comparison, so changing only letter case, such as "abc" to "ABC", still
                // runs a new search.
                if(string.Equals(this.textToSearch, value, StringComparison.Ordinal))
                    return;

                this.textToSearch = value;

                this.notify(nameof(this.TextToSearch));

                try
                {
                    this.viewServices.ShowWaitCursor();

                        // Narrows the already loaded rows through the collection's own search; the
                        // API is not called.
                        this.Itens.Search(this.textToSearch);
                }
                catch (Exception e)
                {
                    this.viewServices.ShowError(e);
                }
                finally
                {
                    this.viewServices.ShowDefaultCursor();
                }
            }
        }
    }
}
