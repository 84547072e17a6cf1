/*
 * Backs a stock-transfer form by editing a TransferenciaDeEstoqueDTO in place. Each id setter
 * writes the id into the DTO, clears its lazily cached location or item, then copies that entry's
 * name from the caches. The origin setter rebuilds the destination list, and the system parameter
 * for cross-company transfers decides whether that list holds every permitted location or only
 * those of the origin's company. SelecionaLoteDeEstoque gets a lot from the view and stores it in
 * the DTO. Salva validates first, then posts the same DTO and closes the view, showing any failure
 * as a message.
 */
using DataTransfer.DTO;
using Facilities.Caches;
using PelviZa.Interfaces;
using GRBase.generico;
using GRBase.viewModel;
using Infra.Type;
using Infra.TypeExtension;
using Presentation.Infra.Lookup;
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using WebserviceClients.Rest;

namespace PelviZa.ViewModels
{
    public class TransferenciaDeEstoqueViewModel : VmBase
    {
        /// <summary>
        /// Each setter writes straight into this object, and Salva posts this same instance, so it
        /// holds the form's whole state.
        /// </summary>
        private readonly TransferenciaDeEstoqueDTO transferencia;
        private readonly ITransferenciaDeEstoqueView view;
        /// <summary>
        /// Both lookup lists start empty and are filled on the first read of their getters, not in
        /// the constructor.
        /// </summary>
        private readonly ExtendedBindingList<LookupItem> itensDeEstoque = new ExtendedBindingList<LookupItem>();
        private readonly ExtendedBindingList<LookupItem> locaisDeOrigem = new ExtendedBindingList<LookupItem>();
        /// <summary>
        /// Lazy copies of the cache entries for the current ids; the id setters set them to null so
        /// the next getter read looks up the new id.
        /// </summary>
        private LocalDeArmazenagemDTO localDeOrigem;
        private LocalDeArmazenagemDTO localDeDestino;
        private ItemDeEstoqueDTO itemDeEstoque;

        /// <summary>
        /// Kept as one instance with no setter; carregaLocaisDeDestino changes its contents instead
        /// of swapping the list.
        /// </summary>
        public ExtendedBindingList<LookupItem> LocaisDeDestino { get; } = new ExtendedBindingList<LookupItem>();

        public bool IsPermitirTransferenciasEntreEmpresas
        {
            // Read from the parameter cache on every access, so each check uses the cache's
            // current value.
            get { return Cache.ParametroDeSistemaCache.ValorDeParametroAsBool("PERMITE_TRANSFERENCIAS_ENTRE_EMPRESAS"); }
        }

        public bool IsLoteLoteVisivel
        {
            // False both when no item resolves (null) and when the item does not track stock by
            // lot.
            get => ItemDeEstoque?.ControlarEstoquePorLote == true;
        }

        public string NumeroDeCaracteresDocumento
        {
            get
            {
                // For example, the number "AB123" gives "5/20"; the limit of 20 only appears in
                // this text, and nothing here enforces it.
                if (!string.IsNullOrEmpty(transferencia.NumeroDocumento))
                    return $"{transferencia.NumeroDocumento.Length}/20";

                return "0/20";
            }
        }

        public int IdItemDeEstoque
        {
            get => transferencia.IdItemDeEstoque;
            set
            {
                if (IdItemDeEstoque == value) return;

                // The cached item must be cleared before the new id is stored and the name is
                // read, or the name would come from the previous item; the lot is dropped because
                // it belonged to that item.
                itemDeEstoque = null;
                transferencia.IdItemDeEstoque = value;
                transferencia.NomeDoItemDeEstoque = ItemDeEstoque?.Nome;
                transferencia.Lote = null;

                notify(nameof(NomeDoItemDeEstoque));
                notify(nameof(DescricaoDoLote));
                notify(nameof(IsLoteLoteVisivel));
                cb(vm => vm.IdItemDeEstoque);
            }
        }

        public string NomeDoItemDeEstoque
        {
            get { return transferencia.NomeDoItemDeEstoque; }
        }

        public int IdLocalDeOrigem
        {
            get => transferencia.IdLocalDeOrigem;
            set
            {
                if (IdLocalDeOrigem == value) return;

                // The cache is reset before carregaLocaisDeDestino runs, because that method reads
                // LocalDeOrigem to filter by company.
                localDeOrigem = null;
                transferencia.IdLocalDeOrigem = value;
                transferencia.NomeDoLocalDeOrigem = LocalDeOrigem?.Nome;
                carregaLocaisDeDestino();
                // When cross-company transfers are off, a destination from another company is
                // reset to 0. With the setting on, the list holds every permitted location and the
                // destination stays.
                if (!IsPermitirTransferenciasEntreEmpresas && LocalDeDestino != null && LocalDeOrigem != null && LocalDeDestino.IdEmpresa != LocalDeOrigem.IdEmpresa)
                    IdLocalDeDestino = 0;

                notify(nameof(NomeDoLocalDeOrigem));
                cb(vm => vm.IdLocalDeOrigem);
            }
        }

