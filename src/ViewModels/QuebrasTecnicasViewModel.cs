/*
 * Loads the records returned by Estoques.ListaQuebrasTecnicas for a date period kept in login
 * preferences and presents them as grid rows. Each record is wrapped in a Detalhe together with
 * its stock item and storage location from the caches, and a Total row is appended at the end of
 * Detalhes. The view passes row indices back into Detalhes for delete, log and accounting lookups.
 * The Total row has Id 0, and every action treats Id 0 as no selection. Each add, delete or
 * refresh ends by calling carregaQuebrasTecnicas, which rebuilds the whole list.
 */
using DataTransfer.DTO;
using Facilities;
using Facilities.Caches;
using PelviZa.Interfaces;
using GRBase.viewModel;
using Infra.Type;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using WebserviceClients.Services;
using Facilities.classes;

namespace PelviZa.ViewModels
{
    public class QuebrasTecnicasViewModel : VmBase
    {
        /// <summary>
        /// One grid row built from a QuebraTecnicaDTO plus an optional item and location. The
        /// parameterless constructor leaves QuebraTecnica null, so every getter that reads it must
        /// be overridden by a subclass that uses that constructor, as Total does.
        /// </summary>
        public class Detalhe : VmBase
        {
            private readonly ItemDeEstoqueDTO itemDeEstoque;
            private readonly LocalDeArmazenagemDTO localDeArmazenagem;

            public Detalhe()
            { }

            public Detalhe(QuebraTecnicaDTO quebraTecnica, ItemDeEstoqueDTO itemDeEstoque, LocalDeArmazenagemDTO localDeArmazenagem)
            {
                QuebraTecnica = quebraTecnica;
                this.itemDeEstoque = itemDeEstoque;
                this.localDeArmazenagem = localDeArmazenagem;
            }

            private QuebraTecnicaDTO quebraTecnica;
            public QuebraTecnicaDTO QuebraTecnica
            {
                get { return quebraTecnica; }
                set
                {
                    if (Equals(quebraTecnica, value))
                        return;

                    quebraTecnica = value;

                    // Every property derived from the DTO is announced, because a new DTO changes
                    // them all. The name and unit properties are not, because they come from
                    // readonly fields set only in the constructor.
                    notify(nameof(Id));
                    notify(nameof(Data));
                    notify(nameof(NumeroDoLote));
                    notify(nameof(Quantidade));
                    notify(nameof(Percentagem));
                    notify(nameof(QuebraTecnica));
                }
            }

            public virtual int Id
            {
                get { return QuebraTecnica.Id; }
            }

            public virtual string Data
            {
                // The time of day is dropped: day and month with two digits, year with four.
                get { return QuebraTecnica.Data.ToString("dd/MM/yyyy"); }
            }

            public virtual string NomeDoItemDeEstoque
            {
                get
                {
                    // A failed cache lookup gives a null item; it shows as an empty name instead
                    // of throwing.
                    if (itemDeEstoque != null)
                        return itemDeEstoque.Nome;

                    return string.Empty;
                }
            }

            public virtual string NomeDoLocalDeArmazenagem
            {
                get
                {
                    if (localDeArmazenagem != null)
                        return localDeArmazenagem.Nome;

                    return string.Empty;
                }
            }

            public virtual string NumeroDoLote
            {
                get { return QuebraTecnica.NumeroDoLote; }
            }

            public virtual string AbreviaturaDaUnidade
            {
                get
                {
                    // Both the item and its Unidade may be null; either case yields an empty
                    // abbreviation.
                    if (itemDeEstoque != null && itemDeEstoque.Unidade != null)
                        return itemDeEstoque.Unidade.Abreviatura;

                    return string.Empty;
                }
            }

            public virtual decimal Quantidade
            {
                get { return QuebraTecnica.Quantidade; }
            }

            public virtual string Percentagem
            {
                // Shows at least two and at most four decimals, using the current culture's
                // separator. For example, 12.5 gives "12.50", 3.14159 gives "3.1416", and 0.5
                // gives "0.50".
                get { return QuebraTecnica.Percentagem.ToString("##0.00##"); }
            }
        }

