/*
 * Builds the rows of a FIFO stock movement report. The filter is kept as a JSON user preference
 * and posted to a REST endpoint, and each stock item's movements become one ItemVM row. After a
 * load or a column filter, Itens holds the filtered rows followed by one SumarioVM totals row.
 * filtroService keeps the full row set and the column filters, and SumarioVM reads its filtered
 * result each time a total is shown. The constructor must run its four steps in order, because the
 * request posts the filter that inicializaFiltro builds.
 */
using DataTransfer.DTO;
using Infra.TypeExtension;
using Infra.Type;
using Presentation.Infra.Filtro;
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using GRBase.generico;
using Domain.service;
using Facilities.classes;
using Facilities.Caches;
using Newtonsoft.Json;
using WebserviceClients.Rest;
using Domain.selectable;
using GRBase.viewModel;

namespace PelviZa.ViewModels
{
    public class RelatorioDeMovimentacaoDeEstoquePepsViewModel
    {
        /// <summary>
        /// These are the two values that cor alternates between, once per stock item, so
        /// neighbouring item groups get different row colours.
        /// </summary>
        public const string Beije = "Beije";
        public const string White = "White";

        /// <summary>
        /// One report row per movement. Every value is read from the item and movement given to the
        /// constructor. The properties are virtual so SumarioVM can blank them or replace them with
        /// totals.
        /// </summary>
        public class ItemVM : VmBase
        {
            public RelatorioDeMovimentacaoDeEstoquePepsDTO.ItemDeEstoque ItemDeEstoque { get; }
            public RelatorioDeMovimentacaoDeEstoquePepsDTO.Movimento Movimento { get; }
            public string Cor { get; }
            public virtual DateTime? DataReferencia
            {
                get
                {
                    return Movimento.DataReferencia;
                }
            }

            public virtual int? Id
            {
                get
                {
                    return Movimento.Id;
                }
            }

            public virtual string Natureza
            {
                get
                {
                    return Movimento.Natureza;
                }
            }

            public virtual string NomeDoGrupo
            {
                get
                {
                    return ItemDeEstoque.NomeDoGrupo;
                }
            }

            public virtual int? IdItem
            {
                get
                {
                    return ItemDeEstoque.Id;
                }
            }

            public virtual string NomeDoItem
            {
                get
                {
                    return ItemDeEstoque.Nome;
                }
            }

            public virtual string NumeroDoLote
            {
                get
                {
                    return Movimento.NumeroDoLote;
                }
            }

            public virtual string OrigemFormatada
            {
                get
                {
                    return Constants.Constants.OrigensDeMovimentosDeEstoque.Format(Movimento.Origem);
                }
            }

            public virtual string NumeroDocumento
            {
                get
                {
                    return Movimento.NumeroDocumento;
                }
            }

            public virtual string NomeDoUsuario
            {
                get
                {
                    return Movimento.NomeDoUsuario;
                }
            }

            public virtual string Historico
            {
                get
                {
                    return Movimento.Historico;
                }
            }

            public virtual decimal? QuantidadeDaMovimentacao
            {
                get
                {
                    return Movimento.QuantidadeDaMovimentacao;
                }
            }

            public virtual string AbreviaturaDaUnidadeDeMedida
            {
                get
                {
                    return ItemDeEstoque.AbreviaturaDaUnidade;
                }
            }

            public virtual decimal? ValorUnitarioDaMovimentacao
            {
                get
                {
                    // The unit value is the movement total divided by its quantity, rounded to 2
                    // places. For example, 10.00 over 3 gives 3.33. A zero quantity returns 0
                    // instead of dividing by zero.
                    return Movimento.QuantidadeDaMovimentacao == 0 ? 0 : Math.Round(Movimento.ValorTotalDaMovimentacao / Movimento.QuantidadeDaMovimentacao, 2);
                }
            }

            public virtual decimal ValorTotalDaMovimentacao
            {
                get
                {
                    return Movimento.ValorTotalDaMovimentacao;
                }
            }

            public virtual string DescricaoDoSuprimento
            {
                get
                {
                    return Movimento.DescricaoDoSuprimento;
                }
            }

            public virtual decimal? QuantidadeDisponivelAposMovimentacao
            {
                get
                {
                    return Movimento.QuantidadeSaldo;
                }
            }

            public virtual decimal? ValorUnitarioAposMovimentacao
            {
                get
                {
                    // The unit value after the movement is the balance value over the balance
                    // quantity, rounded to 2 places. For example, 50 over 4 gives 12.50. A zero
                    // balance quantity returns 0.
                    return Movimento.QuantidadeSaldo == 0 ? 0 : Math.Round(Movimento.ValorSaldo / Movimento.QuantidadeSaldo, 2);
                }
            }