        public string NomeDoLocalDeOrigem
        {
            get { return transferencia.NomeDoLocalDeOrigem; }
        }

        public int IdLocalDeDestino
        {
            get => transferencia.IdLocalDeDestino;
            set
            {
                if (IdLocalDeDestino == value)
                    return;

                // The name is taken from the new id through a fresh cache lookup; an id with no
                // cache entry leaves the name null.
                localDeDestino = null;
                transferencia.IdLocalDeDestino = value;
                transferencia.NomeDoLocalDeDestino = LocalDeDestino?.Nome;

                notify(nameof(NomeDoLocalDeDestino));
                cb(vm => vm.IdLocalDeDestino);
            }
        }

        public string NomeDoLocalDeDestino
        {
            get { return transferencia.NomeDoLocalDeDestino; }
        }

        public string DescricaoDoLote
        {
            get
            {
                // A lot with a validity date shows as its number, " - Validade " and the date in
                // dd/MM/yy; without a date, only the number is shown.
                if (transferencia.Lote == null) return null;

                if (transferencia.Lote.DataDeValidade != null)
                    return $"{transferencia.Lote.Numero} - Validade {transferencia.Lote.DataDeValidade:dd/MM/yy}";

                return transferencia.Lote.Numero;
            }
        }

        public string DataReferencia
        {
            get
            {
                // DateTime.MinValue marks an unset date and is shown as an empty string.
                if (transferencia.DataReferencia != DateTime.MinValue)
                    return transferencia.DataReferencia.ToString("dd/MM/yyyy");

                return string.Empty;
            }
            set
            {
                // The check compares against the formatted dd/MM/yyyy text, so entering the date
                // already shown changes nothing.
                if (string.Equals(DataReferencia, value, StringComparison.Ordinal))
                    return;

                transferencia.DataReferencia = value.FormatAndParse();
                cb(vm => vm.DataReferencia);
            }
        }

        public string NumeroDocumento
        {
            get { return transferencia.NumeroDocumento; }
            set
            {
                if (string.Equals(NumeroDocumento, value, StringComparison.Ordinal))
                    return;

                transferencia.NumeroDocumento = value;

                notify(nameof(NumeroDeCaracteresDocumento));
                cb(vm => vm.NumeroDocumento);
            }
        }

        public decimal Quantidade
        {
            get { return transferencia.Quantidade; }
            set
            {
                // decimal.Equals ignores scale, so changing 1.0 to 1.00 counts as no change.
                if (decimal.Equals(Quantidade, value))
                    return;

                transferencia.Quantidade = value;
                cb(vm => vm.Quantidade);
            }
        }

        public LocalDeArmazenagemDTO LocalDeOrigem
        {
            // A null lookup result is not stored, so an id with no cache entry is looked up again
            // on every read.
            get { return localDeOrigem ?? (localDeOrigem = Cache.LocalDeArmazenagemCache.Consulta(transferencia.IdLocalDeOrigem)); }
        }

        public LocalDeArmazenagemDTO LocalDeDestino
        {
            get { return localDeDestino ?? (localDeDestino = Cache.LocalDeArmazenagemCache.Consulta(transferencia.IdLocalDeDestino)); }
        }

        public ItemDeEstoqueDTO ItemDeEstoque
        {
            get { return itemDeEstoque ?? (itemDeEstoque = Cache.ItemDeEstoqueCache.Consulta(transferencia.IdItemDeEstoque)); }
        }

        public ExtendedBindingList<LookupItem> ItensDeEstoque
        {
            get
            {
                // Once filled, the list is not rebuilt for this view model, even if the active
                // items in the cache change.
                if (itensDeEstoque.Any())
                    return itensDeEstoque;

                var lookupItems = new LookupItemsFactory().Cria(Cache.ItemDeEstoqueCache.ItensAtivos.OrderBy(i => i.Nome));
                itensDeEstoque.Add(lookupItems);

                return itensDeEstoque;
            }
        }

        public ExtendedBindingList<LookupItem> LocaisDeOrigem
        {
            get
            {
                if (locaisDeOrigem.Any())
                    return locaisDeOrigem;

                var lookupItems = new LookupItemsFactory().Cria(Cache.LocalDeArmazenagemCache.LocaisPermitidos.OrderBy(l => l.Nome));
                locaisDeOrigem.Add(lookupItems);

                return locaisDeOrigem;
            }
        }

        private BindingList<string> numerosDeLotes = new BindingList<string>();
        public BindingList<string> NumerosDeLotes
        {
            get { return numerosDeLotes; }
            set
            {
                if (Equals(numerosDeLotes, value))
                    return;

                numerosDeLotes = value;
                cb(vm => vm.NumerosDeLotes);
            }
        }