        /// <summary>
        /// Summary row placed in the same list as the details. It overrides every member that reads
        /// QuebraTecnica, which stays null here. Its Id of 0 is what makes delete, log and
        /// accounting lookups reject it.
        /// </summary>
        public class Total : Detalhe
        {
            private readonly ExtendedBindingList<Detalhe> detalhes;

            /// <summary>
            /// Keeps a reference to the live list, not a snapshot, so Quantidade reflects rows
            /// added later.
            /// </summary>
            public Total(ExtendedBindingList<Detalhe> detalhes)
            {
                this.detalhes = detalhes;
            }

            public override int Id
            {
                get { return 0; }
            }

            public override string Data
            {
                get { return string.Empty; }
            }

            public override string NomeDoItemDeEstoque
            {
                get { return string.Empty; }
            }

            public override string NomeDoLocalDeArmazenagem
            {
                // The label sits in the location column; every other text column is empty.
                get { return "TOTAL"; }
            }

            public override string NumeroDoLote
            {
                get { return string.Empty; }
            }

            public override string AbreviaturaDaUnidade
            {
                get { return string.Empty; }
            }

            public override decimal Quantidade
            {
                // Sums every row shown except this Total itself, wherever sorting puts it. For
                // example, with rows 2.5, 1.5 and the Total, it yields 4.0.
                get { return detalhes.Where(q => q != this).Sum(q => q.Quantidade); }
            }

            public override string Percentagem
            {
                get { return string.Empty; }
            }
        }

        private readonly IQuebrasTecnicasView view;

        private string textoBusca;
        /// <summary>
        /// An ordinal comparison means a change in letter case alone still counts as new text and
        /// reruns Search. The stored text is reapplied by carregaQuebrasTecnicas after each reload.
        /// </summary>
        public string TextoBusca
        {
            get { return textoBusca; }
            set
            {
                if (string.Equals(textoBusca, value, StringComparison.Ordinal))
                    return;

                textoBusca = value;

                notify(nameof(TextoBusca));

                Detalhes.Search(textoBusca);
            }
        }

        /// <summary>
        /// The value is never held in a field; each get reads the login preference again. Setting
        /// the same value, including null over null, does nothing.
        /// </summary>
        public DateTime? DataInicial
        {
            get { return Login.GetPreferenciaAsNullableDateTime("QuebrasTecnicasDataInicial"); }
            set
            {
                if (Equals(DataInicial, value))
                    return;

                Login.SetPreferencia("QuebrasTecnicasDataInicial", value);
                notify("DescricaoDoPeriodo");

                notify(nameof(DescricaoDoPeriodo));
                notify(nameof(DataInicial));
            }
        }

        public DateTime? DataFinal
        {
            get { return Login.GetPreferenciaAsNullableDateTime("QuebrasTecnicasDataFinal"); }
            set
            {
                if (Equals(DataFinal, value))
                    return;

                Login.SetPreferencia("QuebrasTecnicasDataFinal", value);
                notify("DescricaoDoPeriodo");

                notify(nameof(DescricaoDoPeriodo));
                notify(nameof(DataFinal));
            }
        }

        /// <summary>
        /// A missing bound reads "indefinido". For example, if only DataFinal is set, the result is
        /// "De indefinido a " followed by that date as dd/MM/yyyy.
        /// </summary>
        public string DescricaoDoPeriodo
        {
            get
            {
                string dataInicial = DataInicial.HasValue ? DataInicial.Value.Date.ToString("dd/MM/yyyy") : "indefinido";
                string dataFinal = DataFinal.HasValue ? DataFinal.Value.Date.ToString("dd/MM/yyyy") : "indefinido";

                return "De " + dataInicial + " a " + dataFinal;
            }
        }

        /// <summary>
        /// Created once and only cleared and refilled afterwards, so a view bound to it keeps the
        /// same list instance.
        /// </summary>
        public ExtendedBindingList<Detalhe> Detalhes { get; }

        public QuebrasTecnicasViewModel(IQuebrasTecnicasView view)
        {
            this.view = view;

            Detalhes = new ExtendedBindingList<Detalhe>();
        }

