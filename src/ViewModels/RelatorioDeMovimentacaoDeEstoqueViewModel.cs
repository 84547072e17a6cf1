/*
 * Builds a stock-movement report screen. A date-range filter is loaded from or saved to a login
 * preference as JSON and posted to the REST endpoint, and the returned rows are wrapped in ItemVM
 * and shown in Itens. A FiltroService keeps the unfiltered rows and applies per-column filters
 * chosen through the view. After each load or filter, Itens holds the filtered rows followed by
 * one SumarioVM totals row, which computes its sums live from the filtered data. The filter must
 * exist before any fetch, so the constructor runs inicializaFiltro, then recuperaRelatorio, then
 * carregaRelatorio, and AplicaFiltro and Atualiza repeat the last two in that order.
 */
using Domain.service;
using Facilities.classes;
using GRBase.viewModel;
using Infra.Type;
using Newtonsoft.Json;
using Presentation.Infra.Filtro;
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using WebserviceClients.Rest;

namespace PelviZa.ViewModels
{
    public class RelatorioDeMovimentacaoDeEstoqueViewModel
    {
        private readonly GRBase.generico.IView view;
        /// <summary>
        /// Set by inicializaFiltro in the constructor and changed in place by the date setters; it
        /// is both the request body for the report and the JSON stored as the user's preference.
        /// </summary>
        private DataTransfer.DTO.FiltroDoRelatorioDeMovimentacaoDeEstoqueDTO filtro;
        /// <summary>
        /// Last server response; replaced on every fetch, and set to an empty DTO on failure so
        /// carregaRelatorio still has an instance to read.
        /// </summary>
        private DataTransfer.DTO.RelatorioDeMovimentacaoDeEstoqueDTO relatorio;

        /// <summary>
        /// Bound list shown to the user: after a load or filter it holds the filtered ItemVM rows
        /// with a single SumarioVM appended last.
        /// </summary>
        public ExtendedBindingList<ItemVM> Itens { get; } = new ExtendedBindingList<ItemVM>();

        /// <summary>
        /// DateTime.MinValue is treated as no date: the getter shows it as an empty string and
        /// valida rejects it.
        /// </summary>
        public string DataInicial
        {
            get
            {
                if (filtro.DataInicial != DateTime.MinValue)
                    return filtro.DataInicial.ToString("dd/MM/yyyy");

                return string.Empty;
            }
            set
            {
                // Whatever MyDate.FormatAndParse returns is stored directly; nothing is fetched
                // until AplicaFiltro validates the range.
                filtro.DataInicial = Infra.TypeExtension.MyDate.FormatAndParse(value);
            }
        }

        public string DataFinal
        {
            get
            {
                if (filtro.DataFinal != DateTime.MinValue)
                    return filtro.DataFinal.ToString("dd/MM/yyyy");

                return string.Empty;
            }
            set
            {
                filtro.DataFinal = Infra.TypeExtension.MyDate.FormatAndParse(value);
            }
        }

        /// <summary>
        /// Holds the unfiltered rows (OriginalData), the active column filters and the resulting
        /// FilteredData; SumarioVM reads FilteredData directly to compute totals.
        /// </summary>
        private readonly FiltroService<ItemVM> filtroService = new FiltroService<ItemVM>();

        public RelatorioDeMovimentacaoDeEstoqueViewModel(GRBase.generico.IView view)
        {
            this.view = view;

            inicializaFiltro();

            recuperaRelatorio();
            carregaRelatorio();
        }

