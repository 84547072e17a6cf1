/*
 * Backs a screen that lists fabrications in a bindable list of ItemVM rows, filtered by a date
 * period kept in the user's login preferences. AtualizaView refreshes the lookup caches and then
 * reloads the rows from the REST service. The include, copy, alter, delete and CSV import actions
 * either open the view's editor or send one request. They then patch the list locally through
 * adapta instead of reloading it. The cursor, messages, dialogs and file selection all go through
 * the view interface, and most actions show any exception as a message instead of letting it
 * propagate.
 */
using DataTransfer.DTO;
using Facilities.Caches;
using Facilities.classes;
using GRBase.generico;
using GRBase.viewModel;
using Infra;
using PropertyChanged;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using WebserviceClients.Rest;
using WebserviceClients.Services;
using Infra.Type;
using PelviZa.Interfaces;
using Infra.TypeExtension;

namespace PelviZa.ViewModels
{
    [AddINotifyPropertyChangedInterface]
    public class FabricacoesViewModel : VmBase
    {
        /// <summary>
        /// Every user-interface effect goes through this interface, including wait cursors,
        /// confirmations, the editor dialog, file selection and error messages, so the class never
        /// touches controls directly.
        /// </summary>
        private readonly IFabricacoesView view;
        private string textoBusca;
        public string TextoBusca
        {
            get { return textoBusca; }
            set
            {
                // Setting the same text again returns early, so the filter is not reapplied for
                // nothing.
                if (string.Equals(textoBusca, value, StringComparison.Ordinal)) return;
                textoBusca = value;
                notify(nameof(TextoBusca));
                // The filter runs on every change. carregaFabricacoes applies it again after a
                // reload, because a reload rebuilds the list from scratch.
                Itens.Search(textoBusca);
            }
        }

        public DateTime? DataInicial
        {
            get
            {
                // The start date has no backing field and is read from the login preferences each
                // time, so it persists as a user preference; null means the period has no lower
                // bound.
                return Login.GetPreferenciaAsNullableDateTime("FabricacoesDataInicial");
            }
            set
            {
                // The setter compares with the stored preference, so assigning the current value
                // writes nothing and raises no notifications. It does not reload the list: the new
                // period takes effect on the next AtualizaView.
                if (DataInicial == value) return;
                Login.SetPreferencia("FabricacoesDataInicial", value);
                // DescricaoDoPeriodo is derived from both dates, so it must be notified whenever
                // either date changes.
                notify(nameof(DescricaoDoPeriodo));
                notify(nameof(DescricaoDoPeriodo));
                notify(nameof(DataInicial));
            }
        }

        public DateTime? DataFinal
        {
            get
            {
                // Same pattern as DataInicial, under its own preference key; null means the period
                // has no upper bound.
                return Login.GetPreferenciaAsNullableDateTime("FabricacoesDataFinal");
            }
            set
            {
                if (DataFinal == value) return;
                Login.SetPreferencia("FabricacoesDataFinal", value);
                notify(nameof(DescricaoDoPeriodo));
                notify(nameof(DescricaoDoPeriodo));
                notify(nameof(DataFinal));
            }
        }

        /// <summary>
        /// The time part is dropped with .Date. For example, with only DataFinal set, the text
        /// reads "De indefinido a " followed by that date as dd/MM/yyyy.
        /// </summary>
        public string DescricaoDoPeriodo => $"De {(this.DataInicial.HasValue ? this.DataInicial.Value.Date.ToString("dd/MM/yyyy") : "indefinido")} a {(this.DataFinal.HasValue ? this.DataFinal.Value.Date.ToString("dd/MM/yyyy") : "indefinido")}";

        /// <summary>
        /// The list supports search and sort by property name, and several members toggle its
        /// change events to refresh bound controls only once.
        /// </summary>
        public ExtendedBindingList<ItemVM> Itens { get; }
        public bool IsInclusaoHabilitada => Login.PodeAcessar(Funcionalidades.IncluirFabricacao);
        public bool IsAlteracaoHabilitada => Login.PodeAcessar(Funcionalidades.AlterarFabricacao);
        public bool IsExclusaoHabilitada => Login.PodeAcessar(Funcionalidades.ExcluirFabricacao);
        /// <summary>
        /// Copying and importing both create new fabrications, so they are gated by the include
        /// permission. Of these flags, only the import method checks its flag itself.
        /// </summary>
        public bool IsCopiaHabilitada => Login.PodeAcessar(Funcionalidades.IncluirFabricacao);
        public bool IsImportacaoHabilitada => Login.PodeAcessar(Funcionalidades.IncluirFabricacao);