            public virtual decimal? ValorTotalAposMovimentacao
            {
                get
                {
                    return Movimento.ValorSaldo;
                }
            }

            /// <summary>
            /// SumarioVM uses this constructor, so ItemDeEstoque, Movimento and Cor stay null
            /// there. Any new property that reads them must also be overridden in SumarioVM, or
            /// reading it on the totals row will throw.
            /// </summary>
            public ItemVM()
            {

            }

            public ItemVM(RelatorioDeMovimentacaoDeEstoquePepsDTO.ItemDeEstoque itemDeEstoque, RelatorioDeMovimentacaoDeEstoquePepsDTO.Movimento movimento, string cor)
            {
                ItemDeEstoque = itemDeEstoque;
                Movimento = movimento;
                Cor = cor;
            }
        }

        /// <summary>
        /// The totals row. Its aggregate properties query viewModel.filtroService.FilteredData on
        /// every read, so they follow the current column filters without being rebuilt. Every
        /// per-movement field returns null.
        /// </summary>
        public class SumarioVM : ItemVM
        {
            private readonly RelatorioDeMovimentacaoDeEstoquePepsViewModel viewModel;

            public override DateTime? DataReferencia
            {
                get
                {
                    return null;
                }
            }

            public override int? Id
            {
                get
                {
                    return null;
                }
            }

            public override string Natureza
            {
                get
                {
                    return null;
                }
            }

            public override string NomeDoGrupo
            {
                get
                {
                    return null;
                }
            }

            public override int? IdItem
            {
                get
                {
                    return null;
                }
            }

            public override string NomeDoItem
            {
                get
                {
                    return null;
                }
            }

            public override string NumeroDoLote
            {
                get
                {
                    return null;
                }
            }

            public override string OrigemFormatada
            {
                get
                {
                    return null;
                }
            }

            public override string NumeroDocumento
            {
                get
                {
                    return null;
                }
            }

            public override string NomeDoUsuario
            {
                get
                {
                    return null;
                }
            }

            public override string Historico
            {
                get
                {
                    return null;
                }
            }

            public override decimal? QuantidadeDaMovimentacao
            {
                get
                {
                    // The distinct unit abbreviations are collected from the filtered rows to see
                    // whether their quantities can be added together.
                    var unidades = from i in viewModel.filtroService.FilteredData.Select(i => i.ItemDeEstoque.AbreviaturaDaUnidade).Distinct() select i;
                    // With mixed units, such as "kg" and "un", no total quantity is shown. With
                    // one unit, the quantities are summed. With no filtered rows, the count is 0
                    // and the sum is 0.
                    return unidades.Count() > 1 ? (decimal?)null : viewModel.filtroService.FilteredData.Sum(i => i.Movimento.QuantidadeDaMovimentacao);
                }
            }

            public override string AbreviaturaDaUnidadeDeMedida
            {
                get
                {
                    return null;
                }
            }

            public override decimal? ValorUnitarioDaMovimentacao
            {
                get
                {
                    // This is a weighted average over the filtered rows: the total value divided
                    // by the total quantity.
                    var quantidade = QuantidadeDaMovimentacao;

                    // There is no average when the quantity total was suppressed because of mixed
                    // units, or when it is zero.
                    if (quantidade == null || quantidade == 0)
                        return null;

                    // The average is rounded to 4 places, unlike the 2 used on movement rows. For
                    // example, 100 over 8 gives 12.5000.
                    return Math.Round(ValorTotalDaMovimentacao / (decimal)quantidade, 4);
                }
            }

            public override decimal ValorTotalDaMovimentacao
            {
                get
                {
                    // The value total sums every filtered row, even when the rows use different
                    // units.
                    return viewModel.filtroService.FilteredData.Sum(i => i.Movimento.ValorTotalDaMovimentacao);
                }
            }

            public override string DescricaoDoSuprimento
            {
                get
                {
                    return null;
                }
            }

            public override decimal? QuantidadeDisponivelAposMovimentacao
            {
                get
                {
                    return null;
                }
            }

            public override decimal? ValorUnitarioAposMovimentacao
            {
                get
                {
                    return null;
                }
            }

            public override decimal? ValorTotalAposMovimentacao
            {
                get
                {
                    return null;
                }
            }

            public SumarioVM(RelatorioDeMovimentacaoDeEstoquePepsViewModel viewModel)
            {
                this.viewModel = viewModel;
            }
        }

