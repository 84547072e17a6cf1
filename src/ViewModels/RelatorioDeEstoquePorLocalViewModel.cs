/*
 * Shows a stock report split by storage location and lets the user adjust a row through an
 * inventory entry. Atualiza and FiltraItens post Filtro to the REST endpoint in recuperaRelatorio,
 * and carregaRelatorio rebuilds Itens from the stored response as ItemVM rows. LancaInventario
 * builds an entry and an adjustment from the first selected row and hands both to the view. When
 * the user confirms, it writes the new quantity and value back into that row. It also keeps the
 * entry date and the counterpart accounts in fields, so the next entry starts from them.
 */
using DataTransfer.DTO;
using Domain.dto;
using Facilities.Caches;
using Facilities.classes;
using GRBase;
using GRBase.Interfaces;
using PelviZa.Interfaces;
using Presentation.Infra.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using GRBase.viewModel;
using WebserviceClients.Rest;

namespace PelviZa.ViewModels
{
	public class RelatorioDeEstoquePorLocalViewModel : VmBase, ISearchable
	{
		private readonly IRelatorioDeEstoquePorLocalView view;
		private readonly ViewServices viewServices = new ViewServices();
		private DataTransfer.DTO.RelatorioDeEstoquePorLocalDTO relatorio;
		private DataTransfer.DTO.FiltroDoRelatorioDeEstoqueDTO filtro;
		/// <summary>
		/// Last confirmed entry; the next entry reuses its DataReferencia, and while it is null the
		/// entry starts at today.
		/// </summary>
		private ImplantacaoDeEstoqueDTO ultimaImplantacaoDeEstoque;
		/// <summary>
		/// Counterpart accounts from the last confirmed adjustment, offered to the view on the next
		/// entry; both start at 0 and are looked up by that id.
		/// </summary>
		private int idContaDebito;
		private int idContaCredito;

		public FiltroDoRelatorioDeEstoqueDTO Filtro
		{
			// Built lazily on first read, from today's date and the saved user preferences: both
			// flags default to true and both id lists default to empty.
			get
			{
				if (filtro != null)
					return filtro;
				filtro = new FiltroDoRelatorioDeEstoqueDTO()
				{
					DataReferencia = DateTime.Today,
					IsListarItensSemSaldo = Login.GetPreferenciaAsBool("LISTAR_ITENS_SEM_SALDO", true),
					IsIncluirComprasAReceber = Login.GetPreferenciaAsBool("INCLUIR_COMPRAS_A_RECEBER", true),
					IdsLocaisDeArmazenagem = Login.GetPreferenciaAsIntList("IDS_LOCAIS_DE_ARMAZENAGEM", new List<int>()),
					IdsGruposDeEstoque = Login.GetPreferenciaAsIntList("IDS_GRUPOS_DE_ESTOQUE", new List<int>())
				};
				return filtro;
			}
		}

		public Dictionary<string, string> DescricoesDosFiltros
		{
			get
			{
				// Always returns a new, empty dictionary.
				return new Dictionary<string, string>();
			}
		}

		private ExtendedObservableCollection<ItemVM> itens = new ExtendedObservableCollection<ItemVM>();

		public ExtendedObservableCollection<ItemVM> Itens
		{
			get { return itens; }
			set
			{
				// Notifies only when a different collection reference is assigned.
				if (Equals(itens, value))
					return;
				itens = value;
				notify();
			}
		}

		private List<ItemVM> itensSelecionados;

		public List<ItemVM> ItensSelecionados
		{
			get { return itensSelecionados; }
			set
			{
				if (Equals(itensSelecionados, value))
					return;
				itensSelecionados = value;
				notify();
			}
		}

		public bool IsLancamentoDeInventarioHabilitado
		{
			get { return Login.PodeAcessar(65); }
		}

		public RelatorioDeEstoquePorLocalViewModel()
		{
			
		}
		
		/// <summary>
		/// Loads the report at once, which also creates the filter through Filtro.
		/// </summary>
		public RelatorioDeEstoquePorLocalViewModel(IRelatorioDeEstoquePorLocalView view)
		{
			this.view = view;
			Atualiza();
		}

		public void Atualiza()
		{
			// Both steps catch and show their own errors, so the cursor is always restored. If the
			// fetch fails, the previous response is reloaded. If there is no previous response,
			// Itens is cleared and an error is shown.
			viewServices.ShowWaitCursor();
			recuperaRelatorio();
			carregaRelatorio();
			viewServices.ShowDefaultCursor();
		}

