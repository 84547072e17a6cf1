/*
 * Edits one line of a material requisition by reading and writing the item object passed in. Stock
 * items, lots, debit accounts and fixed assets are looked up in the in-memory caches, and change
 * notifications refresh the labels and visibility flags that depend on them. Typing a barcode or
 * choosing a stock item both go through the IdItemDeEstoque setter, which reloads the item's name,
 * unit, account and lot. The stock, unit and asset lookup lists load lazily on first read. Salva
 * checks every rule and closes the view only when none fail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Domain.selectable;
using PelviZa.Interfaces;
using Infra.Type;
using Infra.TypeExtension;
using Presentation.Infra.Lookup;
using WebserviceClients.Services;

namespace PelviZa.ViewModels
{
    public class ItemDeRequisicaoDeMaterialViewModel : GRBase.viewModel.VmBase
    {
        private readonly IItemDeRequisicaoDeMaterialView view;
        /// <summary>
        /// The requisition line being edited; every setter writes straight into this object, so it
        /// is what carries the user's changes.
        /// </summary>
        private readonly DataTransfer.DTO.RequisicaoDeMaterialDTO.Item item;
        private readonly DataTransfer.DTO.RequisicaoDeMaterialDTO requisicao;
        /// <summary>
        /// Filled lazily by ItemDeEstoque; the IdItemDeEstoque setter resets it to null so the next
        /// read looks up the new id.
        /// </summary>
        private DataTransfer.DTO.ItemDeEstoqueDTO itemDeEstoque;
        
        /// <summary>
        /// Exact text comparison against the two maintenance destinations, so any other spelling
        /// counts as non-maintenance.
        /// </summary>
        public bool IsManutencao => item.Destino == "Manutenção corretiva de ativo fixo" ||
                                    item.Destino == "Manutenção preventiva de ativo fixo";

        /// <summary>
        /// The stock item can be changed only while nothing of this line has been withdrawn.
        /// </summary>
        public bool IsItemDeEstoqueHabilitado => item.QuantidadeRetirada == 0;

        public bool IsItemDeImobilizadoVisivel
        {
            get
            {
                // The asset link is shown for either maintenance destination, or for general use
                // when the chosen stock item is of fuel type.
                return IsManutencao || (item.Destino == "Uso geral" && ItemDeEstoque != null &&
                                        ItemDeEstoque.Tipo == Constants.VO.TipoDeEstoqueVO.Combustivel);
            }
        }

        public bool IsLeituraHorimetroVisivel
        {
            get
            {
                // Each check below hides the reading field: asset link hidden, no asset chosen, or
                // the asset id not found in the cache.
                if (!IsItemDeImobilizadoVisivel) return false;

                if (!item.IdItemDeImobilizado.HasValue) return false;

                DataTransfer.Proxy.ItemDeImobilizadoProxy itemDeImobilizado =
                    Facilities.Caches.Cache.ItemDeImobilizadoCache.Consulta(item.IdItemDeImobilizado);

                if (itemDeImobilizado == null) return false;

                // Only assets that consume fuel and measure work in hours or kilometres take a
                // meter or odometer reading.
                return itemDeImobilizado.ConsomeCombustivel && (itemDeImobilizado.UnidadeDeTrabalho == "Hora" || itemDeImobilizado.UnidadeDeTrabalho == "Km");
            }
        }

        public bool IsListarApenasItensDisponiveisVisivel => IsItemDeEstoqueHabilitado;

        /// <summary>
        /// Barcode entry is offered only while the line's Id is 0.
        /// </summary>
        public bool IsGtinVisivel => item.Id == 0;

        /// <summary>
        /// Lot selection applies only to stock items whose stock is controlled by lot.
        /// </summary>
        public bool IsLoteVisivel => ItemDeEstoque != null && ItemDeEstoque.ControlarEstoquePorLote;

        public string Gtin
        {
            get => item.Gtin;
            set
            {
                // An unchanged code returns before any prompt, lookup or notification.
                if (string.Equals(Gtin, value, StringComparison.Ordinal)) return;

                item.Gtin = value;
                // The association flag is cleared for every new code; only the association branch
                // below sets it again.
                item.IsAssociarGtin = false;

                // A blank or whitespace-only code clears both the stored code and the chosen stock
                // item.
                if (value == null || value.Trim().Length == 0)
                {
                    item.Gtin = null;
                    IdItemDeEstoque = 0;
                }
                else if (value.Length != 8 && value.Length != 12 && value.Length != 13 && value.Length != 14)
                {
                    // Only lengths 8, 12, 13 and 14 (the GTIN sizes) are accepted; any other
                    // length keeps the typed text but clears the stock item.
                    view.showMessage("Código inválido!");
                    IdItemDeEstoque = 0;
                }
                else if (!value.IsPositiveInt())
                {
                    // A code of valid length that is not a positive integer, such as one
                    // containing letters, is rejected the same way.
                    view.showMessage("Código inválido!");
                    IdItemDeEstoque = 0;
                }
                else
                {
                    // Exact GTIN match among active cached items; the query is deferred, so each
                    // Count and FirstOrDefault below runs it again.
                    var itensDeEstoque =
                        Facilities.Caches.Cache.ItemDeEstoqueCache.ItensAtivos.Where(i => i.GTIN == item.Gtin);
                    DataTransfer.DTO.ItemDeEstoqueDTO produto = null;

                    if (itensDeEstoque.Count() == 1)
                    {
                        // A single match is chosen without asking.
                        produto = itensDeEstoque.FirstOrDefault();
                    }
                    else if (itensDeEstoque.Count() > 1)
                    {
                        // Several items share the code, so the user picks one; a cancelled choice
                        // clears the stock item, otherwise the match with the picked Id is used.
                        ExtendedSelectableList lista = new ExtendedSelectableListFactory().Create(itensDeEstoque);
                        SelectableItem opcao = view.SelecionaItem("Selecione o item desejado", lista);

                        if (opcao == null)
                            IdItemDeEstoque = 0;
                        else
                            produto = itensDeEstoque.FirstOrDefault(p => p.Id == opcao.Id);
                    }
                    else if (!view.Confirma("Código não encontrado. Deseja associá-lo a algum item cadastrado?"))
                    {
                        // No item has this code and the user declined to associate it, so the
                        // stock item is cleared.
                        IdItemDeEstoque = 0;
                    }
                    else
                    {
                        // Candidates for association are active items that have no GTIN yet,
                        // sorted by name.
                        IEnumerable<DataTransfer.DTO.ItemDeEstoqueDTO> dtos = 
                            Facilities.Caches.Cache.ItemDeEstoqueCache.ItensAtivos
                                .Where(i => string.IsNullOrEmpty(i.GTIN)).OrderBy(i => i.Nome);

                        ExtendedSelectableList lista = new ExtendedSelectableListFactory().Create(dtos);
                        SelectableItem opcao = view.SelecionaItem("Selecione o item para associação", lista);

                        if (opcao == null)
                        {
                            IdItemDeEstoque = 0;
                        }
                        else
                        {
                            // Marks the line so that the typed code is to be associated with the
                            // chosen item.
                            item.IsAssociarGtin = true;

                            produto = Facilities.Caches.Cache.ItemDeEstoqueCache.Consulta(opcao.Id);
                        }
                    }

                    if (produto != null)
                    {
                        // Going through the setter reloads the name, unit, account and lot, and
                        // resets the cached item before the next line reads it.
                        IdItemDeEstoque = produto.Id;

                        // Copies the typed code onto the stock item object that ItemDeEstoque now
                        // holds.
                        ItemDeEstoque.GTIN = item.Gtin;

                        // When the list is filtered to available stock and the chosen item is
                        // missing from it, only a warning is shown and the selection stays;
                        // reading ItensDeEstoque may trigger its load.
                        if (ListarApenasItensDisponiveis && 
                            !ItensDeEstoque.Any(i => i.Id == produto.Id))
                        {
                            view.showMessage($"{produto.Nome} não disponivel em {requisicao.NomeDoLocalDeArmazenagem}!");
                        }
                    }
                }

                // Raised for every changed value, including rejected codes, which stay in the
                // field while the stock item is cleared.
                notify(nameof(Gtin));
            }
        }

        public int IdItemDeEstoque
        {
            get => item.IdItemDeEstoque;
            set
            {
                if (IdItemDeEstoque == value) return;

                // Dropping the cached item makes every ItemDeEstoque read below resolve the new
                // id.
                itemDeEstoque = null;

                item.IdItemDeEstoque = value;
                // For id 0, or an id the cache does not resolve, the name becomes null and the
                // unit 0.
                item.NomeDoItemDeEstoque = ItemDeEstoque?.Nome;
                // The debit account follows the item group's cost account when there is one;
                // otherwise the previous account is kept, so clearing the item to 0 leaves
                // IdContaDebito unchanged.
                item.IdContaDebito = ItemDeEstoque?.Grupo?.IdCustoDespesa ?? item.IdContaDebito;
                item.IdUnidadeDeMedida = ItemDeEstoque?.IdUnidade ?? 0;
                item.AbreviaturaDaUnidadeDeMedida = ItemDeEstoque?.Unidade?.Abreviatura;
                // Any chosen lot belonged to the previous item, so it is always cleared.
                item.Lote = null;

                // The account name is looked up again from the id even when the account did not
                // change.
                DataTransfer.DTO.ContaContabilDTO contaContabil =
                    Facilities.Caches.Cache.ContaContabilCache.ConsultaContaPorId(item.IdContaDebito);

                item.NomeDaContaDebito = contaContabil?.Nome;

                // Visibility flags are raised too, because they read ItemDeEstoque and its type
                // and lot settings.
                notify(nameof(NomeDoItemDeEstoque));
                notify(nameof(DescricaoDoLote));
                notify(nameof(AbreviaturaDaUnidadeDeMedida));
                notify(nameof(NomeDaContaDebito));
                notify(nameof(IsItemDeImobilizadoVisivel));
                notify(nameof(IsLeituraHorimetroVisivel));
                notify(nameof(IsLoteVisivel));
                notify(nameof(IdItemDeEstoque));
            }
        }

        public string NomeDoItemDeEstoque => item.NomeDoItemDeEstoque;

        public string DescricaoDoLote
        {
            get
            {
                // The text is the lot number, followed by the expiry as day/month/two-digit year
                // when an expiry date exists.
                if (item.Lote == null) return null;

                if (item.Lote.DataDeValidade.HasValue)
                {
                    return $"{item.Lote.Numero} - Validade {item.Lote.DataDeValidade:dd/MM/yy}";
                }
                
                return item.Lote.Numero;
            }
        }

        public bool ListarApenasItensDisponiveis
        {
            // Stored as a per-login preference, so the choice carries over to other requisition
            // items.
            get => Facilities.classes.Login.GetPreferenciaAsBool("RequisicaoDeMaterialListarApenasItensDisponiveis");

            set
            {
                if (ListarApenasItensDisponiveis == value) return;

                Facilities.classes.Login.SetPreferencia("RequisicaoDeMaterialListarApenasItensDisponiveis", value);

                // Emptying the backing list makes the next ItensDeEstoque read reload it under the
                // new filter; ResetBindings then refreshes the bound controls.
                itensDeEstoque.ClearAll();
                ItensDeEstoque.ResetBindings();
                notify(nameof(ItensDeEstoque));
                notify(nameof(ListarApenasItensDisponiveis));
            }
        }

        public string AbreviaturaDaUnidadeDeMedida => item.AbreviaturaDaUnidadeDeMedida;

        public int? IdItemDeImobilizado
        {
            get => item.IdItemDeImobilizado;

            set
            {
                if (IdItemDeImobilizado == value) return;

                // An id of 0 from a lookup means no asset and is stored as null.
                item.IdItemDeImobilizado = value == 0 ? null : value;

                // Searched in the cache's full Itens collection by id, while the
                // ItensDeImobilizado list offers only active assets.
                DataTransfer.Proxy.ItemDeImobilizadoProxy itemDeImobilizado = item.IdItemDeImobilizado == null ? null :
                    Facilities.Caches.Cache.ItemDeImobilizadoCache.Itens.FirstOrDefault(i => i.Id == item.IdItemDeImobilizado.Value);

                item.DescricaoDeItemDeImobilizado = itemDeImobilizado?.CodigoDescricaoMarcaModelo;
                item.CodigoDeFrota = itemDeImobilizado?.CodigoDeFrota;
                item.UnidadeDeTrabalho = itemDeImobilizado?.UnidadeDeTrabalho;
                // Specialty and meter reading survive a change of asset, but reset to empty and 0
                // when the asset is cleared or not found.
                item.Especialidade = itemDeImobilizado == null ? string.Empty : item.Especialidade;
                item.LeituraHorimetro = itemDeImobilizado == null ? 0 : item.LeituraHorimetro;

                notify(nameof(DescricaoDoItemDeImobilizado));
                notify(nameof(IsLeituraHorimetroVisivel));
                notify(nameof(LeituraHorimetro));
                notify(nameof(IdItemDeImobilizado));
            }
        }

        public decimal Quantidade
        {
            get => item.Quantidade;
            set
            {
                if (Quantidade == value) return;

                item.Quantidade = value;

                notify(nameof(Quantidade));
            }
        }

        public string NomeDaContaDebito => item.NomeDaContaDebito;

        public string Destino
        {
            get => item.Destino;

            set
            {
                if (string.Equals(Destino, value, StringComparison.Ordinal)) return;

                item.Destino = value;
                // Any non-maintenance destination clears the asset link and its derived fields
                // through the IdItemDeImobilizado setter; for maintenance the same value is
                // assigned again, which that setter ignores.
                IdItemDeImobilizado = IsManutencao ? item.IdItemDeImobilizado : null;

                notify(nameof(IsItemDeImobilizadoVisivel));
                notify(nameof(IsLeituraHorimetroVisivel));
                notify(nameof(Destino));
            }
        }

        public string DescricaoDoItemDeImobilizado => item.DescricaoDeItemDeImobilizado;

        public string Especialidade
        {
            get => item.Especialidade;
            set
            {
                if (string.Equals(Especialidade, value, StringComparison.Ordinal)) return;

                item.Especialidade = value;

                notify(nameof(Especialidade));
            }
        }

        public decimal LeituraHorimetro
        {
            get => item.LeituraHorimetro;

            set
            {
                if (LeituraHorimetro == value) return;

                item.LeituraHorimetro = value;

                notify(nameof(LeituraHorimetro));
            }
        }

        public List<string> Destinos => Constants.Constants.DestinosDeMateriais.Destinos;

        public List<string> Especialidades => Facilities.Caches.CacheLocal.Especialidades;


        /// <summary>
        /// Backing list for ItensDeEstoque; an empty list means it is not loaded yet.
        /// </summary>
        private readonly ExtendedBindingList<LookupItem> itensDeEstoque = new ExtendedBindingList<LookupItem>();

        public ExtendedBindingList<LookupItem> ItensDeEstoque
        {
            get
            {
                // An empty list counts as not loaded, so a load that returned nothing, including
                // one that failed, runs again on the next read.
                if (itensDeEstoque.Any()) return itensDeEstoque;

                List<LookupItem> itens = carregaItensDeEstoque();

                itensDeEstoque.Replace(itens);

                return itensDeEstoque;
            }
        }

        private readonly ExtendedBindingList<LookupItem> unidadesDeMedida = new ExtendedBindingList<LookupItem>();

        public ExtendedBindingList<LookupItem> UnidadesDeMedida
        {
            get
            {
                if (unidadesDeMedida.Any()) return unidadesDeMedida;

                // Units compatible with the stock item current at first load; the list is kept
                // once it holds entries.
                List<DataTransfer.DTO.UnidadeDeMedidaDTO> unidades =
                    Facilities.Caches.Cache.UnidadeDeMedidaCache.UnidadesAtivasCompativeis(ItemDeEstoque);

                List<LookupItem> itens = new LookupItemsFactory().Cria(unidades);

                unidadesDeMedida.Replace(itens);

                return unidadesDeMedida;
            }
        }

        private readonly ExtendedBindingList<LookupItem> itensDeImobilizado = new ExtendedBindingList<LookupItem>();

        public ExtendedBindingList<LookupItem> ItensDeImobilizado
        {
            get
            {
                if (itensDeImobilizado.Any()) return itensDeImobilizado;

                List<LookupItem> itens = new LookupItemsFactory().
                    Cria(Facilities.Caches.Cache.ItemDeImobilizadoCache.ItensAtivos);

                itensDeImobilizado.Replace(itens);

                return itensDeImobilizado;
            }
        }

        public ExtendedBindingList<string> NumerosDeLotes { get; } = new ExtendedBindingList<string>();

        public DataTransfer.DTO.ItemDeEstoqueDTO ItemDeEstoque
        {
            get { return itemDeEstoque ?? (itemDeEstoque = Facilities.Caches.Cache.ItemDeEstoqueCache.Consulta(item.IdItemDeEstoque)); }
        }

        public ItemDeRequisicaoDeMaterialViewModel(IItemDeRequisicaoDeMaterialView view,
            DataTransfer.DTO.RequisicaoDeMaterialDTO.Item item, DataTransfer.DTO.RequisicaoDeMaterialDTO requisicao)
        {
            this.view = view;
            this.item = item;
            this.requisicao = requisicao;
        }

        /// <summary>
        /// A cancelled account choice (null) leaves the current account, and the cursor is restored
        /// in finally on every path.
        /// </summary>
        public void SelecionaContaDebito()
        {
            try
            {
                view.showWaitCursor();

                DataTransfer.DTO.ContaContabilDTO conta = view.SelecionaContaContabil(false);

                if (conta == null) return;

                item.IdContaDebito = conta.Id;
                item.NomeDaContaDebito = conta.Nome;

                notify(nameof(NomeDaContaDebito));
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

        public void SelecionaLoteDeEstoque()
        {
            try
            {
                // Thrown so that the message reaches the user through the catch below.
                if (ItemDeEstoque == null)
                    throw new Exception("Para esta operação, selecione primeiro o item de estoque!");

                DataTransfer.DTO.LoteDeEstoqueDTO lote = view.SelecionaLoteDeEstoque(ItemDeEstoque);

                if (lote == null)
                    return;

                // Copies the chosen lot's fields into the requisition's own lot type.
                item.Lote = new DataTransfer.DTO.RequisicaoDeMaterialDTO.LoteDTO
                {
                    DataDeValidade = lote.DataDeValidade,
                    Id = lote.Id,
                    Numero = lote.Numero,
                    TimeStamp = lote.TimeStamp
                };

                notify(nameof(DescricaoDoLote));
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
        }

        /// <summary>
        /// When a rule fails, its messages are shown and the view stays open.
        /// </summary>
        public void Salva()
        {
            try
            {
                valida();

                view.Fecha(true);
            }
            catch (Exception e)
            {
                view.showMessage(e);
            }
        }

        private List<LookupItem> carregaItensDeEstoque()
        {
            try
            {
                // The unfiltered list comes straight from the active cached items, with no
                // webservice call.
                if (!ListarApenasItensDisponiveis)
                {
                    return new LookupItemsFactory().
                        Cria(Facilities.Caches.Cache.ItemDeEstoqueCache.ItensAtivos);
                }

                // Stock of every cached group at the requisition's storage location, as of today.
                DataTransfer.DTO.FiltroDoRelatorioDeEstoqueDTO filtro =
                    new DataTransfer.DTO.FiltroDoRelatorioDeEstoqueDTO
                    {
                        DataReferencia = DateTime.Today,
                        IdsGruposDeEstoque =
                            Facilities.Caches.Cache.GrupoDeEstoqueCache.Grupos.Select(g => g.Id).ToList(),
                        IdsLocaisDeArmazenagem = new List<int> { requisicao.IdLocalDeArmazenagem }
                    };

                view.showWaitCursor();

                DataTransfer.DTO.RelatorioDeEstoqueDTO relatorio = WebserviceClients.Rest.RestClient.
                    Post<DataTransfer.DTO.RelatorioDeEstoqueDTO>("EstoquesAPI/ConsultaRelatorioDeEstoque", filtro);

                List<LookupItem> itens = new List<LookupItem>();

                foreach (DataTransfer.DTO.RelatorioDeEstoqueDTO.Detalhe detalhe in relatorio.Detalhes)
                {
                    // Each label adds the quantity on hand with up to four decimals and its unit,
                    // e.g. "Parafuso - 1,234.5 UN", with separators following the current culture.
                    string nome = $"{detalhe.NomeDoItemDeEstoque} - {detalhe.Quantidade:#,##0.####} {detalhe.Unidade}";
                    itens.Add(new LookupItem(detalhe.IdItemDeEstoque, nome));
                }

                return itens;
            }
            catch (Exception e)
            {
                // On failure the error is shown and an empty list returned, which leaves
                // ItensDeEstoque eligible for reload.
                view.showMessage(e);
                return new List<LookupItem>();
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        private void valida()
        {
            // Every failing rule adds its own line, so a single exception reports all problems at
            // once.
            StringBuilder erros = new StringBuilder();

            if (item.IdItemDeEstoque == 0)
                erros.AppendLine("Item de estoque não informado!");

            // A lot is required only for items whose stock is controlled by lot.
            if (IsLoteVisivel && item.Lote == null)
                erros.AppendLine("Lote não informado!");

            if (item.Quantidade == 0)
                erros.AppendLine("Quantidade não informada!");

            // Both null and 0 mean no debit account.
            if (item.IdContaDebito == null || item.IdContaDebito == 0)
                erros.AppendLine("Conta débito não informada!");

            // Maintenance lines must be linked to an asset.
            if (IsManutencao && item.IdItemDeImobilizado == null)
                erros.AppendLine("Vinculação não informada!");

            // System parameter read on every validation that decides whether the meter reading is
            // mandatory.
            bool ehHorimetroObrigatorio = Facilities.Caches.Cache.ParametroDeSistemaCache.
                Consulta("HORIMETRO_OBRIGATORIO_MANUTENCOES").ValorAsBool;

            // Readings below 0.1 count as not informed when the parameter makes the meter
            // mandatory and its field is shown (a fuel-burning asset measured in hours or km).
            if (IsManutencao && IsLeituraHorimetroVisivel &&
                ehHorimetroObrigatorio && item.LeituraHorimetro < 0.1m)
            {
                erros.AppendLine("Leitura do horímetro/odômetro não informada!");
            }

            // Salva catches this exception and shows the combined text.
            if (erros.Length > 0)
                throw new Exception(erros.ToString());
        }
    }
}