        private readonly IView view;
        /// <summary>
        /// OriginalData holds every loaded row, Filtros holds the per-column filters, and
        /// FilteredData is what Itens shows.
        /// </summary>
        private readonly FiltroService<ItemVM> filtroService = new FiltroService<ItemVM>();
        private FiltroDoRelatorioDeMovimentacaoDeEstoquePepsDTO filtro;
        private RelatorioDeMovimentacaoDeEstoquePepsDTO relatorio;
        /// <summary>
        /// cor is not reset between loads, so the first item's colour depends on how many items the
        /// previous load toggled through.
        /// </summary>
        private string cor = Beije;
        public ExtendedBindingList<ItemVM> Itens { get; } = new ExtendedBindingList<ItemVM>();
        public ExtendedBindingList<LocalDeArmazenagemDTO> LocaisDeArmazenagem { get; } = new ExtendedBindingList<LocalDeArmazenagemDTO>();

        public string DataInicial
        {
            get
            {
                // DateTime.MinValue means no date was given and is shown as empty. Other dates are
                // shown as dd/MM/yyyy.
                return filtro.DataInicial == DateTime.MinValue ? string.Empty : filtro.DataInicial.ToString("dd/MM/yyyy");
            }
            set
            {
                // valida later rejects a date left at DateTime.MinValue.
                filtro.DataInicial = value.FormatAndParse();
            }
        }

        public string DataFinal
        {
            get
            {
                return filtro.DataFinal == DateTime.MinValue ? string.Empty : filtro.DataFinal.ToString("dd/MM/yyyy");
            }
            set
            {
                filtro.DataFinal = value.FormatAndParse();
            }
        }

        /// <summary>
        /// A value of 0 or below is reported by valida as no storage location given.
        /// </summary>
        public int IdLocalDeArmazenagem
        {
            get
            {
                return filtro.IdLocalDeArmazenagem;
            }
            set
            {
                filtro.IdLocalDeArmazenagem = value;
            }
        }

        /// <summary>
        /// inicializaFiltro must run before recuperaRelatorio, because the request posts filtro and
        /// the date getters dereference it. Storage locations load first and do not depend on the
        /// filter.
        /// </summary>
        public RelatorioDeMovimentacaoDeEstoquePepsViewModel(IView view)
        {
            this.view = view;
            carregaLocaisDeArmazenagem();
            inicializaFiltro();
            recuperaRelatorio();
            carregaRelatorio();
        }

