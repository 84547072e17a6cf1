/*
 * Edits one stock-loss entry held in a shared DTO, whose date, stock item, loss percentage, debit
 * account and agricultural year are bound to a view. Changing the date or the item reloads the
 * item's positive stock balances from a web service. Each balance becomes a DTO row, wrapped by a
 * nested ItemVM that derives the loss quantity from stock times percentage. The percentage and the
 * account are also saved as user preferences. Salva validates the DTO, sends it to the web service
 * and closes the view only if the call succeeds.
 */
using DataTransfer.DTO;
using Facilities.Attributes;
using Presentation.Infra.Sugestion;
using System;
using System.Linq;
using System.Text;
using Infra;
using Infra.Type;
using GRBase.viewModel;
using PelviZa.Interfaces;
using Constants.VO;

namespace PelviZa.ViewModels
{
    public class LancamentoDeQuebrasTecnicasViewModel : VmBase
    {
        /// <summary>
        /// Used for dialogs, messages and cursor changes; the nested ItemVM reaches it through its
        /// parent to pick cost centres and lots.
        /// </summary>
        public readonly ILancamentoDeQuebrasTecnicasView view;

        /// <summary>
        /// Every property reads and writes straight through to this object, and it is what Salva
        /// sends. Its Itens list is kept parallel to the Itens rows below, index for index.
        /// </summary>
        private readonly LancamentoDeQuebrasTecnicasDTO lancamento;

        /// <summary>
        /// Cached account for IdContaContabil, filled by the ContaContabil getter and cleared
        /// whenever the id changes.
        /// </summary>
        private ContaContabilDTO contaContabil;

        [Facilities.Attributes.Notify("Data")]
        public string Data
        {
            // DateTime.MinValue marks an unset date and is shown as an empty string.
            get { return lancamento.Data != DateTime.MinValue ? lancamento.Data.ToString("dd/MM/yyyy") : string.Empty; }
            set
            {
                // Compares the formatted text, so re-entering the same date does not trigger a
                // reload from the web service.
                if (String.Equals(Data, value))
                {
                    return;
                }
                lancamento.Data = Infra.TypeExtension.MyDate.FormatAndParse(value);
                // Reloading clears all rows, so cost centres, lots and edited quantities chosen
                // for the previous date are discarded.
                carregaItens();
                notify(nameof(Data));
            }
        }

        [Facilities.Attributes.Notify("IdItemDeEstoque")]
        public int IdItemDeEstoque
        {
            get { return lancamento.IdItemDeEstoque; }
            set
            {
                if (IdItemDeEstoque == value)
                {
                    return;
                }
                lancamento.IdItemDeEstoque = value;
                carregaItens();
                notify(nameof(IdItemDeEstoque));
            }
        }

        [Facilities.Attributes.Notify("Percentagem")]
        public decimal Percentagem
        {
            get { return lancamento.Percentagem; }
            set
            {
                if (decimal.Equals(Percentagem, value))
                {
                    return;
                }
                lancamento.Percentagem = value;
                // The new value is written into every row, and each row recalculates its loss
                // quantity.
                Facilities.classes.Login.SetPreferencia("QuebrasTecnicasPercentagem", value);
                atribuiPercentagemAosItens();
                notify(nameof(Percentagem));
            }
        }

        [Facilities.Attributes.Notify("IdContaContabil")]
        public int IdContaContabil
        {
            get { return lancamento.IdContaContabil; }
            set
            {
                if (IdContaContabil == value)
                {
                    return;
                }
                // Clearing the cache first makes the ContaContabil getter on the next line look up
                // the new id. The field read afterwards is the one that getter just filled.
                contaContabil = null;
                lancamento.IdContaContabil = value;
                Facilities.classes.Login.SetPreferencia("QuebrasTecnicasIdContaDebito", value);
                // Formats the description as "Classificacao - Nome (CodigoReduzido)". It is null
                // when no account is found for the id.
                lancamento.DescricaoDaContaContabil = ContaContabil != null ? string.Format("{0} - {1} ({2})", contaContabil.Classificacao, contaContabil.Nome, contaContabil.CodigoReduzido) : null;
                notify(nameof(DescricaoDaContaContabil));
                notify(nameof(IdContaContabil));
            }
        }

        public string DescricaoDaContaContabil { get { return lancamento.DescricaoDaContaContabil; } }

