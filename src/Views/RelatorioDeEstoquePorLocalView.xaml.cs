/*
 * Shows the stock-by-storage-location report in a WPF grid bound to a view model, and acts as the
 * view that model calls back into to open WinForms dialogs for movement lookup, filter editing and
 * inventory posting. The view model gets this control at construction so it can call back through
 * the interface. Most control events just forward to view model methods. Export handlers render
 * the grid to a spreadsheet or PDF with the view model's filter descriptions, using the shared
 * view services for the cursor and errors.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Context = Presentation.Infra.Context.Context;
using PelviZa.Interfaces;
using PelviZa.ViewModels;
using Domain.dto;
using DataTransfer.DTO;
using GRBase.estoques.Views;
using ExcelUtility;
using GRBase.Views;
using PdfUtility;
using WpfPdfBuilder = PdfUtility.WpfPdfBuilder;
using FileWriter = Facilities.classes.FileWriter;
using ViewServices = GRBase.ViewServices;
using Form = System.Windows.Forms.Form;
using DialogResult = System.Windows.Forms.DialogResult;
using GRBase.generico;

namespace PelviZa.Views
{
	public partial class RelatorioDeEstoquePorLocalView : UserControl, IRelatorioDeEstoquePorLocalView
	{
		#region Campos
		private readonly RelatorioDeEstoquePorLocalViewModel viewModel;

		private readonly ViewServices viewServices = new ViewServices();
		#endregion
		public RelatorioDeEstoquePorLocalView()
		{
			viewModel = new RelatorioDeEstoquePorLocalViewModel(this);
			// DataContext and the grid source are set after InitializeComponent because the named
			// controls exist only once it has run.
			InitializeComponent();
			DataContext = viewModel;
			textBoxLocalizar.ViewModel = viewModel;
			gridItens.ItemsSource = viewModel.Itens;
			// Column preferences are keyed by this type's name, the same key passed to the column
			// selection dialog.
			Facilities.classes.PreferenciasDeColunasCache.AplicaPreferencias(GetType().Name, gridItens);
		}

		#region Implementação de IRelatorioDeEstoquePorLocalView
		public bool ConsultaMovimentacao(
			int idLocalDeArmazenagem,
			int idItemDeEstoque,
			int idLote,
			string numeroDoLote
			)
		{
			// The using block disposes the stock card form when it closes; the result is true only
			// for OK.
			using (Form form = new FichaDeEstoqueView(
				idLocalDeArmazenagem,
				idItemDeEstoque,
				idLote,
				numeroDoLote))
			{
				return form.ShowDialog() == DialogResult.OK;
			}
		}
		public bool EditaFiltro(FiltroDoRelatorioDeEstoqueDTO filtro)
		{
			Form form = new FiltroDoRelatorioDeEstoqueView(filtro);
			form.ShowDialog();

			// Returns true only on OK, so the view model can tell a confirmed filter from a
			// cancelled one.
			return form.DialogResult == DialogResult.OK;
		}
		public bool LancaInventario(ImplantacaoDeEstoqueDTO lancamento,
			AjusteDeEstoqueDTO ajuste,
			ContaContabilDTO contaDeEstoque,
			ContaContabilDTO contaCredito,
			ContaContabilDTO contaDebito)
		{
			Form form = new FLancaInventario(lancamento,
				ajuste,
				contaDeEstoque,
				contaCredito,
				contaDebito);

			form.ShowDialog();

			return form.DialogResult == DialogResult.OK;
		}
		#endregion
		#region Eventos Disparados pelos Controles
		private void btAtualizar_OnClick(object sender, RoutedEventArgs e)
			=> viewModel.Atualiza();
		private void gridItens_OnSorting(object sender, DataGridSortingEventArgs e)
		{
			// Marking the event handled stops the grid's built-in sort; the view model sorts by
			// the column's SortMemberPath and the header arrow then mirrors the direction it
			// chose.
			e.Handled = true;
			viewModel.Ordena(e.Column.SortMemberPath);
			e.Column.SortDirection = viewModel.Itens.SortDirection;
		}
		/// <summary>
		/// Each selection change replaces the view model's list with a new copy of all selected
		/// rows; a row that is not an ItemVM makes the cast throw.
		/// </summary>
		private void gridItens_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
			=> viewModel.ItensSelecionados = gridItens.SelectedItems
				.Cast<RelatorioDeEstoquePorLocalViewModel.ItemVM>()
				.ToList();
		private void gridItens_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
			=> viewModel.ConsultaMovimentacao();
		private void miExportarParaExcel_OnClick(object sender, RoutedEventArgs e)
		{
			try
			{
				// The wait cursor is set inside the try so the finally block restores it even if
				// export fails.
				viewServices.ShowWaitCursor();

				WpfXlsViewer.View(gridItens,
					Context.NomeDoAplicativo,
					"284 - Relatório de estoque por local de armazenamento",
					viewModel.DescricoesDosFiltros);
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

		private void miExportarParaPdf_OnClick(object sender, RoutedEventArgs e)
		{
			try
			{
				var formConfigImprimir = new FConfiguraImpressao();

				if (formConfigImprimir.ShowDialog() != DialogResult.OK)
				{
					// Cancelling returns before the wait cursor is shown, and the finally block
					// still resets the cursor.
					return;
				}

				viewServices.ShowWaitCursor();

				int indicePapel = formConfigImprimir.cbPapel.SelectedIndex;
				// The paper choice is passed as the combo index; landscape is true only when the
				// combo text is exactly "Paisagem".
				bool orientacaoPaisagem = formConfigImprimir.cbOrientacao.Text == "Paisagem";

				// The builder renders the grid, FileWriter writes the result, and what it returns
				// goes to the PDF viewer.
				PdfViewer.View(FileWriter.Write(WpfPdfBuilder.Build(
					indicePapel,
					gridItens,
					"284 - Relatório de estoque por local de armazenamento",
					viewModel.DescricoesDosFiltros,
					Context.NomeDoAplicativo,
					orientacaoPaisagem)));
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
		private void btSelecionarColunas_OnClick(object sender, RoutedEventArgs e)
		{
			var frm = new SelecaoDeColunasView(gridItens, GetType().Name);

			// ShowDialog returns a nullable bool, and null counts as false, so the layout
			// refreshes only when the dialog returns true.
			if (frm.ShowDialog().GetValueOrDefault())
			{
				gridItens.UpdateLayout();
			}
		}

		private void btExportar_OnClick(object sender, RoutedEventArgs e)
			=> popupExportar.IsOpen = true;

		private void btFiltrar_OnClick(object sender, RoutedEventArgs e)
			=> viewModel.FiltraItens();

		private void btConsultarMovimentacao_OnClick(object sender, RoutedEventArgs e)
			=> viewModel.ConsultaMovimentacao();

		private void btLancarInventario_OnClick(object sender, RoutedEventArgs e)
			=> viewModel.LancaInventario();

		#endregion
	}
}