        public TransferenciaDeEstoqueViewModel(ITransferenciaDeEstoqueView view, TransferenciaDeEstoqueDTO transferencia)
        {
            this.view = view;
            this.transferencia = transferencia;
            // Fills the destination choices from the origin the DTO already holds, so an existing
            // transfer opens with a matching list.
            carregaLocaisDeDestino();
        }

        public void SelecionaLoteDeEstoque()
        {
            try
            {
                // Thrown into this method's own catch so the text reaches the user through
                // view.showMessage.
                if (ItemDeEstoque == null)
                    throw new Exception("Para esta operação, selecione primeiro o item de estoque!");

                var loteDeEstoque = view.SelecionaLoteDeEstoque(ItemDeEstoque);

                // A null result leaves the lot already stored in the DTO unchanged.
                if (loteDeEstoque == null) return;

                // Only these four fields are copied into the DTO's nested lot type.
                transferencia.Lote = new TransferenciaDeEstoqueDTO.LoteDTO
                {
                    DataDeValidade = loteDeEstoque.DataDeValidade,
                    Id = loteDeEstoque.Id,
                    Numero = loteDeEstoque.Numero,
                    TimeStamp = loteDeEstoque.TimeStamp
                };

                notify(nameof(DescricaoDoLote));
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
        }

        public void Salva()
        {
            try
            {
                // valida throws before the wait cursor is shown or anything is posted; the finally
                // block still restores the default cursor.
                valida();
                view.showWaitCursor();
                RestClient.Post("EstoquesAPI/SalvaTransferenciaDeEstoque", transferencia);
                // Reached only when the post does not throw, so the view stays open after a failed
                // save.
                view.Fecha(true);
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

        private void carregaLocaisDeDestino()
        {
            // With cross-company transfers allowed, the list is loaded once from all permitted
            // locations, and later origin changes return early without reloading it.
            if (IsPermitirTransferenciasEntreEmpresas)
            {
                if (LocaisDeDestino.Any()) return;

                var locaisLookupItems = new LookupItemsFactory().Cria(Cache.LocalDeArmazenagemCache.LocaisPermitidos.OrderBy(l => l.Nome));
                LocaisDeDestino.Replace(locaisLookupItems);
                return;
            }

            // With the setting off, the destination list is empty until an origin resolves.
            if (LocalDeOrigem == null)
            {
                LocaisDeDestino.ClearAll();
                return;
            }

            // Only permitted locations of the origin's company are kept, sorted by name.
            var locaisDaEmpresaLookupItems = new LookupItemsFactory().Cria(Cache.LocalDeArmazenagemCache.LocaisPermitidos.Where(l => l.IdEmpresa == LocalDeOrigem.IdEmpresa).OrderBy(l => l.Nome));
            LocaisDeDestino.Replace(locaisDaEmpresaLookupItems);
        }

        private void valida()
        {
            // Gathers every failed rule, one per line, so a single exception reports all of them
            // together.
            var sb = new StringBuilder();

            if (transferencia.IdLocalDeOrigem == 0)
                sb.AppendLine("Local de origem não informado!");

            if (transferencia.IdLocalDeDestino == 0)
                sb.AppendLine("Local de destino não informado!");

            // Checked only when both ids are set, so two unset locations produce the two "not
            // informed" messages rather than this one.
            if (transferencia.IdLocalDeOrigem > 0 && transferencia.IdLocalDeDestino > 0 && transferencia.IdLocalDeDestino == transferencia.IdLocalDeOrigem)
                sb.AppendLine("Local de destino igual ao de origem!");

            // The company rule applies only with the setting off and both locations chosen.
            if (!IsPermitirTransferenciasEntreEmpresas && transferencia.IdLocalDeOrigem > 0 && transferencia.IdLocalDeDestino > 0 && LocalDeDestino.IdEmpresa != LocalDeOrigem.IdEmpresa)
                sb.AppendLine("Transferência entre empresas não permitida!");

            if (transferencia.IdItemDeEstoque == 0)
                sb.AppendLine("Item de estoque não informado!");

            // A lot is required only when the item resolves and tracks stock by lot.
            if (ItemDeEstoque != null && ItemDeEstoque.ControlarEstoquePorLote && transferencia.Lote == null)
                sb.AppendLine("Lote não informado!");

            if (transferencia.DataReferencia <= DateTime.MinValue)
                sb.AppendLine("Data de referência não informada!");

            // Zero and negative quantities are both rejected.
            if (transferencia.Quantidade <= 0)
                sb.AppendLine("Quantidade inválida!");

            if (sb.Length > 0) throw new Exception(sb.ToString());
        }
    }
}