        /// <summary>
        /// The three caches are refreshed before loading so that the item and location lookups in
        /// carregaQuebrasTecnicas can find newly created entries. Errors go to the view, and the
        /// cursor is restored in every case.
        /// </summary>
        public void AtualizaView()
        {
            try
            {
                view.showWaitCursor();

                Cache.Atualiza(new List<CacheBase>
                    {
                        Cache.UnidadeDeMedidaCache,
                        Cache.ItemDeEstoqueCache,
                        Cache.LocalDeArmazenagemCache
                    });

                CacheLocal.CentrosDeCustosAtivos = null;

                carregaQuebrasTecnicas();
            }
            catch (Exception exception)
            {
                view.showMessage(exception);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Builds a new entry prefilled from preferences and caches and hands it to the view for
        /// editing. A false result leaves the list untouched. Otherwise the period is widened to
        /// cover the entry's date and the list is reloaded.
        /// </summary>
        public void IncluiQuebrasTecnicas()
        {
            try
            {
                AnoAgricolaDTO anoAgricola = Cache.AnoAgricolaCache.AnoAgricolaAtual;

                int idContaDebito = Login.GetPreferenciaAsInt("QuebrasTecnicasIdContaDebito");

                ContaContabilDTO contaDebito = Cache.ContaContabilCache.ConsultaContaPorId(idContaDebito);

                var lancamentoDeQuebraTecnica = new LancamentoDeQuebrasTecnicasDTO
                                                    {
                                                        Itens = new List<LancamentoDeQuebrasTecnicasDTO.Item>(),
                                                        Data = DateTime.Today,
                                                        DescricaoDaContaContabil = contaDebito == null ? null : string.Format("{0} - {1} ({2})", contaDebito.Classificacao, contaDebito.Nome, contaDebito.CodigoReduzido),
                                                        IdAnoAgricola = anoAgricola == null ? 0 : anoAgricola.Id,
                                                        Percentagem = Login.GetPreferenciaAsDecimal("QuebrasTecnicasPercentagem"),
                                                        IdContaContabil = idContaDebito
                                                    };

                if (!view.EditaLancamentoDeQuebraTecnica(lancamentoDeQuebraTecnica))
                    return;

                // A bound moves only when it is set and the entry falls outside it. For example,
                // with a start on the 10th and an entry on the 5th, the start becomes the 5th. A
                // null bound is already open.
                if (DataInicial.HasValue && lancamentoDeQuebraTecnica.Data < DataInicial.Value)
                    DataInicial = lancamentoDeQuebraTecnica.Data;
                if (DataFinal.HasValue && lancamentoDeQuebraTecnica.Data > DataFinal.Value)
                    DataFinal = lancamentoDeQuebraTecnica.Data;

                carregaQuebrasTecnicas();
            }
            catch (Exception exception)
            {
                view.showMessage(exception);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// The indices are positions in Detalhes. Rows with Id 0, such as the Total, are skipped.
        /// For example, if indices 0 and 3 arrive and row 3 is the Total, only row 0's id is sent.
        /// If no ids remain, the user is told so and no confirmation is asked.
        /// </summary>
        public void ExcluiQuebrasTecnicas(IEnumerable<int> indices)
        {
            try
            {
                var ids = new List<int>();
                foreach (var indice in indices)
                {
                    // An index beyond the list throws ArgumentOutOfRangeException, which the catch
                    // below reports as item not found.
                    int id = Detalhes[indice].Id;

                    if (id != 0)
                        ids.Add(id);
                }

                if (!ids.Any())
                {
                    view.showInfo("Nenhuma quebra técnica selecionada!");
                    return;
                }

                if (!view.Confirma("Confirma exclusão?"))
                    return;

                view.showWaitCursor();

                Estoques.ExcluiQuebrasTecnicas(Login.SessionId, ids.ToArray());

                carregaQuebrasTecnicas();
            }
            catch (Exception exception)
            {
                // Messages containing "DEADLOCK" in any letter case get a dedicated retry message;
                // other exceptions are shown as they are.
                if (exception is ArgumentOutOfRangeException)
                    view.showInfo("Item não encontrado!");
                else if (exception.Message.ToUpper().Contains("DEADLOCK"))
                    view.showMessage("Não foi possível completar a transação porque o sistema está recalculando os custos médios do estoque. Por favor, aguardo alguns segundos e tente novamente!");
                else
                    view.showMessage(exception);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Sorting is always descending, whatever the column. The Total row is sorted along with
        /// the details, so its position depends on its empty or zero values. Events are paused so
        /// that the grid refreshes once, through ResetBindings.
        /// </summary>
        public void OrdenaItens(string nomeDaPropriedade)
        {
            view.showWaitCursor();

            Detalhes.RaiseListChangedEvents = false;
            Detalhes.Sort(nomeDaPropriedade, ListSortDirection.Descending);
            Detalhes.RaiseListChangedEvents = true;
            Detalhes.ResetBindings();

            view.showDefaultCursor();
        }

        /// <summary>
        /// Opens the transaction history for the record at the given row. The Total row and an
        /// out-of-range index both produce the same no-selection message.
        /// </summary>
        public void ConsultaLog(int indice)
        {
            try
            {
                int id = Detalhes[indice].Id;
                if (id == 0)
                {
                    view.showInfo("Nenhuma quebra técnica selecionada!");
                    return;
                }

                var nomeDoItem = string.Format("Quebra técnica {0}", id);
                view.ApresentaHistoricoDeTransacoes("QUEBRAS TÉCNICAS", id, nomeDoItem);
            }
            catch (Exception exception)
            {
                if (exception is ArgumentOutOfRangeException)
                    view.showInfo("Nenhuma quebra técnica selecionada!");
                else
                    view.showMessage(exception);
            }
        }

        /// <summary>
        /// The accounting entry is looked up by the origin name "Quebra técnica" and the record id.
        /// </summary>
        public void ConsultaLancamentoContabil(int indice)
        {
            try
            {
                int id = Detalhes[indice].Id;
                if (id == 0)
                {
                    view.showInfo("Nenhuma quebra técnica selecionada!");
                    return;
                }

                view.showWaitCursor();
                LancamentoContabilDTO lancamentoContabilDTO = ContabilidadeGerencial.ConsultaLancamentoContabilPorOrigem(Login.SessionId, "Quebra técnica", id);
                // Restores the cursor before showing the result; if the service throws, finally
                // resets it.
                view.showDefaultCursor();

                // A missing entry is turned into an exception so that the shared catch shows its
                // message.
                if (lancamentoContabilDTO == null)
                    throw new Exception("Lançamento não encontrado!");

                view.ApresentaLancamentoContabil(lancamentoContabilDTO);
            }
            catch (Exception exception)
            {
                if (exception is ArgumentOutOfRangeException)
                    view.showInfo("Nenhuma quebra técnica selecionada!");
                else
                    view.showMessage(exception);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Rebuilds Detalhes from the service for the current period. With no records, the list
        /// holds only the Total row, whose Quantidade is 0. If the load throws partway, the rows
        /// added so far stay, with or without the Total, and the message is shown.
        /// </summary>
        private void carregaQuebrasTecnicas()
        {
            try
            {
                view.showWaitCursor();

                Detalhes.ClearAll();

                // Events are paused while rows are loaded and searched, then a single
                // ResetBindings refreshes the grid once, also after an exception.
                Detalhes.RaiseListChangedEvents = false;
                var quebrasTecnicas = Estoques.ListaQuebrasTecnicas(
                    Login.SessionId,
                    DataInicial, 
                    DataFinal).ToList();

                foreach (var quebraTecnica in quebrasTecnicas)
                {
                    // Either lookup may return null; Detalhe shows empty text for a missing item
                    // or location.
                    var itemDeEstoque = Cache.ItemDeEstoqueCache.Consulta(quebraTecnica.IdItemDeEstoque);
                    var localDeArmazenagem = Cache.LocalDeArmazenagemCache.Consulta(quebraTecnica.IdLocalDeArmazenagem);

                    Detalhes.AddItem(new Detalhe(quebraTecnica, itemDeEstoque, localDeArmazenagem));
                }
                // The Total is appended after all detail rows and holds the same list, so its
                // quantity stays live.
                Detalhes.AddItem(new Total(Detalhes));

                // The current search text is reapplied to the reloaded rows. Empty or null text
                // skips the search.
                if (!string.IsNullOrEmpty(textoBusca))
                    Detalhes.Search(textoBusca);
            }
            catch (Exception exception)
            {
                view.showMessage(exception);
            }
            finally
            {
                Detalhes.RaiseListChangedEvents = true;
                Detalhes.ResetBindings();
                view.showDefaultCursor();
            }
        }
    }
}
