/*
 * Shows a stock report per stock item, with a totals row kept as the last entry of Detalhes. The
 * filter is loaded from user preferences in the constructor, and AtualizaView refreshes the lookup
 * caches before it fetches the report. carregaEstoque adds every detail row, reapplies any search
 * text and then appends the SumarioVM. comSumarioNoFim wraps search and sort so that the totals
 * row is moved out of the way first and then put back last. SumarioVM computes its figures from
 * every entry of the list except the last one.
 */
namespace PelviZa.ViewModels
{
	using DataTransfer.DTO;
	using Facilities.Caches;
	using Facilities.classes;
	using PelviZa.Interfaces;
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Linq;
	using System.Runtime.CompilerServices;
	using GRBase.generico;
	using GRBase.viewModel;
	using Infra.Type;
	using WebserviceClients.Rest;
	using TypeExtension = Infra.TypeExtension;

	public class RelatorioDeEstoqueViewModel : VmBase
	{
		private readonly IRelatorioDeEstoqueView view;
		private readonly FiltroDoRelatorioDeEstoqueDTO filtro = new FiltroDoRelatorioDeEstoqueDTO();
		public ExtendedBindingList<DetalheVM> Detalhes { get; } = new ExtendedBindingList<DetalheVM>();

		private string textoBusca;
		public string TextoBusca
		{
			get { return textoBusca; }
			set
			{
				if (string.Equals(textoBusca, value, StringComparison.Ordinal))
					return;
				textoBusca = value;
				notify();
				// The search runs with the totals row set aside. ResetBindings then refreshes
				// bound controls once it is back in the list.
				comSumarioNoFim(() => Detalhes.Search(textoBusca));
				Detalhes.ResetBindings();
			}
		}

		public bool IsLancamentoDeInventarioHabilitado
		{
			// An inventory entry also needs exactly one storage location selected in the filter.
			get { return Login.PodeAcessar(65) && filtro.IdsLocaisDeArmazenagem.Count == 1; }
		}

		public string DataReferencia
		{
			get { return filtro.DataReferencia.ToString("dd/MM/yyyy"); }
		}

		public string LocaisSelecionados
		{
			get
			{
				if (filtro.IdsLocaisDeArmazenagem.Count == Cache.LocalDeArmazenagemCache.LocaisPermitidos.Count)
					return "TODOS";
				List<string> selecionados = Cache.LocalDeArmazenagemCache.Locais.Where(l => filtro.IdsLocaisDeArmazenagem.Contains(l.Id)).Select(l => l.Nome).ToList();
				if (selecionados.Count == 1)
					return selecionados.First();
				if (selecionados.Count <= 3)
					return TypeExtension.MyString.FromList(selecionados, ", ");
				return TypeExtension.MyString.FromList(selecionados.Take(3).ToList(), ", ") + " ...";
			}
		}

		public string GruposSelecionados
		{
			get
			{
				// Same rules as LocaisSelecionados, but the count is compared against every cached
				// group.
				if (filtro.IdsGruposDeEstoque.Count == Cache.GrupoDeEstoqueCache.Grupos.Count)
					return "TODOS";
				List<string> selecionados = Cache.GrupoDeEstoqueCache.Grupos.Where(l => filtro.IdsGruposDeEstoque.Contains(l.Id)).Select(l => l.Nome).ToList();
				if (selecionados.Count == 1)
					return selecionados.First();
				if (selecionados.Count <= 3)
					return TypeExtension.MyString.FromList(selecionados, ", ");
				return TypeExtension.MyString.FromList(selecionados.Take(3).ToList(), ", ") + " ...";
			}
		}

		public Dictionary<string, string> DescricoesDosFiltros
		{
			get
			{
				return new Dictionary<string, string>
				{
					{ "Data de referência:", filtro.DataReferencia.ToString("dd/MM/yyyy") },
					{ "Locais:", LocaisSelecionados },
					{ "Grupos:", GruposSelecionados }
				};
			}
		}