        public FabricacoesViewModel(IFabricacoesView view)
        {
            this.view = view;
            this.Itens = new ExtendedBindingList<ItemVM>();
        }

        /// <summary>
        /// The units, stock groups, stock items and storage locations caches are refreshed before
        /// the load. The CSV import later resolves product names and storage locations against
        /// these caches, so it works with whatever they held at the last refresh.
        /// </summary>
        public void AtualizaView()
        {
            try
            {
                view.showWaitCursor();
                // Atualiza as caches
                Cache.Atualiza(new List<CacheBase> { Cache.UnidadeDeMedidaCache, Cache.GrupoDeEstoqueCache, Cache.ItemDeEstoqueCache, Cache.LocalDeArmazenagemCache });
                this.carregaFabricacoes();

            }
            catch (Exception ex) { view.showMessage(ex); }
            finally { view.showDefaultCursor(); }
        }

        public void IncluiFabricacao()
        {
            try
            {
                // All nested objects are created up front, with a unit multiple of 1, so the
                // editor can bind to them without null checks. adapta also dereferences Produto,
                // ItemDeEstoque, LocalDeArmazenagem and UnidadeDeMedida.
                var dto = new FabricacaoDTO
                {
                    Data = DateTime.Today,
                    Produto = new FabricacaoDTO.ProdutoDTO
                    {
                        ItemDeEstoque = new FabricacaoDTO.ItemDeEstoqueDTO
                        {
                            UnidadeDeMedida = new FabricacaoDTO.UnidadeDeMedidaDTO
                            {
                                Multiplo = 1
                            }
                        },
                        LocalDeArmazenagem = new FabricacaoDTO.LocalDeArmazenagemDTO()
                    },
                    MateriasPrimas = new List<FabricacaoDTO.MateriaPrimaDTO>()
                };
                // The editor fills the dto in place, so the new row is built from the dto as the
                // editor leaves it, including its Id and names.
                if (!view.EditaFabricacao(dto)) return; // Operação cancelada

                var item = new FabricacoesDTO.Item();
                adapta(dto, item);
                Itens.Add(new ItemVM(item));
            }
            catch (Exception ex) { view.showMessage(ex); }
            finally { view.showDefaultCursor(); }
        }

        public void CopiaFabricacao(int indice)
        {
            try
            {
                // An invalid index, such as -1 when nothing is selected, throws
                // ArgumentOutOfRangeException. The first catch below ends the action silently for
                // that exception, and for any other ArgumentOutOfRangeException raised in the
                // block.
                var id = Itens[indice].Item.Id;
                view.showWaitCursor();
                // The full record is fetched by Id and cloned, and then its ids are cleared, so
                // the editor treats it as a new fabrication and the list gains a new row instead
                // of changing the source row.
                var dto = RestClient.Post<FabricacaoDTO>("EstoquesAPI/Fabricacoes/Consulta", id).Clona();
                dto.ZeraIds();
                if (!view.EditaFabricacao(dto)) return; // Operação cancelada

                var item = new FabricacoesDTO.Item();
                adapta(dto, item);
                Itens.Add(new ItemVM(item));
            }
            catch (ArgumentOutOfRangeException) { }
            catch (Exception ex) { view.showMessage(ex); }
            finally { view.showDefaultCursor(); }
        }

        public void AlteraFabricacao(int indice)
        {
            try
            {
                // The summary row object is kept so that adapta can update it in place after
                // editing.
                var item = Itens[indice].Item;
                view.showWaitCursor();
                var dto = RestClient.Post<FabricacaoDTO>("EstoquesAPI/Fabricacoes/Consulta", item.Id);
                if (!view.EditaFabricacao(dto)) return; // Operação cancelada
                adapta(dto, item);
                // Only the edited row is refreshed in bound controls, not the whole list.
                Itens.ResetItem(indice);
            }
            catch (ArgumentOutOfRangeException) { }
            catch (Exception ex) { view.showMessage(ex); }
            finally { view.showDefaultCursor(); }
        }

        public void ExcluiFabricacao(int indice)
        {
            try
            {
                var vm = Itens[indice];
                var item = vm.Item;
                // Confirmation comes before the wait cursor and the request; declining leaves
                // everything untouched.
                if (!view.Confirma("Confirma exclusão?")) return; // Operação cancelada
                view.showWaitCursor();
                RestClient.Post("EstoquesAPI/Fabricacoes/Exclui", item.Id);
                // The row is removed only after the delete request returns. If the request throws,
                // the row stays and the error is shown.
                Itens.RemoveItem(vm);
            }
            catch (ArgumentOutOfRangeException) { }
            catch (Exception ex) { view.showMessage(ex); }
            finally { view.showDefaultCursor(); }
        }