		public void Ordena(string nomeDaPropriedade)
		{
			try
			{
				viewServices.ShowWaitCursor();
				Itens.Sort(nomeDaPropriedade);
			}
			catch (Exception ex)
			{
				viewServices.ShowError(ex);
			}
			finally
			{
				viewServices.ShowDefaultCursor();
			}
		}

		public void FiltraItens()
		{
			try
			{
				viewServices.ShowWaitCursor();
				// The view edits a clone, so a cancelled dialog leaves the active filter
				// unchanged. Values are copied back and the report refetched only on confirmation.
				FiltroDoRelatorioDeEstoqueDTO filtroClone = filtro.Clona();
				if (!view.EditaFiltro(filtroClone))
					return;
				FiltroDoRelatorioDeEstoqueDTO.Copia(filtroClone, filtro);
				recuperaRelatorio();
				carregaRelatorio();
			}
			catch (Exception ex)
			{
				viewServices.ShowError(ex);
			}
			finally
			{
				viewServices.ShowDefaultCursor();
			}
		}

		public void ConsultaMovimentacao()
		{
			try
			{
				// Only the first selected row is used; with no selection nothing happens.
				ItemVM item = ItensSelecionados.FirstOrDefault();
				if (item == null)
					return;

				view.ConsultaMovimentacao(item.Item.IdLocalDeArmazenagem, item.Item.IdItemDeEstoque, 0, null);
			}
			catch (Exception ex)
			{
				viewServices.ShowError(ex);
			}
			finally
			{
				viewServices.ShowDefaultCursor();
			}
		}

		public void LancaInventario()
		{
			try
			{
				if (!IsLancamentoDeInventarioHabilitado)
					return;

				ItemVM item = ItensSelecionados.FirstOrDefault();
				if (item == null)
					return;

				// The item's stock group and the group's ledger account must both exist in the
				// caches, or the entry stops with an error.
				GrupoDeEstoqueDTO grupo = Cache.GrupoDeEstoqueCache.Consulta(item.Item.IdGrupoDeEstoque);
				if (grupo == null)
					throw new Exception("Cadastro do grupo de estoque não localizado!");

				ContaContabilDTO contaDoGrupo = Cache.ContaContabilCache.ConsultaContaPorId(grupo.IdContaContabil);
				if (contaDoGrupo == null)
					throw new Exception("Cadastro da conta contábil de estoque não localizado!");

				ContaContabilDTO contaDebito = Cache.ContaContabilCache.ConsultaContaPorId(idContaDebito);
				ContaContabilDTO contaCredito = Cache.ContaContabilCache.ConsultaContaPorId(idContaCredito);

				// Quantity, average cost and value start from the row's current figures, and the
				// view may change them.
				ImplantacaoDeEstoqueDTO lancamento = new ImplantacaoDeEstoqueDTO()
				{
					DataReferencia = ultimaImplantacaoDeEstoque?.DataReferencia ?? DateTime.Today,
					IdLocal = item.Item.IdLocalDeArmazenagem,
					IdItem = item.Item.IdItemDeEstoque,
					Idusuario = Login.IdUsuario,
					NomeDoLocal = item.NomeDoLocalDeArmazenagem,
					NomeDoItem = item.NomeDoItemDeEstoque,
					Unidade = item.AbreviaturaDaUnidade,
					Quantidade = item.Item.Quantidade,
					CustoMedio = item.Item.CustoMedio,
					Valor = item.Item.Valor
				};

				AjusteDeEstoqueDTO instanciaAjuste = new AjusteDeEstoqueDTO()
				{
					Local = new AjusteDeEstoqueDTO.LocalDeArmazenagemDTO()
					{
						Nome = item.Item.NomeDoLocalDeArmazenagem,
						Id = item.Item.IdLocalDeArmazenagem
					},
					Item = new AjusteDeEstoqueDTO.ItemDeEstoqueDTO
					{
						Id = item.Item.IdItemDeEstoque,
						IdUnidade = Cache.ItemDeEstoqueCache.Consulta(item.Item.IdItemDeEstoque).IdUnidade,
						ControlarEstoquePorLote = Cache.ItemDeEstoqueCache.Consulta(item.Item.IdItemDeEstoque).ControlarEstoquePorLote,
						Nome = item.Item.NomeDoItemDeEstoque,
					},
					IdAnoAgricola = Login.GetPreferenciaAsInt("ID_ANO_AGRICOLA", Cache.AnoAgricolaCache.AnoAgricolaAtual.Id),
					LancamentoContabil = new LancamentoContabilDTO()
					{
						Origem = "MovimentoDeEstoque"
					},
					Lote = item.Item.IdLote == null
						? null
						: new AjusteDeEstoqueDTO.LoteDTO()
						{
							Id = (int)item.Item.IdLote,
							Numero = item.Item.NumeroDoLote,
							DataDeValidade = item.Item.ValidadeDoLote
						}
				};

				// The view receives both DTOs and may edit them; a false return means the entry
				// was not confirmed and nothing is updated.
				if (!view.LancaInventario(lancamento, instanciaAjuste, contaDoGrupo, contaCredito, contaDebito))
					return;

				// Writes the confirmed figures into the row's DTO, and NotifyAll makes the bound
				// ItemVM properties show them again.
				item.Item.Quantidade = lancamento.Quantidade;
				item.Item.Valor = lancamento.Valor;
				item.NotifyAll();
				ultimaImplantacaoDeEstoque = lancamento;
				Login.SetPreferencia("ID_ANO_AGRICOLA", instanciaAjuste.IdAnoAgricola);

				// For an entry, the credit line's account becomes the next credit default;
				// otherwise the debit line's account becomes the next debit default. With no
				// matching line the default goes back to 0.
				if (instanciaAjuste.Natureza == "ENTRADA")
				{
					var partida = (instanciaAjuste.LancamentoContabil.Partidas.Where(p => p.ValorCredito != null)).FirstOrDefault();
					idContaCredito = partida?.IdContaContabil ?? 0;
				}
				else 
				{
					var partida = (instanciaAjuste.LancamentoContabil.Partidas.Where(p => p.ValorDebito != null)).FirstOrDefault();
					idContaDebito = partida?.IdContaContabil ?? 0;
				}
			}
			catch (Exception ex)
			{
				// An out-of-range exception ends the action without any message.
				if (ex is ArgumentOutOfRangeException)
					return;
				viewServices.ShowError(ex);
			}
			finally
			{
				viewServices.ShowDefaultCursor();
			}
		}