		public RelatorioDeEstoqueViewModel(IRelatorioDeEstoqueView view)
		{
			this.view = view;
			inicializaFiltro();
			AtualizaView();
		}

		public void AtualizaView()
		{
			// Refreshes the lookup caches used for names, units and the permission checks before
			// the report is fetched.
			Cache.Atualiza(new List<CacheBase>
			{
				Cache.UnidadeDeMedidaCache,
				Cache.GrupoDeEstoqueCache,
				Cache.ItemDeEstoqueCache,
				Cache.AnoAgricolaCache,
				Cache.UnidadeDeNegocioCache,
				Cache.LocalDeArmazenagemCache
			});
			carregaEstoque();
		}

		public void FiltraItens()
		{
			try
			{
				view.showWaitCursor();
				FiltroDoRelatorioDeEstoqueDTO filtroClone = filtro.Clona();
				if (!view.EditaFiltro(filtroClone))
					return;
				FiltroDoRelatorioDeEstoqueDTO.Copia(filtroClone, filtro);
				carregaEstoque();
				// These labels are computed from the filter, so the view is told they changed once
				// the edited copy is applied.
				notify("DataReferencia");
				notify("LocaisSelecionados");
				notify("GruposSelecionados");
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

		public void ConsultaEstoquePorLocal(int indice)
		{
			try
			{
				// The last index is the totals row, which has no item to look up.
				if (indice == Detalhes.Count - 1)
					return;
				DetalheVM detalhe = Detalhes[indice];
				view.ConsultaEstoquePorLocal(filtro.IdsLocaisDeArmazenagem, detalhe.Detalhe.IdItemDeEstoque, detalhe.NomeDoItemDeEstoque, detalhe.Unidade, filtro.DataReferencia);
			}
			catch (Exception ex)
			{
				// An index outside the list is ignored without a message.
				if (ex is ArgumentOutOfRangeException)
					return;
				view.showMessage(ex);
			}
			finally
			{
				view.showDefaultCursor();
			}
		}

		public void Ordena(string nomeDaPropriedade)
		{
			try
			{
				view.showWaitCursor();
				comSumarioNoFim(() => Detalhes.Sort(nomeDaPropriedade));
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
			filtro.DataReferencia = DateTime.Today;
			filtro.IsListarItensSemSaldo = Login.GetPreferenciaAsBool("LISTAR_ITENS_SEM_SALDO", true);
			filtro.IsIncluirComprasAReceber = Login.GetPreferenciaAsBool("INCLUIR_COMPRAS_A_RECEBER", true);
			filtro.IdsLocaisDeArmazenagem = Login.GetPreferenciaAsIntList("IDS_LOCAIS_DE_ARMAZENAGEM", new List<int>());
			filtro.IdsGruposDeEstoque = Login.GetPreferenciaAsIntList("IDS_GRUPOS_DE_ESTOQUE", new List<int>());
		}

		private void carregaEstoque()
		{
			try
			{
				view.showWaitCursor();
				RelatorioDeEstoqueDTO relatorio = RestClient.Post<RelatorioDeEstoqueDTO>("EstoquesAPI/ConsultaRelatorioDeEstoque", filtro);
				Detalhes.ClearAll();
				// Change events are turned off during the bulk add and replaced by one
				// ResetBindings at the end.
				Detalhes.RaiseListChangedEvents = false;
				foreach (RelatorioDeEstoqueDTO.Detalhe detalhe in relatorio.Detalhes)
					Detalhes.AddItem(new DetalheVM(detalhe));
				// The search runs before the totals row is added, so the totals row is always
				// appended last.
				if (!string.IsNullOrEmpty(textoBusca))
					Detalhes.Search(textoBusca);
				Detalhes.AddItem(new SumarioVM(Detalhes));
				Detalhes.RaiseListChangedEvents = true;
				Detalhes.ResetBindings();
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
		/// Searching and sorting leave the totals row out, then put it back last, where SumarioVM
		/// and ConsultaEstoquePorLocal expect it.
		/// </summary>
		private void comSumarioNoFim(Action acao)
		{
			var sumarios = Detalhes.Todos.OfType<SumarioVM>().ToList();
			sumarios.ForEach(Detalhes.RemoveItem);
			acao();
			sumarios.ForEach(Detalhes.AddItem);
		}

		public class DetalheVM : VmBase
		{
			public RelatorioDeEstoqueDTO.Detalhe Detalhe { get; }
			public virtual int? IdItemDeEstoque { get { return Detalhe.IdItemDeEstoque; } }
			public virtual int? IdGrupoDeEstoque { get { return Detalhe.IdGrupoDeEstoque; } }
			public virtual string Aplicacao { get { return Detalhe.Aplicacao; } }
			public virtual string NomeDoGrupoDeEstoque { get { return Detalhe.NomeDoGrupoDeEstoque; } }
			public virtual string NomeDoItemDeEstoque { get { return Detalhe.NomeDoItemDeEstoque; } }
			public virtual string Unidade { get { return Detalhe.Unidade; } }
			public virtual decimal? Quantidade { get { return Detalhe.Quantidade; } }
			public virtual decimal? Valor { get { return Detalhe.Valor; } }
			public virtual decimal? CustoMedio { get { return Detalhe.CustoMedio; } }
			public virtual decimal? QuantidadeAReceber { get { return Detalhe.QuantidadeAReceber; } }
			public virtual decimal? EstoqueMinimo { get { return Detalhe.EstoqueMinimo; } }
			/// <summary>
			/// When either value is null the lifted comparison is false, so the row is black.
			/// </summary>
			public virtual Color Cor { get { return Detalhe.EstoqueMinimo >= Detalhe.Quantidade ? Color.Red : Color.Black; } }

			public DetalheVM()
			{
			}

			public DetalheVM(RelatorioDeEstoqueDTO.Detalhe detalhe)
			{
				Detalhe = detalhe;
			}
		}

		public class SumarioVM : DetalheVM
		{
			private readonly IEnumerable<DetalheVM> detalhes;
			/// <summary>
			/// Every entry except the last, which is this totals row when it sits at the end of the
			/// list.
			/// </summary>
			private IEnumerable<DetalheVM> baseDeCalculo { get { return detalhes.Take(detalhes.Count() - 1); } }
			public override int? IdItemDeEstoque { get { return null; } }
			public override int? IdGrupoDeEstoque { get { return null; } }
			public override string Aplicacao { get { return null; } }
			public override decimal? EstoqueMinimo { get { return null; } }
			public override string NomeDoGrupoDeEstoque { get { return string.Empty; } }
			public override string NomeDoItemDeEstoque { get { return string.Empty; } }
			public override string Unidade { get { return string.Empty; } }
			public override Color Cor { get { return Color.Black; } }

			public override decimal? Quantidade
			{
				// Totals the quantity only when all rows share one unit, or there are no rows. For
				// example, units kg and kg give the sum, while kg and L give null.
				get { return baseDeCalculo.Select(d => d.Unidade).Distinct().Count() <= 1 ? baseDeCalculo.Sum(d => d.Quantidade) : null; }
			}

			public override decimal? Valor { get { return baseDeCalculo.Sum(d => d.Valor); } }
			/// <summary>
			/// Value divided by quantity, rounded to 4 places; for example Valor 10 and Quantidade
			/// 3 give 3.3333. It is null when the quantity is null or 0.
			/// </summary>
			public override decimal? CustoMedio { get { return Quantidade != null && Quantidade != 0 ? decimal.Round((decimal)(Valor / Quantidade), 4) : (decimal?)null; } }
			/// <summary>
			/// Uses the same single-unit rule as Quantidade.
			/// </summary>
			public override decimal? QuantidadeAReceber { get { return baseDeCalculo.Select(d => d.Unidade).Distinct().Count() <= 1 ? baseDeCalculo.Sum(d => d.QuantidadeAReceber) : null; } }

			public SumarioVM(IEnumerable<DetalheVM> detalhes)
			{
				this.detalhes = detalhes;
			}
		}
	}
}
