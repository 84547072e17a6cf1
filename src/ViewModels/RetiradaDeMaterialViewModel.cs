/*
 * Drives a form that records a material withdrawal against a requisition. Each movement of the DTO
 * is wrapped in a Detalhe row that writes straight through to it, and Detalhes stays index-aligned
 * with Retirada.Movimentos. Rows can be removed, or linked to a weighing whose remaining balance
 * then sets the row's quantity and net weight. SalvaRetirada runs valida, posts the whole Retirada
 * over REST, optionally asks the view for a receipt and closes the view. Errors are shown through
 * the view, with a dedicated message when the text mentions a deadlock.
 */
using DataTransfer.DTO;
using DataTransfer.Proxy;
using Domain.selectable;
using Facilities.Caches;
using Facilities.classes;
using PelviZa.Interfaces;
using GRBase.viewModel;
using Infra.TypeExtension;
using Infra.Type;
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using System.Text;
using WebserviceClients.Rest;
using WebserviceClients.Services;

namespace PelviZa.ViewModels
{
    public class RetiradaDeMaterialViewModel : VmBase
    {
        /// <summary>
        /// Keeps no state of its own, so edits made through a row are exactly what valida and
        /// SalvaRetirada later read from Retirada.Movimentos.
        /// </summary>
        public class Detalhe : VmBase
        {
            private readonly RetiradaDeMaterialDTO.Movimento movimento;

            public int IdItem { get { return movimento.IdItem; } }
            public string NomeDoItem { get { return movimento.NomeDoItem; } }
            public string EnderecoDeEstoque { get { return movimento.EnderecoDeEstoque; } }

            public bool IsEntregaDireta
            {
                get { return movimento.IsEntregaDireta; }
                set
                {
                    if (IsEntregaDireta == value) return;
                    movimento.IsEntregaDireta = value;
                    notify();
                }
            }

            public int? IdPesagem
            {
                get { return movimento.IdPesagem; }
                set
                {
                    // Nullable Equals treats two nulls as equal, so clearing an already empty
                    // weighing raises no notice.
                    if (IdPesagem.Equals(value)) return;
                    movimento.IdPesagem = value;
                    notify();
                }
            }

            public string DescricaoDaPesagem
            {
                get { return movimento.DescricaoDaPesagem; }
                set
                {
                    if (string.Equals(DescricaoDaPesagem, value)) return;
                    movimento.DescricaoDaPesagem = value;
                    notify();
                }
            }

            public string NomeDaUnidade { get { return movimento.NomeDaUnidade; } }
            
            public decimal Quantidade
            {
                get { return movimento.Quantidade; }
                set
                {
                    if (Quantidade.Equals(value)) return;
                    movimento.Quantidade = value;
                    notify();
                }
            }

            public decimal? PesoLiquido
            {
                get { return movimento.PesoLiquido; }
                set
                {
                    if (PesoLiquido.Equals(value)) return;
                    movimento.PesoLiquido = value;
                    notify();
                }
            }

            public Detalhe(RetiradaDeMaterialDTO.Movimento movimento)
            {
                this.movimento = movimento;
            }
        }

        private readonly IRetiradaDeMaterialView view;
        /// <summary>
        /// Not part of the Retirada DTO; it only decides whether GeraRecibo is called after a
        /// successful save.
        /// </summary>
        private bool gerarRecibo;

        public bool IsEnderecoDeEstoqueVisivel
        {
            get { return Retirada.Movimentos.Where(m => !string.IsNullOrEmpty(m.EnderecoDeEstoque)).Any(); }
        }

        public bool IsPesagemVisivel
        {
            get { return CacheLocal.Balancas.Any(); }
        }

        public decimal PercentagemDeTolerancia
        {
            // Read from the parameter cache on every access, including each use inside valida.
            get { return Cache.ParametroDeSistemaCache.ValorDeParametroAsDecimal(@"PERCENTAGEM_TOLERANCIA_RETIRADAS_ESTOQUE"); }
        }

        public RequisicaoDeMaterialDTO Requisicao { get; }
        public RetiradaDeMaterialDTO Retirada { get; }

        public bool GerarRecibo
        {
            get { return gerarRecibo; }
            set
            {
                if (gerarRecibo == value) return;
                gerarRecibo = value;
                notify();
            }
        }

        public string IdRequisicao
        {
            // Uses the requisition ID stored on Retirada, not the one on Requisicao.
            get { return string.Format(@"Requisição {0}", Retirada.IdRequisicaoDeMaterial); }
        }