        public void ConsultaFabricacao(int indice)
        {
            try
            {
                var item = Itens[indice].Item;
                view.showWaitCursor();
                var dto = RestClient.Post<FabricacaoDTO>("EstoquesAPI/Fabricacoes/Consulta", item.Id);
                // The true argument opens the editor for viewing only; its result is ignored and
                // the list is not touched.
                view.EditaFabricacao(dto, true);
            }
            catch (ArgumentOutOfRangeException) { }
            catch (Exception ex) { view.showMessage(ex); }
            finally { view.showDefaultCursor(); }
        }

        public void ConsultaLog(int indice)
        {
            try
            {
                // No request is made here, so no wait cursor is shown; the view fetches and
                // displays the history itself.
                var id = Itens[indice].Id;
                var titulo = $"Fabricação {id}";
                view.ApresentaHistoricoDeTransacoes("FABRICAÇÃO", id, titulo);
            }
            catch (ArgumentOutOfRangeException) { }
            catch (Exception ex) { view.showMessage(ex); }
        }

        public void ConsultaLancamentoContabil(int indice)
        {
            try
            {
                var id = Itens[indice].Id;
                view.showWaitCursor();
                var dto = ContabilidadeGerencial.ConsultaLancamentoContabilPorOrigem(Login.SessionId, "Fabricação", id);
                // The default cursor is restored before the result is shown, and by finally if the
                // service throws.
                view.showDefaultCursor();
                // A missing entry is turned into an exception so that it reaches the general catch
                // and is shown as a message.
                if (dto == null) throw new Exception("Lançamento não encontrado!");
                view.ApresentaLancamentoContabil(dto);
            }
            catch (ArgumentOutOfRangeException) { }
            catch (Exception ex) { view.showMessage(ex); }
            finally { view.showDefaultCursor(); }
        }


        public void OrdenaItens(string nomeDaPropriedade)
        {
            view.showWaitCursor();
            // Change events are off during the sort so bound controls refresh once, on
            // ResetBindings, instead of once per moved row.
            Itens.RaiseListChangedEvents = false;
            Itens.Sort(nomeDaPropriedade);
            Itens.RaiseListChangedEvents = true;
            Itens.ResetBindings();
            view.showDefaultCursor();
        }

