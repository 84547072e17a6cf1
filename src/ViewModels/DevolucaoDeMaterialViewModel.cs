/*
 * Backs a screen for returning material taken on a requisition. It wraps the return DTO and shows
 * each of its movements as a Detalhe row. Row setters write straight into the DTO's movements, so
 * Devolucao.Movimentos and Detalhes must stay index-aligned, and ExcluiItem and VinculaPesagem
 * both address a row by that shared index. Saving validates the whole return, posts it to a REST
 * endpoint, optionally asks the view for a receipt, then closes the view. The public methods catch
 * their errors and show them through the view rather than letting them escape.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using System.Text;

using Facilities.Caches;
using static Facilities.Caches.Cache;
using Facilities.classes;

using DataTransfer.DTO;
using DataTransfer.Proxy;

using Domain.selectable;
using GRBase.generico;
using PelviZa.Interfaces;
using GRBase.viewModel;
using Infra.Type;
using Infra.TypeExtension;
using WebserviceClients.Rest;
using WebserviceClients.Services;

namespace PelviZa.ViewModels {

    public class DevolucaoDeMaterialViewModel : VmBase {

        private readonly IDevolucaoDeMaterialView view;
        private bool gerarRecibo;

        public bool IsEnderecoDeEstoqueVisivel {
            // True when at least one movement has a non-empty stock address. It is recomputed on
            // every read and no change notification is raised for it.
            get { return Devolucao.Movimentos.Where(m => !string.IsNullOrEmpty(m.EnderecoDeEstoque)).Any(); }
        }

        public bool IsPesagemVisivel {
            // Depends only on whether the local cache holds any scale, not on the rows.
            get { return CacheLocal.Balancas.Any(); }
        }

        public RequisicaoDeMaterialDTO Requisicao { get; }

        public DevolucaoDeMaterialDTO Devolucao { get; }

        public bool GerarRecibo {
            get {
                return gerarRecibo;
            }
            set {
                // Returning early on an unchanged value avoids raising a change notification that
                // bindings would react to.
                if (gerarRecibo == value)
                    return;

                gerarRecibo = value;
                notify(cd.GerarRecibo);
            }
        }

        public string IdRequisicao {
            get { return $"Requisição {Devolucao.IdRequisicaoDeMaterial}"; }
        }

        public string Data {
            get {
                // DateTime.MinValue means no date is set and is shown as empty text; any other
                // date is shown as day/month/year.
                return Devolucao.Data == DateTime.MinValue
                    ? string.Empty
                    : Devolucao.Data.ToString("dd/MM/yyyy");
            }
            set {
                // The comparison is against the formatted text, so retyping the same date neither
                // re-parses it nor notifies.
                if (string.Equals(Data, value, StringComparison.Ordinal))
                    return;

                Devolucao.Data = value.FormatAndParse();
                notify(cd.Data);
            }
        }

        public ExtendedBindingList<Detalhe> Detalhes { get; }

        public DevolucaoDeMaterialViewModel(IDevolucaoDeMaterialView view, RequisicaoDeMaterialDTO requisicao, DevolucaoDeMaterialDTO devolucao) {
            this.view = view;
            Requisicao = requisicao;
            Devolucao = devolucao;
            // The rows are built once, in movement order, so row i wraps movement i. Later changes
            // to Movimentos made outside ExcluiItem are not reflected here.
            Detalhes = criaDetalhes(Devolucao.Movimentos);
        }

        public void SalvaDevolucao() {
            try {
                // A validation failure throws before the wait cursor is shown and goes straight to
                // the catch; the finally still resets the cursor.
                valida();
                view.showWaitCursor();

                // If the post throws, neither the receipt nor the closing of the view happens.
                RestClient.Post("EstoquesAPI/RequisicoesDeMateriais/SalvaDevolucao", Devolucao);

                if (GerarRecibo) {
                    view.GeraRecibo();
                }

                view.Fecha(true);
            }
            catch (Exception ex) {
                // The message is upper-cased first, so "deadlock" in any case gets the friendly
                // retry text; every other error shows the exception itself.
                if (ex.Message.ToUpper().Contains("DEADLOCK")) {
                    view.showMessage("Não foi possível completar a transação porque o sistema está recalculando os custos médios do estoque. Por favor, aguardo alguns segundos e tente novamente!");
                }
                else {
                    view.showMessage(ex);
                }
            }
            finally {
                view.showDefaultCursor();
            }
        }

        public void ExcluiItem(int indice) {
            try {
                // A zero-quantity row first asks for confirmation; declining leaves both lists
                // untouched.
                if (Devolucao.Movimentos[indice].Quantidade == 0 && !view.Confirma("Não é mais necessário excluir itens com quantidade zero. Eles serão desconsiderados na devolução. Continuar com a exclusão?"))
                    return;

                // The movement and its row are removed at the same index to keep the two lists
                // aligned.
                Devolucao.Movimentos.RemoveAt(indice);
                Detalhes.RemoveAt(indice);
            }
            catch (ArgumentOutOfRangeException) {
                // ignora
            }
            catch (Exception ex) {
                view.showMessage(ex);
            }
            finally {
                // Resets the cursor even though this method never sets a wait cursor.
                view.showDefaultCursor();
            }
        }

        public void VinculaPesagem(int indice) {
            try {
                // An index outside the rows throws ArgumentOutOfRangeException, which is silently
                // ignored below.
                var detalhe = Detalhes[indice];
                var item = Cache.ItemDeEstoqueCache.Consulta(detalhe.IdItem);
                if (item == null)
                    throw new Exception("Item de estoque não encontrado!");

                if (item.Unidade == null)
                    throw new Exception("Unidade de medida não encontrada!");

                // A missing or zero factor is rejected before any service call, because the
                // quantity below divides by it.
                if (!item.Unidade.FatorDeConversaoParaKg.HasValue || item.Unidade.FatorDeConversaoParaKg.Value == decimal.Zero)
                    throw new Exception("Unidade de medida não conversível para Kg!");

                view.showWaitCursor();
                var sumarioPesagens = Estoques2.ListaPesagensDeRecepcaoComSaldoAVincular(Login.SessionId);
                // Only the weighings of this row's item are offered, by ticket.
                sumarioPesagens.Pesagens = sumarioPesagens.Pesagens.Where(p => p.IdItemDeEstoque == detalhe.IdItem).OrderBy(p => p.NumeroDoTicket).ToList();
                var es = new ExtendedSelectableListFactory().Create(sumarioPesagens, null, false);

                var opcao = view.SelecionaItem("Selecione a pesagem", es);
                // Cancelling the selection leaves the row unchanged; the finally still restores
                // the cursor.
                if (opcao == null)
                    return;

                // The chosen weighing is looked up again to read its open balance; if it is not
                // found, nothing changes.
                var pesagem = sumarioPesagens.Pesagens.Where(p => p.IdPesagem == opcao.Id).FirstOrDefault();
                if (pesagem == null)
                    return;

                detalhe.IdPesagem = opcao.Id;
                detalhe.DescricaoDaPesagem = opcao.Caption;
                // The quantity is the weighing's open balance (kg) in the item's unit, rounded to
                // two decimals. For example, a balance of 600 kg at 60 kg a sack gives 10.
                detalhe.Quantidade = decimal.Round(pesagem.SaldoAVincularEntrada / item.Unidade.FatorDeConversaoParaKg.Value, 2);
                // The net weight linked is that quantity in kg. Validation later compares it with
                // the quantity, so editing the quantity afterwards makes the save fail.
                detalhe.PesoLiquido = decimal.Round(detalhe.Quantidade * item.Unidade.FatorDeConversaoParaKg.Value, 2);
            }
            catch (ArgumentOutOfRangeException) {
                // ignora
            }
            catch (Exception ex) {
                view.showMessage(ex);
            }
            finally {
                view.showDefaultCursor();
            }
        }

        private ExtendedBindingList<Detalhe> criaDetalhes(IEnumerable<RetiradaDeMaterialDTO.Movimento> movimentos) {
            var detalhes = new ExtendedBindingList<Detalhe>();

            foreach (var movimento in movimentos) {
                detalhes.AddItem(new Detalhe(movimento));
            }

            return detalhes;
        }

        private void valida() {
            var sb = new StringBuilder();

            // Rejects dates at or before the SQL Server datetime minimum, which also covers the
            // unset DateTime.MinValue.
            if (Devolucao.Data <= SqlDateTime.MinValue.Value)
                sb.AppendLine("Data inválida!");

            // The comparison is with today's midnight, so a date today that carries a time of day
            // would also be reported.
            if (Devolucao.Data > DateTime.Today)
                sb.AppendLine("Data está no futuro!");

            if (!Devolucao.Movimentos.Any())
                sb.AppendLine("Nenhuma devolução foi informada!");

            // All is true on an empty list, so a return with no movements reports both this
            // message and the previous one.
            if (Devolucao.Movimentos.All(m => m.Quantidade <= 0))
                sb.AppendLine("Informe a(s) quantidade(s) a devolver!");

            if (Devolucao.Data > DateTime.MinValue &&
                Devolucao.Data < Requisicao.DataDeEmissao)
                sb.AppendLine("Data de devolução inferior à data de emissão da requisição!");

            foreach (var movimento in Devolucao.Movimentos) {
                // The movement is matched to the first requisition item with the same item id.
                var itemRequisitado = Requisicao.Itens.FirstOrDefault(d => d.IdItemDeEstoque == movimento.IdItem);

                // For example, 5 withdrawn and 6 informed adds a message naming the item.
                if (movimento.Quantidade > itemRequisitado.QuantidadeRetirada) {
                    sb.AppendLine($"Quantidade informada de {movimento.NomeDoItem} é superior à quantidade retirada!");
                }
            }

            // Rows that already have a weighing are skipped; the others must not be items whose
            // weighing is mandatory.
            foreach (var movimento in Devolucao.Movimentos) {
                if (movimento.IdPesagem.HasValue)
                    continue;

                var item = Cache.ItemDeEstoqueCache.Consulta(movimento.IdItem);
                if (item == null) {
                    sb.AppendLine($"Item de estoque {movimento.NomeDoItem} não encontrado!");
                    continue;
                }

                if (item.PesagemObrigatoria)
                    sb.AppendLine($"A pesagem de {movimento.NomeDoItem} é obrigatória!");
            }

            // Only rows carrying a net weight, such as those linked by VinculaPesagem, are
            // checked. For example, 10 sacks at 60 kg match 600.00, but editing the quantity to 9
            // gives 540.00 and is reported.
            foreach (var movimento in Devolucao.Movimentos) {
                if (!movimento.PesoLiquido.HasValue)
                    continue;

                var item = Cache.ItemDeEstoqueCache.Consulta(movimento.IdItem);
                if (item == null) {
                    sb.AppendLine($"Item de estoque {movimento.NomeDoItem} não encontrado!");
                    continue;
                }

                if (item.Unidade == null) {
                    sb.AppendLine($"Unidade de medida {movimento.NomeDaUnidade} não encontrada!");
                    continue;
                }

                if (!item.Unidade.FatorDeConversaoParaKg.HasValue || item.Unidade.FatorDeConversaoParaKg.Value == decimal.Zero) {
                    sb.AppendLine($"A unidade {movimento.NomeDaUnidade} não possui fator de conversão para Kg!");
                    continue;
                }

                if (decimal.Round(movimento.Quantidade * item.Unidade.FatorDeConversaoParaKg.Value, 2) != movimento.PesoLiquido) {
                    sb.AppendLine($"A quantidade informada de {movimento.NomeDoItem} não confere com o peso líquido!");
                    continue;
                }
            }

            // Every problem found becomes one line of a single exception, so the user sees all of
            // them at once.
            if (sb.Length > 0)
                throw new Exception(sb.ToString());
        }

        /// <summary>
        /// Row view model over one movement. It keeps no copy: each setter writes to the movement
        /// and notifies only when the value actually changes.
        /// </summary>
        public class Detalhe : VmBase {

            private readonly RetiradaDeMaterialDTO.Movimento movimento;

            public int IdItem {
                get { return movimento.IdItem; }
            }

            public string NomeDoItem {
                get { return movimento.NomeDoItem; }
            }

            public string EnderecoDeEstoque {
                get { return movimento.EnderecoDeEstoque; }
            }

            public int? IdPesagem {
                get { return movimento.IdPesagem; }
                set {
                    // Nullable comparison, so clearing a linked weighing to null counts as a
                    // change and notifies.
                    if (IdPesagem == value)
                        return;

                    movimento.IdPesagem = value;
                    notify(cd.IdPesagem);
                }
            }

            public string DescricaoDaPesagem {
                get { return movimento.DescricaoDaPesagem; }
                set {
                    if (string.Equals(DescricaoDaPesagem, value, StringComparison.Ordinal))
                        return;

                    movimento.DescricaoDaPesagem = value;
                    notify(cd.DescricaoDaPesagem);
                }
            }

            public string NomeDaUnidade {
                get { return movimento.NomeDaUnidade; }
            }

            public decimal Quantidade {
                get { return movimento.Quantidade; }
                set {
                    // decimal.Equals compares by value, so 10 and 10.00 count as equal and do not
                    // notify.
                    if (decimal.Equals(Quantidade, value))
                        return;

                    movimento.Quantidade = value;
                    notify(cd.Quantidade);
                }
            }

            public decimal? PesoLiquido {
                get { return movimento.PesoLiquido; }
                set {
                    if (PesoLiquido == value)
                        return;

                    movimento.PesoLiquido = value;
                    notify(cd.PesoLiquido);
                }
            }

            public Detalhe(RetiradaDeMaterialDTO.Movimento movimento) {
                this.movimento = movimento;
            }

        }

    }

}