        public string Data 
        { 
            // An unset date (DateTime.MinValue) is shown as an empty string.
            get { return Retirada.Data != DateTime.MinValue ? Retirada.Data.ToString(@"dd/MM/yyyy") : string.Empty; } 
            set 
            { 
                // Compares the formatted text with the input, so entering the same day again
                // changes nothing; other text is converted by FormatAndParse.
                if(Data.Equals(value)) return;
                Retirada.Data = value.FormatAndParse();
                notify();
            } 
        }
    
        public ExtendedBindingList<Detalhe> Detalhes { get; }

        public RetiradaDeMaterialViewModel(IRetiradaDeMaterialView view, RequisicaoDeMaterialDTO requisicao, RetiradaDeMaterialDTO retirada)
        {
            this.view = view;
            Requisicao = requisicao;
            Retirada = retirada;
            // Built once, in movement order; afterwards both lists must change together at the
            // same index, as ExcluiItem does.
            Detalhes = criaDetalhes(Retirada.Movimentos);
        }

        public void SalvaRetirada()
        {
            try
            {
                valida();
                // The receipt is requested only after the post returns, and before the view is
                // closed.
                view.showWaitCursor();
                RestClient.Post(@"EstoquesAPI/RequisicoesDeMateriais/SalvaRetirada", Retirada);
                if (GerarRecibo) view.GeraRecibo();
                view.Fecha(true);
            }
            catch (Exception ex)
            {
                // The message is upper-cased, so the match ignores case; the user is told that
                // average stock costs are being recalculated and to retry in a few seconds.
                if (ex.Message.ToUpper().Contains("DEADLOCK"))
                    view.showMessage("Não foi possível completar a transação porque o sistema está recalculando os custos médios do estoque. Por favor, aguardo alguns segundos e tente novamente!");
                else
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
                // Deleting a zero-quantity row needs confirmation, and declining returns with both
                // lists untouched. The movement is removed before its Detalhe at the same index;
                // an out-of-range index is swallowed by the empty catch.
                if (Retirada.Movimentos[indice].Quantidade == 0 && !view.Confirma(@"Não é mais necessário excluir itens com quantidade zero. Eles serão desconsiderados na retirada. Continuar com a exclusão?")) return;
                Retirada.Movimentos.RemoveAt(indice);
                Detalhes.RemoveAt(indice);
            }
            catch (ArgumentOutOfRangeException)
            {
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

        public void VinculaPesagem(int indice)
        {
            try
            {
                // An index outside Detalhes ends in the empty catch below as a silent no-op. The
                // item checks run before the wait cursor and the service call, and they guarantee
                // a non-zero conversion factor for the division further down.
                var detalhe = Detalhes[indice];
                var item = Cache.ItemDeEstoqueCache.Consulta(detalhe.IdItem);
                if (ReferenceEquals(item, null)) throw new Exception(@"Item de estoque não encontrado!");
                if (ReferenceEquals(item.Unidade, null)) throw new Exception(@"Unidade de medida não encontrada!");
                if (!item.Unidade.FatorDeConversaoParaKg.HasValue || item.Unidade.FatorDeConversaoParaKg.Value == 0) throw new Exception(@"Unidade de medida não conversível para Kg!");
                view.showWaitCursor();
                // Direct-delivery rows draw from reception weighings that still have outbound
                // balance to link, the others from dispatch weighings; the list is then cut down
                // to this row's item and ordered by ticket number.
                var pesagens = detalhe.IsEntregaDireta
                    ? Estoques2.ListaPesagensDeRecepcaoComSaldoDeSaidaAVincular(Login.SessionId)
                    : Estoques2.ListaPesagensDeExpedicaoComSaldoAVincular(Login.SessionId);
            
                pesagens.Pesagens = pesagens.Pesagens.Where(p => p.IdItemDeEstoque == detalhe.IdItem).OrderBy(p => p.NumeroDoTicket).ToList();
                var opcoes = new ExtendedSelectableListFactory().Create(pesagens, null, true);
                var opcao = view.SelecionaItem(@"Selecione a pesagem", opcoes);
                // Cancelling, or picking an option whose Id matches no listed weighing, leaves the
                // row unchanged; the finally block still restores the cursor.
                if (ReferenceEquals(opcao, null)) return;
                var pesagem = pesagens.Pesagens.FirstOrDefault(p => p.IdPesagem == opcao.Id);
                if (ReferenceEquals(pesagem, null)) return;
            
                detalhe.IdPesagem = opcao.Id;
                detalhe.DescricaoDaPesagem = opcao.Caption;
                // The balance (kg) in the item's unit, rounded to 2 places, e.g. 12000 kg at 60 kg
                // a sack gives 200; the weight linked is that quantity in kg.
                detalhe.Quantidade = decimal.Round(pesagem.SaldoAVincularSaida / item.Unidade.FatorDeConversaoParaKg.Value, 2);
                // Rebuilt from the rounded quantity, so it can differ slightly from the weighing
                // balance: 1000 kg at a factor of 3 gives 333.33 units and 999.99 kg.
                detalhe.PesoLiquido = decimal.Round(detalhe.Quantidade * item.Unidade.FatorDeConversaoParaKg.Value, 2);
                
            }
            catch (ArgumentOutOfRangeException)
            {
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

        private ExtendedBindingList<Detalhe> criaDetalhes(IEnumerable<RetiradaDeMaterialDTO.Movimento> movimentos)
        {
            var detalhes = new ExtendedBindingList<Detalhe>();
            foreach (var m in movimentos)
            {
                detalhes.AddItem(new Detalhe(m));
            }
            return detalhes;
        }

        private void valida()
        {
            var critica = new StringBuilder();
            // Dates at or below SqlDateTime.MinValue, which include an unset DateTime.MinValue,
            // are invalid. The list is also rejected when it is empty or when every quantity is
            // zero or negative.
            if (Retirada.Data <= (DateTime)SqlDateTime.MinValue) critica.AppendLine(@"Data inválida!");
            if (Retirada.Data > DateTime.Today) critica.AppendLine(@"Data está no futuro!");
            if (!Retirada.Movimentos.Any()) critica.AppendLine(@"Nenhuma retirada foi informada!");
            if (Retirada.Movimentos.All(m => m.Quantidade <= 0)) critica.AppendLine(@"Informe a(s) quantidade(s) a retirar!");
            // The > MinValue guard keeps an unset date from also reporting this message on top of
            // the invalid-date one.
            if (Retirada.Data > DateTime.MinValue && Retirada.Data < Requisicao.DataDeEmissao) critica.AppendLine(@"Data de retirada inferior à data de emissão da requisição!");
            foreach (var movimento in Retirada.Movimentos)
            {
                // Each movement is matched to the requisition item with the same stock-item ID.
                // The ceiling is Saldo plus the tolerance share of the requested quantity:
                // Quantidade 100, Saldo 40 and 5% allow up to 45.
                var item = Requisicao.Itens.FirstOrDefault(d => d.IdItemDeEstoque == movimento.IdItem);
                if (movimento.Quantidade <= item.Saldo + (item.Quantidade * (PercentagemDeTolerancia / 100))) continue;
                critica.AppendLine(string.Format(@"Quantidade informada de {0} está acima da margem de tolerância de {1:##0.##}%!", movimento.NomeDoItem, PercentagemDeTolerancia));
            }
            // Movements with no linked weighing fail only when their stock item requires weighing;
            // an item missing from the cache is reported instead.
            foreach (var movimento in Retirada.Movimentos.Where(m => !m.IdPesagem.HasValue))
            {
                var item = Cache.ItemDeEstoqueCache.Consulta(movimento.IdItem);
                if (ReferenceEquals(item, null))
                {
                    critica.AppendLine(@"Item de estoque " + movimento.NomeDoItem + @" não encontrado!");
                    continue;
                }
                if (!item.PesagemObrigatoria) continue;
                critica.AppendLine(@"A pesagem de " + movimento.NomeDoItem + @" é obrigatória!");
            }
            // Any movement carrying a net weight needs a unit with a non-zero kg factor, the same
            // rule VinculaPesagem checks before linking; an item missing from the cache can be
            // reported by both loops.
            foreach (var movimento in Retirada.Movimentos.Where(m => m.PesoLiquido.HasValue))
            {
                var item = Cache.ItemDeEstoqueCache.Consulta(movimento.IdItem);
                if (ReferenceEquals(item, null))
                {
                    critica.AppendLine(@"Item de estoque " + movimento.NomeDoItem + @" não encontrado!");
                    continue;
                }
                if (ReferenceEquals(item.Unidade, null))
                {
                    critica.AppendLine(@"Unidade de medida " + movimento.NomeDaUnidade + @" não encontrada!");
                    continue;
                }
                if (item.Unidade.FatorDeConversaoParaKg.HasValue && item.Unidade.FatorDeConversaoParaKg.Value != 0) continue;
                critica.AppendLine(@"A unidade " + movimento.NomeDaUnidade + @" não possui fator de conversão para Kg!");
            }
            // All collected lines are thrown as one exception before anything is posted, and
            // SalvaRetirada's catch shows them.
            if (critica.Length > 0) throw new Exception(critica.ToString());
        }
    }
}