        public void Filtra(string nomeDaPropriedade)
        {
            try
            {
                /*
                 * Ao invés de atualizar o filtro diretamente com o que foi selecionado na janela de seleção, 
                 * na realidade é atualizado uma cópia dos filtros existentes. Se o usuário revogar os seus
                 * filtros, os filtros originais (antigos) não serão alterados.
                 */
                var options = filtroService.GetOptions(nomeDaPropriedade);
                // The clone is what the selection dialog edits, so cancelling leaves the active
                // options untouched.
                var optionsChanged = CloneObject<SelectableList>.Clone(options);

                if (!view.SelecionaOpcoesDeAutoFiltro(optionsChanged))
                    return;

                // Once the selection is confirmed, the edited copy is written back into the
                // options object filtroService holds, by ref, so ApplyFilters sees the change.
                CloneObject<SelectableList>.Clone(optionsChanged, ref options);
                view.showWaitCursor();

                /*
                 * Aplicando os filtros no conjunto de dados
                 */
                filtroService.ApplyFilters();
                // The grid gets the filtered rows, then a fresh totals row, matching what
                // carregaRelatorio produces.
                Itens.Replace(filtroService.FilteredData.ToList());
                Itens.AddItem(new SumarioVM(this));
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

        public bool FiltroAtivado(string nomeDaPropriedade)
        {
            // This tells whether a column currently has a filter applied.
            return filtroService != null && filtroService.IsFiltered(nomeDaPropriedade);
        }

        public void Ordena(string nomeDaPropriedade)
        {
            try
            {
                view.showWaitCursor();
                // The totals row stays last.
                var sumarios = Itens.OfType<SumarioVM>().ToList();
                sumarios.ForEach(Itens.RemoveItem);
                // Sorting always uses descending order on the named property.
                Itens.Sort(nomeDaPropriedade, ListSortDirection.Descending);
                sumarios.ForEach(Itens.AddItem);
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

        public void AplicaFiltro()
        {
            try
            {
                // On a validation error the message is shown, and nothing is saved or fetched.
                valida();
                var json = JsonConvert.SerializeObject(filtro);
                // The filter is saved before the fetch, so it is restored next time even if the
                // request fails.
                Login.SetPreferencia("FiltroDoRelatorioDeMovimentacaoDeEstoquePeps", json);
                recuperaRelatorio();
                carregaRelatorio();
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
        }

        /// <summary>
        /// This refetches with the current filter without validating or saving it, and it has no
        /// exception handling of its own.
        /// </summary>
        public void Atualiza()
        {
            recuperaRelatorio();
            carregaRelatorio();
        }

        private void carregaLocaisDeArmazenagem()
        {
            try
            {
                view.showWaitCursor();
                // Only the locations the cache lists as allowed are offered, sorted by name.
                var locais = Cache.LocalDeArmazenagemCache.LocaisPermitidos.OrderBy(l => l.Nome);
                LocaisDeArmazenagem.Replace(locais.ToList());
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

        private void inicializaFiltro()
        {
            // This uses the same preference key that AplicaFiltro writes.
            var json = Login.GetPreferencia("FiltroDoRelatorioDeMovimentacaoDeEstoquePeps");

            if (json != null)
            {
                filtro = JsonConvert.DeserializeObject<FiltroDoRelatorioDeMovimentacaoDeEstoquePepsDTO>(json);
            }
            else
            {
                // With no saved preference, the default range is yesterday to today, and it is
                // stored immediately so later openings reuse it.
                filtro = new FiltroDoRelatorioDeMovimentacaoDeEstoquePepsDTO
                {
                    DataInicial = DateTime.Today.AddDays(-1),
                    DataFinal = DateTime.Today,
                };

                json = JsonConvert.SerializeObject(filtro);
                Login.SetPreferencia("FiltroDoRelatorioDeMovimentacaoDeEstoquePeps", json);
            }
        }

        private void valida()
        {
            // Every problem is collected first, so one message lists them all. For example,
            // location 0 together with a missing initial date gives two lines.
            var errors = new StringBuilder();

            if (filtro.IdLocalDeArmazenagem <= 0)
            {
                errors.AppendLine("Local de armazenagem não informado!");
            }

            var isDataInicialInformada = filtro.DataInicial > DateTime.MinValue;

            if (!isDataInicialInformada)
            {
                errors.AppendLine("Data inicial não informada!");
            }

            var isDataFinalInformada = filtro.DataFinal > DateTime.MinValue;

            if (!isDataFinalInformada)
            {
                errors.AppendLine("Data final não informada!");
            }

            // The date order is checked only when both dates were given, so a missing date is not
            // also reported as out of order.
            if (isDataInicialInformada && isDataFinalInformada && filtro.DataInicial > filtro.DataFinal)
            {
                errors.AppendLine("Data inicial superior à data final!");
            }

            if (errors.Length > 0)
                throw new Exception(errors.ToString());
        }

        private void recuperaRelatorio()
        {
            try
            {
                view.showWaitCursor();
                // If the request fails, the error is shown and relatorio is left empty, so the grid
                // is reloaded with no rows rather than the previous filter's.
                relatorio = RestClient.Post<RelatorioDeMovimentacaoDeEstoquePepsDTO>(@"EstoquesAPI/RelatorioDeMovimentacaoDeEstoquePeps", filtro);
            }
            catch (Exception ex)
            {
                relatorio = new RelatorioDeMovimentacaoDeEstoquePepsDTO();
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        private void carregaRelatorio()
        {
            try
            {
                view.showWaitCursor();
                // List change notifications are suspended during the bulk rebuild. The finally
                // block restores them and raises a single reset.
                Itens.RaiseListChangedEvents = false;
                Itens.ClearAll();

                foreach (var itemDeEstoque in relatorio.ItensDeEstoque)
                {
                    // cor toggles once per stock item, before its movements, so all movements of
                    // one item share a colour. An item with no movements still toggles.
                    cor = cor == Beije ? White : Beije;

                    foreach (var movimento in itemDeEstoque.Movimentos)
                    {
                        Itens.AddItem(new ItemVM(itemDeEstoque, movimento, cor));
                    }
                }

                // The current column filters are copied before OriginalData is replaced and set
                // back afterwards. FilteredData then reflects the new rows under the same filters.
                var filtros = filtroService.Filtros.Select(f => f).ToList();

                // OriginalData gets its own list of all the rows, while Itens is then overwritten
                // with only the filtered ones.
                filtroService.OriginalData = new ExtendedBindingList<ItemVM>(Itens.ToList());
                filtroService.Filtros = filtros;
                Itens.Replace(filtroService.FilteredData.ToList());
                Itens.AddItem(new SumarioVM(this));
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                // This runs even after an error, so the grid is never left with notifications
                // turned off.
                Itens.RaiseListChangedEvents = true;
                Itens.ResetBindings();
                view.showDefaultCursor();
            }
        }
    }
}