        public void ImportaArquivoLayoutDG8000()
        {
            // Recupera o item de estoque para copiar e colar depois nome e unidade de medida
            FabricacaoDTO.ItemDeEstoqueDTO recuperaItemDeEstoque(string nome)
            {
                if (string.IsNullOrWhiteSpace(nome)) throw new Exception("Nome do produto não informado!");
                // The name is matched case-insensitively and ignoring surrounding spaces, and the
                // first match in the cache wins. A blank or unknown name throws, which aborts the
                // whole import.
                var itemDeEstoque = (from x in Cache.ItemDeEstoqueCache.Itens where x.Nome.ToUpper().Trim() == nome.ToUpper().Trim() select x).FirstOrDefault();
                if (itemDeEstoque == null) throw new Exception($"Item de estoque {nome} não encontrado!");
                return new FabricacaoDTO.ItemDeEstoqueDTO
                {
                    Id = itemDeEstoque.Id,
                    IsControlarEstoquePorLote = itemDeEstoque.ControlarEstoquePorLote,
                    Nome = itemDeEstoque.Nome,
                    UnidadeDeMedida = new FabricacaoDTO.UnidadeDeMedidaDTO
                    {
                        Abreviatura = itemDeEstoque.Unidade.Abreviatura,
                        Id = itemDeEstoque.Unidade.Id,
                        Multiplo = itemDeEstoque.Unidade.Multiplo
                    }
                };
            }

            void geraMateriaPrima(FabricacaoDTO fabricacao, string nome, string quantidade)
            {
                // A pair with a blank name or a zero quantity is skipped, so unused raw-material
                // columns in the CSV need no special marker.
                if (string.IsNullOrWhiteSpace(nome) || quantidade.ToDecimal() == 0) return;

                var materiaPrima = new FabricacaoDTO.MateriaPrimaDTO
                {
                    ItemDeEstoque = recuperaItemDeEstoque(nome),
                    LocalDeArmazenagem = fabricacao.Produto.LocalDeArmazenagem.Clona(),
                    Quantidade = quantidade.ToDecimal()
                };
                fabricacao.MateriasPrimas.Add(materiaPrima);
            }

            try
            {
                if (!IsImportacaoHabilitada) return;
                var nomeArquivo = view.SelecionaArquivoParaImportacao("Separado por vírgula|*.csv");
                // A null file name means the user cancelled the selection.
                if (nomeArquivo == null) return;
                var linhas = File.ReadLines(nomeArquivo);
                // Local de armazenagem de Fabricação
                var idLocalDeArmazenagem = Cache.ParametroDeSistemaCache.ValorDeParametroAsInt("RACOES_ID_LOCAL_DE_ARMAZENAGEM");
                // A parameter value of 0 is treated as "not configured". Every imported
                // fabrication uses this one storage location for its product.
                if (idLocalDeArmazenagem == 0) throw new Exception("Local de armazenagem de rações não parametrizado!");
                var localDeArmazenagem = Cache.LocalDeArmazenagemCache.Consulta(idLocalDeArmazenagem);
                if (localDeArmazenagem == null) throw new Exception($"Local de armazenagem {idLocalDeArmazenagem} não encontrado!");
                // Comeca na linha 2
                var fabricacoes = new List<FabricacaoDTO>();
                // Index 0 is the header line. A file with only a header yields an empty list,
                // which is still sent to the server.
                for (int i = 1; i < linhas.Count(); i++)
                {
                    // Columns are split on commas, as the dialog describes the file. Every line must
                    // have at least 26 columns (indices 0 to 25), otherwise indexing throws and the
                    // whole import stops before anything is sent.
                    var columns = linhas.ElementAt(i).Split(',');
                    // 0 - Data
                    // 1 - Nota
                    // 2 - LF (Lote de fabricação)
                    // 3 - Produto (item de estoque)
                    // 4 - Observações
                    // 5 - Código MP 1 (item de estoque)
                    // 6 - Qtd MP 1
                    // 7 - Código MP 2 (item de estoque)
                    // 8 - Qtd MP 2
                    // 9 - Código MP 3 (item de estoque)
                    // 10 - Qtd MP 3
                    // 11 - Código MP 4 (item de estoque)
                    // 12 - Qtd MP 4
                    // 13 - Código MP 5 (item de estoque)
                    // 14 - Qtd MP 5
                    // 15 - Código MP 6 (item de estoque)
                    // 16 - Qtd MP 6
                    // 17 - Código MP 7 (item de estoque)
                    // 18 - Qtd MP 7
                    // 19 - Código MP 8 (item de estoque)
                    // 20 - Qtd MP 8
                    // 21 - Código MP 9 (item de estoque)
                    // 22 - Qtd MP 9
                    // 23 - Código MP 10 (item de estoque)
                    // 24 - Qtd MP 10
                    // 25 - Qtd Produto
                    var fabricacao = new FabricacaoDTO
                    {
                        Data = columns[0].ToDateTime("dd/MM/yy") ?? DateTime.Today,
                        MateriasPrimas = new List<FabricacaoDTO.MateriaPrimaDTO>(),
                        Produto = new FabricacaoDTO.ProdutoDTO
                        {
                            ItemDeEstoque = recuperaItemDeEstoque(columns[3]),
                            LocalDeArmazenagem = new FabricacaoDTO.LocalDeArmazenagemDTO { Id = idLocalDeArmazenagem, Nome = localDeArmazenagem.Nome },
                            Quantidade = columns[25].ToDecimal()
                        }
                    };

                    // Gera as matérias-primas
                    geraMateriaPrima(fabricacao, columns[5], columns[6]);
                    // Raw-material pair k, counting from 1, sits in columns 2k+3 and 2k+4. For
                    // example, pair 4 is columns 11 and 12.
                    geraMateriaPrima(fabricacao, columns[7], columns[8]);
                    geraMateriaPrima(fabricacao, columns[9], columns[10]);
                    geraMateriaPrima(fabricacao, columns[11], columns[12]);
                    geraMateriaPrima(fabricacao, columns[13], columns[14]);
                    geraMateriaPrima(fabricacao, columns[15], columns[16]);
                    geraMateriaPrima(fabricacao, columns[17], columns[18]);
                    geraMateriaPrima(fabricacao, columns[19], columns[20]);
                    geraMateriaPrima(fabricacao, columns[21], columns[22]);
                    geraMateriaPrima(fabricacao, columns[23], columns[24]);

                    // Every line is parsed and resolved before any request is made, so one bad
                    // line means nothing is saved.
                    fabricacoes.Add(fabricacao);
                }

                view.showWaitCursor();
                // All fabrications are saved in a single request, and the returned identifiers are
                // matched back to them by position.
                var identificadores = RestClient.Post<List<IdentificadorDTO>>("EstoquesAPI/Fabricacoes/SalvaFabricacoes", fabricacoes);
                view.showDefaultCursor();

                for (int i = 0; i < fabricacoes.Count; i++)
                {
                    var fabricacao = fabricacoes[i];
                    var identificador = identificadores[i];
                    // The server's Id and TimeStamp are copied onto each dto before it becomes a
                    // row, so later edits and deletes address the saved record.
                    fabricacao.Id = identificador.Id;
                    fabricacao.TimeStamp = identificador.TimeStamp;
                    var item = new FabricacoesDTO.Item();
                    adapta(fabricacao, item);
                    Itens.Add(new ItemVM(item));
                }
            }
            catch (Exception ex) { view.showMessage(ex); }
            finally { view.showDefaultCursor(); }
        }