        public void Filtra(string nomeDaPropriedade)
        {
            try
            {
                var antigasOpcoes = filtroService.GetOptions(nomeDaPropriedade);
                // The view edits a clone, so cancelling the dialog leaves the stored options
                // untouched; only on confirmation is the clone copied back over the original
                // through the ref argument.
                var clonedOptions = CloneObject<Domain.selectable.SelectableList>.Clone(antigasOpcoes);

                if (!view.SelecionaOpcoesDeAutoFiltro(clonedOptions)) return;

                CloneObject<Domain.selectable.SelectableList>.Clone(clonedOptions, ref antigasOpcoes);

                view.showWaitCursor();

                // Filtering works on OriginalData, which holds no summary row, so a fresh
                // SumarioVM is appended after the filtered rows replace the list.
                filtroService.ApplyFilters();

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
            if (filtroService == null) return false;

            return filtroService.IsFiltered(nomeDaPropriedade);
        }

        public void Ordena(string nomeDaPropriedade)
        {
            try
            {
                view.showWaitCursor();
                // Always descending; the totals row stays last.
                var sumarios = Itens.OfType<SumarioVM>().ToList();
                sumarios.ForEach(Itens.RemoveItem);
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
                // Validation runs first, so an invalid date range is neither saved as the
                // preference nor sent to the server.
                valida();

                var jsonPreferencia = JsonConvert.SerializeObject(filtro);
                // The filter is saved before fetching, so it becomes the starting filter at the
                // next opening even if the request then fails.
                Login.SetPreferencia("FiltroDoRelatorioDeMovimentacaoDeEstoque", jsonPreferencia);

                recuperaRelatorio();
                carregaRelatorio();
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
        }

        /// <summary>
        /// Refetches with the current filter without validating it or saving it as a preference.
        /// </summary>
        public void Atualiza()
        {
            recuperaRelatorio();
            carregaRelatorio();
        }

        private void inicializaFiltro()
        {
            // A stored preference is used as is, without running valida on it.
            var jsonPreferencia = Login.GetPreferencia("FiltroDoRelatorioDeMovimentacaoDeEstoque");
            if (jsonPreferencia != null)
            {
                filtro = JsonConvert.DeserializeObject<DataTransfer.DTO.FiltroDoRelatorioDeMovimentacaoDeEstoqueDTO>(jsonPreferencia);
                return;
            }

            // Default range when no preference exists is yesterday through today, e.g. opened on
            // the 10th it covers the 9th to the 10th; it is saved at once so the next opening
            // finds a preference.
            filtro = new DataTransfer.DTO.FiltroDoRelatorioDeMovimentacaoDeEstoqueDTO { DataInicial = DateTime.Today.AddDays(-1), DataFinal = DateTime.Today };

            jsonPreferencia = JsonConvert.SerializeObject(filtro);
            Login.SetPreferencia("FiltroDoRelatorioDeMovimentacaoDeEstoque", jsonPreferencia);
        }

        private void valida()
        {
            // Collects every problem before throwing, so one message lists them all; the order
            // check runs only when both dates are set, e.g. a start on the 5th and an end on the
            // 3rd yields only the "superior" message.
            var sb = new StringBuilder();

            var dataInicialValida = filtro.DataInicial > DateTime.MinValue;
            if (!dataInicialValida)
                sb.AppendLine("Data inicial não informada!");

            var dataFinalValida = filtro.DataFinal > DateTime.MinValue;
            if (!dataFinalValida)
                sb.AppendLine("Data final não informada!");

            if (dataInicialValida && dataFinalValida && filtro.DataInicial > filtro.DataFinal)
                sb.AppendLine("Data inicial superior à data final!");

            if (sb.Length > 0)
                throw new Exception(sb.ToString());
        }

        /// <summary>
        /// On failure the error is shown and relatorio is left empty, so loading shows no rows
        /// rather than the previous filter's.
        /// </summary>
        private void recuperaRelatorio()
        {
            try
            {
                view.showWaitCursor();

                relatorio = RestClient.Post<DataTransfer.DTO.RelatorioDeMovimentacaoDeEstoqueDTO>("EstoquesAPI/RelatorioDeMovimentacaoDeEstoque", filtro);
                // Denormaliza runs on the freshly received DTO before any row is wrapped; if it
                // throws, the catch below discards this response.
                relatorio.Denormaliza();
            }
            catch (Exception ex)
            {
                relatorio = new DataTransfer.DTO.RelatorioDeMovimentacaoDeEstoqueDTO();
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

                // Change events are off while rows are rebuilt, so bound controls are not
                // refreshed for each added item; the finally turns them back on and issues one
                // ResetBindings even if loading failed.
                Itens.RaiseListChangedEvents = false;

                Itens.ClearAll();

                foreach (var item in relatorio.Itens)
                    Itens.AddItem(new ItemVM(item));

                // The active filters are copied before OriginalData is replaced and assigned back
                // afterwards, so filters chosen for the previous data stay applied to the new
                // rows.
                var filtros = filtroService.Filtros.Select(f => f).ToList();

                // OriginalData is a separate list built before the summary row is added, so
                // filtering and totals see only report rows.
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
                Itens.RaiseListChangedEvents = true;
                Itens.ResetBindings();
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Read-only row wrapper over one report item; every property is virtual so SumarioVM can
        /// replace it with a total or null.
        /// </summary>
        public class ItemVM : VmBase
        {
            public DataTransfer.DTO.RelatorioDeMovimentacaoDeEstoqueDTO.Item Item { get; }

            #region Popriedades

            public virtual DateTime? DataReferencia => Item.DataReferencia;

            public virtual int? Id => Item.Id;

            public virtual string Natureza => Item.Natureza;

            /// <summary>
            /// NomeDoCentroDeCustoDeLavoura takes precedence over NomeDoCentroDeCustoDeRequisicao;
            /// the result is null when both are null.
            /// </summary>
            public virtual string NomeDoCentroDeCusto
            {
                get
                {
                    if (Item.NomeDoCentroDeCustoDeLavoura != null)
                        return Item.NomeDoCentroDeCustoDeLavoura;

                    if (Item.NomeDoCentroDeCustoDeRequisicao != null)
                        return Item.NomeDoCentroDeCustoDeRequisicao;

                    return null;
                }
            }
            
            public virtual string NomeDoGrupo => Item.NomeDoGrupoDeEstoque;

            public virtual string NomeDaContaContabil => Item.NomeDaContaContabil;

            public virtual int? IdItem => Item.IdItem;

            public virtual string NomeDoItem => Item.NomeDoItemDeEstoque;

            public virtual string NumeroDoLote => Item.NumeroDoLote;

            public virtual string NomeDoLocalDeArmazenagem => Item.NomeDoLocalDeArmazenagem;

            public virtual string OrigemFormatada => Constants.Constants.OrigensDeMovimentosDeEstoque.Format(Item.Origem);

            public virtual int? IdOrigem => Item.IdOrigem;

            public virtual string NumeroDocumento => Item.NumeroDocumento;

            public virtual string NomeDoUsuario => Item.NomeDoUsuario;

            public virtual string NomeDoRequisitante => Item.NomeDoRequisitante;

            public virtual string Historico => Item.Historico;
                        
            public virtual string CodigoDeFrotaDoItemDeImobilizado => Item.CodigoDeFrotaDoItemDeImobilizado;

            public virtual string DescricaoDoItemDeImobilizado => Item.DescricaoDoItemDeImobilizado;

            public virtual decimal? LeituraHorimetro => Item.LeituraHorimetro;

            public virtual decimal? Quantidade => Item.Quantidade;
            
            public virtual string NomeDaUnidade => Item.AbreviaturaDaUnidadeDeMedida;

            public virtual decimal? CustoMedio => Item.CustoMedio;

            public virtual decimal Valor => Item.Valor;

            public virtual string NomeDaCultura => Item.NomeDaCultura;

            public virtual string NomeDaFazenda => Item.NomeDaFazenda;

            public virtual string CodigoDoTalhao => Item.CodigoDoTalhao;

            public virtual decimal? AreaDeAplicacao => Item.AreaDeAplicacao;
            #endregion
            /// <summary>
            /// Leaves Item null, so any property that is not overridden would throw when read;
            /// SumarioVM runs this constructor and overrides every virtual property.
            /// </summary>
            public ItemVM()
            { }

            public ItemVM(DataTransfer.DTO.RelatorioDeMovimentacaoDeEstoqueDTO.Item item)
            {
                Item = item;
            }
        }

        /// <summary>
        /// Totals row: every column is null except Quantidade, CustoMedio and Valor, which are
        /// recomputed from filtroService.FilteredData on each read, so they follow later filtering
        /// without the row being rebuilt.
        /// </summary>
        public class SumarioVM : ItemVM
        {
            private readonly RelatorioDeMovimentacaoDeEstoqueViewModel viewModel;

            #region Popriedades

            public override DateTime? DataReferencia => null;

            public override int? Id => null;

            public override string Natureza => null;

            public override string NomeDoCentroDeCusto => null;

            public override string NomeDoGrupo => null;

            public override string NomeDaContaContabil => null;

            public override int? IdItem => null;

            public override string NomeDoItem => null;

            public override string NumeroDoLote => null;

            public override string NomeDoLocalDeArmazenagem => null;

            public override string OrigemFormatada => null;

            public override int? IdOrigem => null;

            public override string NumeroDocumento => null;

            public override string NomeDoUsuario => null;

            public override string NomeDoRequisitante => null;

            public override string Historico => null;

            public override string CodigoDeFrotaDoItemDeImobilizado => null;

            public override string DescricaoDoItemDeImobilizado => null;

            public override decimal? LeituraHorimetro => null;

            public override decimal? Quantidade
            {
                get
                {
                    // Quantities are summed only when the filtered rows share one
                    // IdUnidadeDeMedida or there are none: rows of 2 and 3 in the same unit give
                    // 5, two different units give null, and Sum skips null quantities.
                    if (viewModel.filtroService.FilteredData.Select(i => i.Item.IdUnidadeDeMedida).Distinct().Count() <= 1)
                        return viewModel.filtroService.FilteredData.Sum(i => i.Quantidade);

                    return null;
                }
            }

            public override string NomeDaUnidade => null;

            public override decimal? CustoMedio
            {
                get
                {
                    // Valor divided by the summed quantity, rounded to 4 places, e.g. 10 / 3 =
                    // 3.3333; null when quantities were not summed or total zero, which also
                    // avoids a division by zero.
                    var quantidade = Quantidade;

                    if (quantidade != null && quantidade != 0)
                        return decimal.Round(Valor / quantidade.Value, 4);

                    return null;
                }
            }

            /// <summary>
            /// Valor is not nullable, so the total is always a number, 0 when no rows pass the
            /// filters.
            /// </summary>
            public override decimal Valor => viewModel.filtroService.FilteredData.Sum(i => i.Valor);

            public override string NomeDaCultura => null;

            public override string NomeDaFazenda => null;

            public override string CodigoDoTalhao => null;

            public override decimal? AreaDeAplicacao => null;
            #endregion

            public SumarioVM(RelatorioDeMovimentacaoDeEstoqueViewModel viewModel)
            {
                this.viewModel = viewModel;
            }
        }
    }
}