        public ContaContabilDTO ContaContabil
        {
            // Lazy lookup by id. A null result is not cached, so each read retries the lookup.
            get { return contaContabil ?? (contaContabil = Facilities.Caches.Cache.ContaContabilCache.ConsultaContaPorId(lancamento.IdContaContabil)); }
        }

        [Facilities.Attributes.Notify("IdAnoAgricola")]
        public int IdAnoAgricola
        {
            get { return lancamento.IdAnoAgricola; }
            set
            {
                if (IdAnoAgricola == value)
                {
                    return;
                }
                lancamento.IdAnoAgricola = value;
                notify(nameof(IdAnoAgricola));
            }
        }

        /// <summary>
        /// Builds a new list on every read, limited to active items of type ProdutoAgricola.
        /// </summary>
        public ExtendedBindingList<Sugestion> OpcoesDeItensDeEstoque { get { return new ExtendedBindingList<Sugestion>(new SugestionFactory().Cria(Facilities.Caches.Cache.ItemDeEstoqueCache.ItensAtivos.Where((i) => i.Tipo == TipoDeEstoqueVO.ProdutoAgricola).ToList())); } }

        public ExtendedBindingList<Sugestion> OpcoesDeCentrosDeCustos
        {
            get
            {
                try
                {
                    var lstOrdenada = Facilities.Caches.CacheLocal.CentrosDeCustosAtivos.OrderBy(c => c.Nome);
                    return new ExtendedBindingList<Sugestion>(new SugestionFactory().Cria(lstOrdenada));
                }
                catch (Exception ex)
                {
                    // On failure the error is shown and an empty list is bound instead.
                    view.showMessage(ex);
                    return new ExtendedBindingList<Sugestion>();
                }
            }
        }

        public ExtendedBindingList<Sugestion> OpcoesDeAnosAgricolas
        {
            get
            {
                // Sorted in descending order of the formatted year string.
                var lstOrdenada = Facilities.Caches.Cache.AnoAgricolaCache.AnosAgricolasAtivos.OrderByDescending(a => a.AnoFormatado);
                return new ExtendedBindingList<Sugestion>(new SugestionFactory().Cria(lstOrdenada));
            }
        }

        /// <summary>
        /// Bound rows. Row i wraps lancamento.Itens[i], and carregaItens and ExcluiItem depend on
        /// that pairing.
        /// </summary>
        public ExtendedBindingList<ItemVM> Itens { get; } = new ExtendedBindingList<ItemVM>();

        public LancamentoDeQuebrasTecnicasViewModel(ILancamentoDeQuebrasTecnicasView view, LancamentoDeQuebrasTecnicasDTO lancamento)
        {
            this.view = view;
            this.lancamento = lancamento;
            // Preloads the account so the description lookup does not have to hit the cache again.
            contaContabil = Facilities.Caches.Cache.ContaContabilCache.ConsultaContaPorId(lancamento.IdContaContabil);
        }