        private void carregaFabricacoes()
        {
            try
            {
                view.showWaitCursor();

                // Evita constantes reordenações
                Itens.ClearAll();
                // Change events stay off while the list is rebuilt and the search reapplied, so
                // bound controls refresh once, on ResetBindings, instead of once per row; finally
                // turns them on again, also after an exception.
                Itens.RaiseListChangedEvents = false;

                // When a date is absent, today is sent only as a placeholder, and the matching
                // flag tells the service to ignore it.
                var dto = new BasicPeriodoDTO
                {
                    ConsiderarDataInicial = this.DataInicial.HasValue,
                    ConsiderarDataFinal = this.DataFinal.HasValue,
                    DataInicial = this.DataInicial ?? DateTime.Today,
                    DataFinal = this.DataFinal ?? DateTime.Today
                };

                foreach (var item in RestClient.Post<FabricacoesDTO>("EstoquesAPI/Fabricacoes/Lista", dto).Itens)
                    Itens.AddItem(new ItemVM(item));
                // The current search text is reapplied, so a reload keeps the user's filter.
                if (!string.IsNullOrEmpty(textoBusca)) Itens.Search(textoBusca);
            }
            catch (Exception ex) { view.showMessage(ex); }
            finally
            {
                Itens.RaiseListChangedEvents = true;
                Itens.ResetBindings();
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Copies the displayed fields from a full fabrication into a summary row. Nested objects
        /// must be non-null, except Lote, which yields a null lot number when absent.
        /// </summary>
        private void adapta(FabricacaoDTO dto, FabricacoesDTO.Item item)
        {
            item.Data = dto.Data;
            item.Id = dto.Id;
            item.NumeroProducao = dto.NumeroProducao;
            item.IdItemDeEstoque = dto.Produto.ItemDeEstoque.Id;
            item.IdLocalDeArmazenagem = dto.Produto.LocalDeArmazenagem.Id;
            item.NumeroDoLote = dto.Produto.Lote?.Numero;
            item.Quantidade = dto.Produto.Quantidade;
            item.NomeDoItemDeEstoque = dto.Produto.ItemDeEstoque.Nome;
            item.NomeDoLocalDeArmazenagem = dto.Produto.LocalDeArmazenagem.Nome;
            item.AbreviaturaDaUnidadeDeMedida = dto.Produto.ItemDeEstoque.UnidadeDeMedida.Abreviatura;
        }

        /// <summary>
        /// Read-only projections over a summary row. Because adapta changes the wrapped Item in
        /// place, a row shows the new values once the list resets that row.
        /// </summary>
        [AddINotifyPropertyChangedInterface]
        public class ItemVM
        {
            public FabricacoesDTO.Item Item { get; set; }

            public int Id => Item.Id;
            public DateTime Data => Item.Data;
            public string NumeroProducao => Item.NumeroProducao;
            public string NomeDoItemDeEstoque => Item.NomeDoItemDeEstoque;
            public string NomeDoLocalDeArmazenagem => Item.NomeDoLocalDeArmazenagem;
            public string NumeroDoLote => Item.NumeroDoLote;
            public string AbreviaturaDaUnidade => Item.AbreviaturaDaUnidadeDeMedida;
            public decimal Quantidade => Item.Quantidade;

            public ItemVM(FabricacoesDTO.Item item)
            {
                this.Item = item;
            }
        }
    }
}
