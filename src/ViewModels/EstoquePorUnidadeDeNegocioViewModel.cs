/*
 * Drives a screen that reports stock values per business unit for a period. The view model loads a
 * filter (period, companies, units, storage locations and a detail level) from a stored JSON
 * preference. It sends that filter with the session id to fetch the stock data, then flattens the
 * unit → group → location → item tree into one grid list. Filter edits only show the apply/cancel
 * buttons. AplicaFiltro saves the filter, refetches and rebuilds the grid, while CancelaFiltro
 * restores the snapshot kept in cloneDoFiltro. The nested row classes share one base whose virtual
 * columns each level overrides.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.selectable;
using DataTransfer.DTO;
using CacheBase = Facilities.Caches.CacheBase;
using GRBase.generico;
using GRBase.viewModel;
using PelviZa.Interfaces;
using Infra.Type;
using Newtonsoft.Json;
using static DataTransfer.DTO.EstoquePorUnidadeDeNegocioDTO;
using static Facilities.Caches.Cache;
using static Facilities.classes.Login;
using static WebserviceClients.Services.Estoques2;

namespace PelviZa.ViewModels
{
    public class EstoquePorUnidadeDeNegocioViewModel : VmBase
    {
        #region Constants

        /// <summary>
        /// The four detail levels, from shallowest to deepest. The same strings are stored in the
        /// filter's Grau, offered in SelecionaGrau and compared in carregaEstoque and the Enfatizar
        /// properties, so renaming one changes all of these and any saved preference holding the
        /// old text stops matching.
        /// </summary>
        private const string grau1 = "Por unidade";
        private const string grau2 = "Por unidade e grupo";
        private const string grau3 = "Por unidade, grupo e local de armazenagem";
        private const string grau4 = "Por unidade, grupo, local e item";

        #endregion

        #region Fields
        private readonly IEstoquePorUnidadeDeNegocioView view;
        /// <summary>
        /// Last fetched result. It stays unchanged when a fetch fails, so carregaEstoque then
        /// rebuilds the previous data, or meets null if the first fetch failed.
        /// </summary>
        private EstoquePorUnidadeDeNegocioDTO estoque;
        /// <summary>
        /// Lazily created by the Filtro getter. Code that reads this field directly relies on
        /// Filtro having been read earlier.
        /// </summary>
        private FiltroEstoquePorUnidadeDeNegocioDTO filtro;
        /// <summary>
        /// Snapshot of the last applied filter, used by CancelaFiltro to undo pending edits.
        /// </summary>
        private FiltroEstoquePorUnidadeDeNegocioDTO cloneDoFiltro;
        private bool _IsBotoesDoFiltroVisiveis;
        private string _TextoBusca;
        #endregion

        #region DataBound

        #region Informacionais
        #region Cache
        /// <summary>
        /// Permission check that gates ConsultaMovimentacao.
        /// </summary>
        public bool IsFichaDeMovimentacaoHabilitada => PodeAcessar(80);

        /// <summary>
        /// Builds a new list on every read, in level order.
        /// </summary>
        public List<string> Graus => new List<string> { grau1, grau2, grau3, grau4 };

        public List<EmpresaDTO> Empresas => EmpresaCache.Empresas;

        public List<UnidadeDeNegocioDTO> UnidadesDeNegocio => UnidadeDeNegocioCache.UnidadesFilhas;

        public List<LocalDeArmazenagemDTO> LocaisDeArmazenagem => LocalDeArmazenagemCache.LocaisPermitidos;
        #endregion
        #endregion

        #region Filtros
        public FiltroEstoquePorUnidadeDeNegocioDTO Filtro
        {
            // Runs its body once. Later reads return the cached object, so the filter and its
            // lists are shared by every property and action below.
            get
            {
                if (filtro != null) return filtro;

                // Uses the same key that AplicaFiltro writes. With no saved value, the default is
                // the shallowest level, no active filters and the last month up to today.
                var p = GetPreferencia("FiltroEstoquePorUnidadeDeNegocio");
                if (p == null)
                {
                    filtro = new FiltroEstoquePorUnidadeDeNegocioDTO
                    {
                        Grau = grau1,
                        IdsEmpresas = new List<int>(),
                        IdsUnidadesDeNegocio = new List<int>(),
                        IdsLocaisDeArmazenagem = new List<int>(),
                        IsFiltrarEmpresas = false,
                        IsFiltrarUnidadesDeNegocio = false,
                        IsFiltrarLocaisDeArmazenagem = false,
                        Periodo = new BasicPeriodoDTO(DateTime.Today.AddMonths(-1), DateTime.Today)
                    };
                }
                else
                {
                    filtro = JsonConvert.DeserializeObject<FiltroEstoquePorUnidadeDeNegocioDTO>(p);
                    // Fills lists or a period missing from older or partial JSON, so later
                    // Contains, Clear and Descricao calls have objects to work on.
                    filtro.IdsEmpresas = filtro.IdsEmpresas ?? new List<int>();
                    filtro.IdsUnidadesDeNegocio = filtro.IdsUnidadesDeNegocio ?? new List<int>();
                    filtro.IdsLocaisDeArmazenagem = filtro.IdsLocaisDeArmazenagem ?? new List<int>();
                    filtro.Periodo = filtro.Periodo ?? new BasicPeriodoDTO(DateTime.Today.AddMonths(-1), DateTime.Today);
                }

                // The field is already set here, so this Filtro read returns at once. The first
                // snapshot is taken so that CancelaFiltro has a state to restore before any apply.
                cloneDoFiltro = Filtro.Clona();

                return filtro;
            }
        }

        public bool IsBotoesDoFiltroVisiveis
        {
            get { return _IsBotoesDoFiltroVisiveis; }
            // Raises the change notice only on a real change. The filter toggles and the selection
            // methods set it to true, and AplicaFiltro and CancelaFiltro set it to false.
            private set
            {
                if (_IsBotoesDoFiltroVisiveis == value) return;

                _IsBotoesDoFiltroVisiveis = value;
                notify(nameof(IsBotoesDoFiltroVisiveis));
            }
        }

        public bool IsFiltrarEmpresas
        {
            get { return Filtro.IsFiltrarEmpresas; }
            set
            {
                // Compares with the current value first, so a repeated assignment raises no notice
                // and does not reveal the buttons.
                if (IsFiltrarEmpresas == value) return;

                Filtro.IsFiltrarEmpresas = value;
                IsBotoesDoFiltroVisiveis = true;

                // Turning the filter off drops the chosen ids, so turning it back on starts with
                // an empty selection and a placeholder label.
                if (Filtro.IsFiltrarEmpresas == false) Filtro.IdsEmpresas.Clear();

                notify(nameof(IsFiltrarEmpresas));
            }
        }

        public bool IsFiltrarUnidadesDeNegocio
        {
            get { return Filtro.IsFiltrarUnidadesDeNegocio; }
            set
            {
                if (IsFiltrarUnidadesDeNegocio == value) return;

                Filtro.IsFiltrarUnidadesDeNegocio = value;
                IsBotoesDoFiltroVisiveis = true;

                if (Filtro.IsFiltrarUnidadesDeNegocio == false) Filtro.IdsUnidadesDeNegocio.Clear();

                notify(nameof(IsFiltrarUnidadesDeNegocio));
            }
        }

        public bool IsFiltrarLocaisDeArmazenagem
        {
            get { return Filtro.IsFiltrarLocaisDeArmazenagem; }
            set
            {
                if (IsFiltrarLocaisDeArmazenagem == value) return;

                Filtro.IsFiltrarLocaisDeArmazenagem = value;
                IsBotoesDoFiltroVisiveis = true;

                if (Filtro.IsFiltrarLocaisDeArmazenagem == false) Filtro.IdsLocaisDeArmazenagem.Clear();

                notify(nameof(IsFiltrarLocaisDeArmazenagem));
            }
        }

        public string Grau => Filtro.Grau;

        public string Periodo => Filtro.Periodo.Descricao;

        public string NomesDasEmpresas
        {
            get
            {
                // Gives an empty string when the filter is off. When it is on but nothing is
                // chosen, it gives the placeholder label.
                if (!Filtro.IsFiltrarEmpresas) return string.Empty;

                if (!Filtro.IdsEmpresas.Any()) return "Empresas";

                var descricoes = Empresas.Where(c => Filtro.IdsEmpresas.Contains(c.Id)).Select(c => c.Nome).ToList();

                // One match returns its name. Zero matches, when none of the chosen ids is in the
                // cache, fall back to the placeholder.
                if (descricoes.Count <= 1) return descricoes.FirstOrDefault() ?? "Empresas";

                // Two or more matches show the first name plus a count of the rest. For example,
                // three matches give "A + 2". Ids missing from the cache are not counted.
                return $"{descricoes.First()} + {descricoes.Count - 1}";
            }
        }

        public string NomesDasUnidadesDeNegocio
        {
            get
            {
                if (!Filtro.IsFiltrarUnidadesDeNegocio) return string.Empty;

                if (!Filtro.IdsUnidadesDeNegocio.Any()) return "Unidades";

                // Same labelling rule as NomesDasEmpresas. For example, ids {3, 9} that are both
                // cached give "first name + 1".
                var descricoes = UnidadesDeNegocio.Where(c => Filtro.IdsUnidadesDeNegocio.Contains(c.Id)).Select(c => c.Nome).ToList();

                if (descricoes.Count <= 1) return descricoes.FirstOrDefault() ?? "Unidades";

                return $"{descricoes.First()} + {descricoes.Count - 1}";
            }
        }

        public string NomesDosLocaisDeArmazenagem
        {
            get
            {
                if (!Filtro.IsFiltrarLocaisDeArmazenagem) return string.Empty;

                if (!Filtro.IdsLocaisDeArmazenagem.Any()) return "Locais";

                // Same rule again, this time against the permitted storage locations from the
                // cache.
                var descricoes = LocaisDeArmazenagem.Where(c => Filtro.IdsLocaisDeArmazenagem.Contains(c.Id)).Select(c => c.Nome).ToList();

                if (descricoes.Count <= 1) return descricoes.FirstOrDefault() ?? "Locais";

                return $"{descricoes.First()} + {descricoes.Count - 1}";
            }
        }

        public Dictionary<string, string> DescricoesDosFiltros()
        {
            // Each key is added at most once, so Add cannot meet a duplicate. The period is always
            // present, and the other entries appear only while their filter flag is on.
            var descricoesDosFiltros = new Dictionary<string, string>();

            descricoesDosFiltros.Add("Período:", Periodo);

            if (Filtro.IsFiltrarEmpresas) descricoesDosFiltros.Add("Empresas:", NomesDasEmpresas);

            if (Filtro.IsFiltrarUnidadesDeNegocio) descricoesDosFiltros.Add("Unidades:", NomesDasUnidadesDeNegocio);

            if (Filtro.IsFiltrarLocaisDeArmazenagem) descricoesDosFiltros.Add("Locais:", NomesDosLocaisDeArmazenagem);

            return descricoesDosFiltros;
        }
        #endregion

        #region Grid
        /// <summary>
        /// Flat grid source. Rows are stored as UnidadeVM and its subclasses, in tree order, with
        /// the totals row last.
        /// </summary>
        public ExtendedBindingList<UnidadeVM> Detalhes { get; } = new ExtendedBindingList<UnidadeVM>();

        /// <summary>
        /// Each flag is true when the chosen level is deeper than that row level. For example,
        /// grau3 makes EnfatizarGrau1 and EnfatizarGrau2 true and EnfatizarGrau3 false.
        /// </summary>
        public bool EnfatizarGrau1 => Grau == grau2 || Grau == grau3 || Grau == grau4;
        public bool EnfatizarGrau2 => Grau == grau3 || Grau == grau4;
        public bool EnfatizarGrau3 => Grau == grau4;
        #endregion

        #region Busca
        public string TextoBusca
        {
            get { return _TextoBusca; }
            set
            {
                // Uses an ordinal comparison, so a change in case alone counts as new text and
                // raises a notice.
                if (string.Equals(_TextoBusca, value, StringComparison.Ordinal)) return;
                _TextoBusca = value;
                notify(nameof(TextoBusca));
            }
        }
        #endregion
        #endregion

        #region Construtores
        public EstoquePorUnidadeDeNegocioViewModel(IEstoquePorUnidadeDeNegocioView view)
            : base()
        {
            this.view = view;

            // Construction loads the filter, refreshes the caches and fetches data before the view
            // is used.
            AtualizaView();
        }
        #endregion

        #region DataActions

        public void AtualizaView()
        {
            // The caches are refreshed before the fetch so that the selection lists and the label
            // lookups read current entries.
            Atualiza(new List<CacheBase>
            {
                EmpresaCache,
                UnidadeDeMedidaCache,
                ItemDeEstoqueCache,
                LocalDeArmazenagemCache
            });

            recuperaEstoque();
            carregaEstoque();
        }

        /// <summary>
        /// Changing the level only reshapes rows already fetched. It calls carregaEstoque without
        /// refetching and does not reveal the apply buttons.
        /// </summary>
        public void SelecionaGrau()
        {
            try
            {
                var opcoes = new ExtendedSelectableList();

                opcoes.AddItem(new SelectableItem(false, 0, grau1, grau1));
                opcoes.AddItem(new SelectableItem(false, 0, grau2, grau2));
                opcoes.AddItem(new SelectableItem(false, 0, grau3, grau3));
                opcoes.AddItem(new SelectableItem(false, 0, grau4, grau4));

                var opcao = view.SelecionaItem("Grau de detalhamento", opcoes);
                // Null means the user closed the picker without choosing.
                if (opcao == null) return;

                Filtro.Grau = opcao.Tag;
                notify(nameof(Grau));

                carregaEstoque();
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        public void SelecionaPeriodo()
        {
            try
            {
                view.showWaitCursor();

                // The period object is handed to the view. A false result means no change, and the
                // return still passes through finally to restore the cursor.
                if (!view.EditaPeriodo(Filtro.Periodo)) return;

                // Only the label refreshes here; new data is fetched on AplicaFiltro.
                IsBotoesDoFiltroVisiveis = true;
                notify(nameof(Periodo));
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        public void SelecionaEmpresas()
        {
            try
            {
                view.showWaitCursor();

                // Current ids are passed so they come up preselected. Null from the view means the
                // user cancelled and the filter stays as it was.
                var opcoes = new ExtendedSelectableListFactory().Create(Empresas, Filtro.IdsEmpresas);
                var selecionados = view.SelecionaMultiplosItens("Selecione as empresas", opcoes, Filtro.IdsEmpresas, true);
                if (selecionados == null) return;

                // Any confirmed selection replaces the list and forces the company filter on, even
                // when the checkbox was off.
                Filtro.IdsEmpresas = selecionados;
                Filtro.IsFiltrarEmpresas = true;
                IsBotoesDoFiltroVisiveis = true;
                notify(nameof(NomesDasEmpresas));
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        public void SelecionaUnidadesDeNegocio()
        {
            try
            {
                view.showWaitCursor();

                var opcoes = new ExtendedSelectableListFactory().Create(UnidadesDeNegocio, Filtro.IdsUnidadesDeNegocio);
                // Reading the field directly is possible because the Filtro read on the line above
                // has already created it.
                var selecionados = view.SelecionaMultiplosItens("Selecione as unidades de negócio", opcoes, filtro.IdsUnidadesDeNegocio, true);
                if (selecionados == null) return;

                Filtro.IdsUnidadesDeNegocio = selecionados;
                Filtro.IsFiltrarUnidadesDeNegocio = true;
                IsBotoesDoFiltroVisiveis = true;
                notify(nameof(NomesDasUnidadesDeNegocio));
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        public void SelecionaLocaisDeArmazenagem()
        {
            try
            {
                view.showWaitCursor();

                var opcoes = new ExtendedSelectableListFactory().Create(LocaisDeArmazenagem, Filtro.IdsLocaisDeArmazenagem);
                var selecionados = view.SelecionaMultiplosItens("Selecione os locais de armazenagem", opcoes, Filtro.IdsLocaisDeArmazenagem, true);
                if (selecionados == null) return;

                // Replaces the ids and turns the location filter on, mirroring the other two
                // selection methods.
                Filtro.IdsLocaisDeArmazenagem = selecionados;
                Filtro.IsFiltrarLocaisDeArmazenagem = true;
                IsBotoesDoFiltroVisiveis = true;
                notify(nameof(NomesDosLocaisDeArmazenagem));
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        public void ConsultaMovimentacao(int indice)
        {
            try
            {
                // Without the permission this returns quietly, with no message.
                if (!IsFichaDeMovimentacaoHabilitada) return;

                // Only item rows carry the location, item and lot needed here. They exist only at
                // the deepest level, so other rows get an explanatory notice.
                if (!(Detalhes[indice] is ItemVM selecionado))
                {
                    view.showInfo("Para esta operação utilize o detalhamento máximo e selecione um item de estoque!");
                    return;
                }

                // Passes the filter period's dates, so the movement query covers the same range as
                // the report.
                view.ConsultaMovimentacao((int)selecionado.IdLocal, (int)selecionado.IdItem, selecionado.NumeroDoLote, Filtro.Periodo.DataInicial, filtro.Periodo.DataFinal);
            }
            catch (ArgumentOutOfRangeException)
            {
            }
            catch (Exception e)
            {
                view.showMessage(e);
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
                // Order matters: the snapshot is taken before the fetch, so a later cancel returns
                // to this applied state even if the fetch fails.
                IsBotoesDoFiltroVisiveis = false;
                cloneDoFiltro = Filtro.Clona();
                // Persists the filter under the key that the Filtro getter reads on the next
                // construction.
                SetPreferencia("FiltroEstoquePorUnidadeDeNegocio", JsonConvert.SerializeObject(Filtro));
                recuperaEstoque();
                carregaEstoque();
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
        }

        public void CancelaFiltro()
        {
            IsBotoesDoFiltroVisiveis = false;
            // Copies into the existing object rather than replacing it, so every property that
            // reads Filtro sees the restored values. No refetch is needed because the grid was
            // built from this snapshot.
            FiltroEstoquePorUnidadeDeNegocioDTO.Copia(cloneDoFiltro, Filtro);
            // Every filter-bound property is announced because any of them may have changed.
            notify(nameof(IsFiltrarEmpresas));
            notify(nameof(IsFiltrarUnidadesDeNegocio));
            notify(nameof(IsFiltrarLocaisDeArmazenagem));
            notify(nameof(Grau));
            notify(nameof(Periodo));
            notify(nameof(NomesDasEmpresas));
            notify(nameof(NomesDasUnidadesDeNegocio));
            notify(nameof(NomesDosLocaisDeArmazenagem));
        }

        public void Localiza()
        {
            try
            {
                view.showWaitCursor();
                Detalhes.Search(TextoBusca, 1);
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }
        #endregion

        #region Processos
        private void recuperaEstoque()
        {
            try
            {
                view.showWaitCursor();
                // Errors are reported here and not rethrown, so callers carry on with the previous
                // estoque.
                estoque = ConsultaEstoquePorUnidadeDeNegocio(SessionId, Filtro);
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        private void carregaEstoque()
        {
            try
            {
                // Rebuilds from scratch. Events are suspended while rows are added so the grid is
                // not refreshed once per row.
                Detalhes.ClearAll();
                Detalhes.RaiseListChangedEvents = false;

                // Walks the tree depth first: a unit row, then its groups, each group followed by
                // its locations, each location followed by its items. For example, at grau2 the
                // list reads unit A, A's groups, unit B, B's groups, TOTAL.
                foreach (var unidade in estoque.Unidades)
                {
                    Detalhes.AddItem(new UnidadeVM(unidade));

                    // The continue stops the descent at the chosen level. This field read is safe
                    // because recuperaEstoque has already read Filtro.
                    if (filtro.Grau == grau1) continue;

                    foreach (var grupo in unidade.Grupos)
                    {
                        Detalhes.AddItem(new GrupoVM(grupo));

                        if (filtro.Grau == grau2) continue;

                        foreach (var local in grupo.Locais)
                        {
                            Detalhes.AddItem(new LocalVM(local));

                            if (filtro.Grau == grau3) continue;

                            foreach (var item in local.Itens)
                            {
                                Detalhes.AddItem(new ItemVM(item));
                            }
                        }
                    }
                }

                // The totals row always comes last, whatever the chosen level.
                Detalhes.AddItem(new SumarioVM(estoque));

                // Events must be turned back on before ResetBindings, otherwise the single refresh
                // notice would be suppressed.
                Detalhes.RaiseListChangedEvents = true;
                Detalhes.ResetBindings();
                // Clears the search box, since its text referred to the rows that were just
                // replaced.
                TextoBusca = null;
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }
        #endregion

        #region Grid Definition
        /// <summary>
        /// Base row, used as is for business-unit rows. Quantities are null at every aggregate
        /// level, so only item rows show them.
        /// </summary>
        public class UnidadeVM : VmBase
        {
            private readonly Unidade unidade;

            public virtual int? IdItem => null;
            public virtual int? IdLocal => null;
            public virtual string NumeroDoLote => null;
            public virtual int Grau => 1;
            public virtual string Descricao => unidade.Nome.ToUpper();
            public virtual decimal? QuantidadeInicial => null;
            public virtual decimal? QuantidadeEntradas => null;
            public virtual decimal? QuantidadeSaidas => null;
            public virtual decimal? QuantidadeFinal => null;
            /// <summary>
            /// Sums the group values from the DTO. ValorFinal is then derived, for example 100 + 30
            /// − 20 = 110.
            /// </summary>
            public virtual decimal ValorInicial => unidade.Grupos.Sum(i => i.ValorInicial);
            public virtual decimal ValorEntradas => unidade.Grupos.Sum(i => i.ValorEntradas);
            public virtual decimal ValorSaidas => unidade.Grupos.Sum(i => i.ValorSaidas);
            public virtual decimal ValorFinal => ValorInicial + ValorEntradas - ValorSaidas;

            /// <summary>
            /// Leaves unidade null. Subclasses call this constructor, so each of them overrides
            /// every member that reads unidade.
            /// </summary>
            public UnidadeVM()
            {
            }

            public UnidadeVM(Unidade unidade)
                : base()
            {
                this.unidade = unidade;
            }
        }

        public class GrupoVM : UnidadeVM
        {
            private readonly Grupo grupo;

            public override int? IdItem => null;
            public override int? IdLocal => null;
            public override string NumeroDoLote => null;
            public override int Grau => 2;
            /// <summary>
            /// Eight spaces of indentation per level below the unit (8, 16, 24) render the tree
            /// inside one text column. Aggregate names are upper-cased.
            /// </summary>
            public override string Descricao => new string(' ', 8) + grupo.Nome.ToUpper();
            public override decimal? QuantidadeInicial => null;
            public override decimal? QuantidadeEntradas => null;
            public override decimal? QuantidadeSaidas => null;
            public override decimal? QuantidadeFinal => null;
            /// <summary>
            /// Sums the group's locations from the DTO rather than the location rows, so it does
            /// not depend on which rows were built.
            /// </summary>
            public override decimal ValorInicial => grupo.Locais.Sum(i => i.ValorInicial);
            public override decimal ValorEntradas => grupo.Locais.Sum(i => i.ValorEntradas);
            public override decimal ValorSaidas => grupo.Locais.Sum(i => i.ValorSaidas);
            public override decimal ValorFinal => ValorInicial + ValorEntradas - ValorSaidas;

            public GrupoVM(Grupo grupo)
            {
                this.grupo = grupo;
            }
        }

        public class LocalVM : UnidadeVM
        {
            private readonly Local local;

            public override int? IdItem => null;
            public override int? IdLocal => null;
            public override string NumeroDoLote => null;
            public override int Grau => 3;
            public override string Descricao => new string(' ', 16) + local.Nome.ToUpper();
            public override decimal? QuantidadeInicial => null;
            public override decimal? QuantidadeEntradas => null;
            public override decimal? QuantidadeSaidas => null;
            public override decimal? QuantidadeFinal => null;
            /// <summary>
            /// Sums this location's items. The result is shown even at grau3, when the item rows
            /// themselves are not built.
            /// </summary>
            public override decimal ValorInicial => local.Itens.Sum(i => i.ValorInicial);
            public override decimal ValorEntradas => local.Itens.Sum(i => i.ValorEntradas);
            public override decimal ValorSaidas => local.Itens.Sum(i => i.ValorSaidas);
            public override decimal ValorFinal => ValorInicial + ValorEntradas - ValorSaidas;

            public LocalVM()
            {
            }

            public LocalVM(Local local)
            {
                this.local = local;
            }
        }

        public class ItemVM : UnidadeVM
        {
            /// <summary>
            /// Exposed publicly because ConsultaMovimentacao reads the identifiers from it.
            /// </summary>
            public Item Item { get; }


            public override int? IdItem => Item.Id;
            public override int? IdLocal => Item.IdLocal;
            public override string NumeroDoLote => Item.NumeroDoLote;
            public override int Grau => 4;
            /// <summary>
            /// Item names keep their case and get one extra space past the location indent. The lot
            /// is appended only when present.
            /// </summary>
            public override string Descricao => string.IsNullOrEmpty(Item.NumeroDoLote)
                ? new string(' ', 24) + " " + Item.Nome
                : new string(' ', 24) + " " + Item.Nome + " Lote: " + Item.NumeroDoLote;
            public override decimal? QuantidadeInicial => Item.QuantidadeInicial;
            public override decimal? QuantidadeEntradas => Item.QuantidadeEntradas;
            public override decimal? QuantidadeSaidas => Item.QuantidadeSaidas;
            public override decimal? QuantidadeFinal => Item.QuantidadeFinal;
            public override decimal ValorInicial => Item.ValorInicial;
            public override decimal ValorEntradas => Item.ValorEntradas;
            public override decimal ValorSaidas => Item.ValorSaidas;
            /// <summary>
            /// Taken from the DTO as is, not recomputed from the other three values as the
            /// aggregate rows do.
            /// </summary>
            public override decimal ValorFinal => Item.ValorFinal;

            public ItemVM(Item item)
            {
                Item = item;
            }
        }

        public class SumarioVM : UnidadeVM
        {
            private readonly EstoquePorUnidadeDeNegocioDTO estoque;

            public override int? IdItem => null;
            public override int? IdLocal => null;
            public override string NumeroDoLote => null;
            /// <summary>
            /// Reports level 1 so the totals row takes unit-level styling.
            /// </summary>
            public override int Grau => 1;
            public override string Descricao => "TOTAL";
            public override decimal? QuantidadeInicial => null;
            public override decimal? QuantidadeEntradas => null;
            public override decimal? QuantidadeSaidas => null;
            public override decimal? QuantidadeFinal => null;
            /// <summary>
            /// Adds up the unit values carried by the DTO, not those recomputed by UnidadeVM from
            /// its groups.
            /// </summary>
            public override decimal ValorInicial => estoque.Unidades.Sum(u => u.ValorInicial);
            public override decimal ValorEntradas => estoque.Unidades.Sum(u => u.ValorEntradas);
            public override decimal ValorSaidas => estoque.Unidades.Sum(u => u.ValorSaidas);
            public override decimal ValorFinal => ValorInicial + ValorEntradas - ValorSaidas;

            public SumarioVM(EstoquePorUnidadeDeNegocioDTO estoque)
            {
                this.estoque = estoque;
            }
        }
        #endregion
    }
}