        public void SelecionaContaContabil()
        {
            try
            {
                // Offers only cost and expense accounts, ordered by classification.
                var contasOrdenadas = Facilities.Caches.Cache.ContaContabilCache.ContasDeCustosEDespesas.OrderBy(c => c.Classificacao).ToList();
                var contaSelecionada = view.SelecionaContaContabil(contasOrdenadas, false);

                // A null result means the dialog was cancelled, and the current account is kept.
                if (contaSelecionada == null)
                {
                    return;
                }

                // Goes through the property setter, so the description, the preference and the
                // notifications are all updated.
                IdContaContabil = contaSelecionada.Id;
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

        public void ExcluiItem(int indice)
        {
            try
            {
                // Removes the same index from both lists to keep them paired.
                Itens.RemoveAt(indice);
                lancamento.Itens.RemoveAt(indice);
            }
            catch (Exception ex)
            {
                // An out-of-range index is ignored without showing a message.
                if (ex is ArgumentOutOfRangeException)
                {
                    return;
                }
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        public void Salva()
        {
            try
            {
                // Runs before the wait cursor appears, so validation errors show up immediately.
                valida();
                view.showWaitCursor();
                WebserviceClients.Services.Estoques.SalvaLancamentoDeQuebrasTecnicas(Facilities.classes.Login.SessionId, lancamento);
                // Reached only if the service call did not throw; otherwise the error is shown and
                // the view stays open.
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

        /// <summary>
        /// Rebuilds the rows from the stock balances for the current item and date.
        /// </summary>
        private void carregaItens()
        {

            try
            {
                // Clears both lists before the early return, so rows from a previous item or date
                // never linger while a field is unset.
                lancamento.Itens.Clear();
                Itens.ClearAll();
                view.showWaitCursor();

                if (lancamento.IdItemDeEstoque == 0 || lancamento.Data == DateTime.MinValue)
                {
                    return;
                }

                var saldosEmEstoque = WebserviceClients.Services.Estoques.ListaSaldosDeEstoqueDoItem(Facilities.classes.Login.SessionId, lancamento.IdItemDeEstoque, lancamento.Data).ToList();
                // Keeps only positive balances. For example, balances of 10, 0 and -2 produce a
                // single row for 10.
                saldosEmEstoque = saldosEmEstoque.Where(s => s.Quantidade > decimal.Zero).ToList();

                if (saldosEmEstoque.Any() == false)
                {
                    view.showInfo("Não há saldo em estoque do item selecionado!");
                    return;
                }

                foreach (var saldoEmEstoque in saldosEmEstoque)
                {
                    // The location name stays null if the cache has no such location.
                    var localDeArmazenagem = Facilities.Caches.Cache.LocalDeArmazenagemCache.Consulta(saldoEmEstoque.IdLocal);

                    var item = new LancamentoDeQuebrasTecnicasDTO.Item()
                    {
                        IdLocalDeArmazenagem = saldoEmEstoque.IdLocal,
                        NomeDoLocalDeArmazenagem = localDeArmazenagem?.Nome,
                        Lote = saldoEmEstoque.Lote != null ? new LancamentoDeQuebrasTecnicasDTO.LoteDTO
                        {
                            DataDeValidade = saldoEmEstoque.Lote.DataDeValidade,
                            Id = saldoEmEstoque.Lote.Id,
                            Numero = saldoEmEstoque.Lote.Numero
                        } : null,
                        PercentagemQuebra = Percentagem,
                        QuantidadeEmEstoque = saldoEmEstoque.Quantidade
                    };

                    lancamento.Itens.Add(item);
                    // The ItemVM constructor computes the row's loss quantity right away.
                    Itens.AddItem(new ItemVM(this, item));
                }
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                // Runs even on early return or error, so the grid reflects the cleared or rebuilt
                // list.
                Itens.ResetBindings();
                view.showDefaultCursor();
            }
        }

        private void atribuiPercentagemAosItens()
        {
            try
            {
                foreach (var item in Itens)
                {
                    // Goes through the ItemVM setter, which recalculates each row's quantity.
                    item.PercentagemQuebra = Percentagem;
                }
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
        }

        /// <summary>
        /// Collects every problem into one message instead of stopping at the first one.
        /// </summary>
        private void valida()
        {
            var erros = new StringBuilder();

            // The date must be later than the minimum SqlDateTime and no later than today.
            if (lancamento.Data <= System.Data.SqlTypes.SqlDateTime.MinValue.Value || lancamento.Data > DateTime.Today)
            {
                erros.AppendLine("Data inválida");
            }
            
            if (lancamento.IdItemDeEstoque == 0)
            {
                erros.AppendLine("Item de estoque inválido!");
            }
            
            if (lancamento.IdContaContabil == 0)
            {
                erros.AppendLine("Conta débito inválida!");
            }

            if (lancamento.IdAnoAgricola == 0)
            {
                erros.AppendLine("Ano agrícola inválido!");
            }

            foreach (var item in lancamento.Itens)
            {
                if (item.IdCentroDeCusto == 0)
                {
                    erros.AppendLine("Centro de custos não informado para " + item.NomeDoLocalDeArmazenagem + " " + item.Lote?.Numero);
                }

                // The percentage must be in the range (0, 100]. For example, 0 and 100.5 are
                // rejected and 100 is accepted.
                if (item.PercentagemQuebra <= decimal.Zero || item.PercentagemQuebra > 100)
                {
                    erros.AppendLine("Percentagem inválida para " + item.NomeDoLocalDeArmazenagem + " " + item.Lote?.Numero);
                }
            }

            if (erros.Length > 0)
            {
                // Thrown as a plain Exception carrying all the lines; Salva catches it and shows
                // it to the user.
                throw new Exception(erros.ToString());
            }
        }

        /// <summary>
        /// Grid row for one DTO item. Its setters write to the shared item, so edits reach the
        /// saved entry directly.
        /// </summary>
        public class ItemVM : VmBase
        {
            private readonly LancamentoDeQuebrasTecnicasDTO.Item item;
            private readonly LancamentoDeQuebrasTecnicasViewModel viewModel;

            public string NomeDoLocalDeArmazenagem { get { return item.NomeDoLocalDeArmazenagem; } }
            public string NumeroDoLote { get { return item.Lote?.Numero; } }

            /// <summary>
            /// Shows the placeholder "Selecione" until a cost centre is chosen.
            /// </summary>
            public string NomeDoCentroDeCusto { get { return item.NomeDoCentroDeCusto ?? "Selecione"; } }

            [Notify("QuantidadeEmEstoque")]
            public decimal QuantidadeEmEstoque
            {
                get { return item.QuantidadeEmEstoque; }
                set
                {
                    if (decimal.Equals(QuantidadeEmEstoque, value))
                    {
                        return;
                    }
                    item.QuantidadeEmEstoque = value;
                    notify(nameof(QuantidadeEmEstoque));
                }
            }

            [Notify("PercentagemQuebra")]
            public decimal PercentagemQuebra
            {
                get { return item.PercentagemQuebra; }
                set
                {
                    if (decimal.Equals(PercentagemQuebra, value))
                    {
                        return;
                    }
                    item.PercentagemQuebra = value;
                    // The quantity is recalculated from the new percentage before notifying.
                    CalculaQuantidade();
                    notify(nameof(PercentagemQuebra));
                }
            }

            [Notify("QuantidadeQuebra")]
            public decimal QuantidadeQuebra
            {
                get { return item.QuantidadeQuebra; }
                set
                {
                    if (decimal.Equals(QuantidadeQuebra, value))
                    {
                        return;
                    }
                    // Setting this directly overrides the computed value until the percentage
                    // changes again.
                    item.QuantidadeQuebra = value;
                    notify(nameof(QuantidadeQuebra));
                }
            }

            public ItemVM(LancamentoDeQuebrasTecnicasViewModel viewModel, LancamentoDeQuebrasTecnicasDTO.Item item)
            {
                this.item = item;
                this.viewModel = viewModel;
                CalculaQuantidade();
            }

            public void CalculaQuantidade()
            {
                // Example: 1234.5 × 2.5 / 100 = 30.8625, which rounds to 30.86. decimal.Round uses
                // banker's rounding here, so 0.125 becomes 0.12.
                QuantidadeQuebra = decimal.Round(QuantidadeEmEstoque * PercentagemQuebra / 100, 2);
            }
            public void SelecionaCentroDeCusto()
            {
                // A null result means the user cancelled, and the row is left unchanged.
                var centroSelecionado = viewModel.view.SelecionaCentroDeCusto();

                if (centroSelecionado == null)
                {
                    return;
                }

                // Stores the centre's id, its business unit and its name. valida checks the id.
                item.IdCentroDeCusto = centroSelecionado.Id;
                item.IdUnidadeDeNegocio = centroSelecionado.IdUnidade;
                item.NomeDoCentroDeCusto = centroSelecionado.Nome;

                notify(nameof(NomeDoCentroDeCusto));
            }

            public void SelecionaLoteDeEstoque()
            {
                try
                {
                    // Looks up the header's current stock item so the dialog can list that item's
                    // lots.
                    var itemSelecionado = Facilities.Caches.Cache.ItemDeEstoqueCache.Consulta(viewModel.IdItemDeEstoque);

                    var loteSelecionado = viewModel.view.SelecionaLoteDeEstoque(itemSelecionado);

                    if (loteSelecionado == null)
                    {
                        return;
                    }

                    // Replaces the row's lot with a copy of the chosen one, including its
                    // TimeStamp.
                    item.Lote = new LancamentoDeQuebrasTecnicasDTO.LoteDTO
                    {
                        DataDeValidade = loteSelecionado.DataDeValidade,
                        Id = loteSelecionado.Id,
                        Numero = loteSelecionado.Numero,
                        TimeStamp = loteSelecionado.TimeStamp
                    };

                    notify(nameof(NumeroDoLote));
                }
                catch (Exception ex)
                {
                    viewModel.view.showMessage(ex);
                }
            }
        }
    }
}