		private void recuperaRelatorio()
		{
			try
			{
				relatorio = RestClient.Post<DataTransfer.DTO.RelatorioDeEstoquePorLocalDTO>("EstoquesAPI/ConsultaRelatorioDeEstoquePorLocal", Filtro);
			}
			catch (Exception ex)
			{
				viewServices.ShowError(ex);
			}
		}

		private void carregaRelatorio()
		{
			try
			{
				// Rows are cleared before rebuilding, so an error while adding leaves a partial or
				// empty list.
				Itens.ClearAll();
				foreach (DataTransfer.DTO.RelatorioDeEstoquePorLocalDTO.Item item in relatorio.Itens)
					Itens.AddItem(new ItemVM(item));
			}
			catch (Exception ex)
			{
				viewServices.ShowError(ex);
			}
		}

		/// <summary>
		/// Read-only row wrapper over one DTO item. Quantidade, Valor and CustoMedio read the DTO
		/// directly, so they reflect values written back by LancaInventario.
		/// </summary>
		public class ItemVM : VmBase
		{
			public RelatorioDeEstoquePorLocalDTO.Item Item { get; }
			public string NomeDoGrupoDeEstoque { get { return Item.NomeDoGrupoDeEstoque; } }
			public int IdItemDeEstoque { get { return Item.IdItemDeEstoque; } }
			public string NomeDoItemDeEstoque { get { return Item.NomeDoItemDeEstoque; } }
			public string NomeDoLocalDeArmazenagem { get { return Item.NomeDoLocalDeArmazenagem; } }
			public string AbreviaturaDaUnidade { get { return Item.AbreviaturaDaUnidade; } }
			public string NumeroDoLote { get { return Item.NumeroDoLote; } }
			public DateTime? ValidadeDoLote { get { return Item.ValidadeDoLote; } }
			public string Secao { get { return Item.Secao; } }
			public string Prateleira { get { return Item.Prateleira; } }
			public decimal? EstoqueMinimo { get { return Item.EstoqueMinimo; } }

			public decimal Quantidade { get { return Item.Quantidade; } }
			public decimal Valor { get { return Item.Valor; } }
			public decimal CustoMedio { get { return Item.CustoMedio; } }

			public ItemVM()
			{

			}
			public ItemVM(RelatorioDeEstoquePorLocalDTO.Item item)
			{
				Item = item;
			}
		}

		private string textToSearch;

		public string TextToSearch
		{
			get { return textToSearch; }
			set
			{
				// An ordinal comparison skips the search when the text is unchanged.
				if (string.Equals(textToSearch, value, StringComparison.Ordinal))
					return;
				textToSearch = value;
				notify();
				try
				{
					viewServices.ShowWaitCursor();
					Itens.Search(textToSearch);
				}
				catch (Exception e)
				{
					viewServices.ShowError(e);
				}
				finally
				{
					viewServices.ShowDefaultCursor();
				}
			}
		}
	}
}
