/*
 * Hosts the screen for stock-item registration processes. The constructor builds the view model,
 * passing in this control, and loads it. It then binds the grid and the search box to it. Buttons,
 * F5 and menu items are forwarded to view-model methods. The interface methods open modal dialogs
 * owned by the parentOwner window handle and report whether they were confirmed. Grid selection is
 * pushed into viewModel.ItemSelecionado, and the selected process decides whether the
 * original-item panel is filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using DataTransfer.DTO;
using Facilities.classes;
using GRBase.cadastro.Views;
using GRBase.Interfaces;
using GRBase.Views;
using PelviZa.Interfaces;
using PelviZa.ViewModels;

namespace PelviZa.UserControls
{
  public partial class ProcessosDeCadastroDeItensDeEstoqueUserControl : UserControl, IProcessosDeCadastroDeItensDeEstoqueUserControl
  {
    private readonly IntPtr parentOwner;
    private readonly ProcessosDeCadastroDeItensDeEstoqueViewModel viewModel;

    /// <summary>
    /// parentOwner is a native window handle that becomes the owner of the WPF dialogs. The view
    /// model is loaded before InitializeComponent, so the grid already has rows when its
    /// ItemsSource is set.
    /// </summary>
    public ProcessosDeCadastroDeItensDeEstoqueUserControl(IntPtr parentOwner)
    {
      this.parentOwner = parentOwner;
      viewModel = new ProcessosDeCadastroDeItensDeEstoqueViewModel(this);
      viewModel.Atualiza();

      InitializeComponent();

      DataContext = viewModel;

      textBoxLocalizar.ViewModel = viewModel;

      gridItens.ItemsSource = viewModel.Itens;
      // Saved column preferences are looked up by this class's type name.
      PreferenciasDeColunasCache.AplicaPreferencias(GetType().Name, gridItens);
    }

    #region IProcessosDeCadastroDeItensDeEstoqueUserControl Implementation

    public EmpresaDTO SelecionaEmpresa(List<EmpresaDTO> empresas, int idEmpresaInicial)
    {
      var form = new GRBase.selecao.Views.SelecaoDeEmpresaView(empresas, idEmpresaInicial);
      form.ShowDialog();
      // Any result other than OK, including closing the window, yields null; the form is disposed
      // in either case.
      var result = form.DialogResult == System.Windows.Forms.DialogResult.OK ? form.EmpresaSelecionada : null;
      form.Dispose();
      return result;
    }

    public bool EditaItem(EventoDeItemDeEstoqueDTO evento, bool isModoConsulta)
    {
      var view = new ItemDeEstoqueView(evento, isModoConsulta);
      // WindowInteropHelper lets a native handle own a WPF window, keeping the dialog modal over
      // the host.
      new WindowInteropHelper(view).Owner = parentOwner;
      view.ShowDialog();
      // DialogResult stays null when the window closes without setting it, and that counts as
      // false.
      return view.DialogResult.GetValueOrDefault();
    }

    public bool EditaJustificativa(JustificativaDTO justificativa)
    {
      var view = new JustificativaView(justificativa);
      new WindowInteropHelper(view).Owner = parentOwner;
      view.ShowDialog();
      return view.DialogResult.GetValueOrDefault();
    }

    #endregion

    #region Private Events

    private void userControl_OnLoaded(object sender, RoutedEventArgs e)
    {
      // Selects the first row on load so the detail side starts filled; an empty list leaves
      // nothing selected.
      if (viewModel.Itens.Any())
        gridItens.SelectedItem = viewModel.Itens.First();
    }

    private void userControl_OnKeyDown(object sender, KeyEventArgs e)
    {
      if (e.Key == Key.F5)
      {
        viewModel.Atualiza();
      }
    }

    private void btAtualizar_OnClick(object sender, RoutedEventArgs e)
    {
      viewModel.Atualiza();
    }

    private void btCancelar_OnClick(object sender, RoutedEventArgs e)
    {
      viewModel.CancelaFiltro();
    }

    private void btOk_OnClick(object sender, RoutedEventArgs e)
    {
      viewModel.AplicaFiltro();
    }

    private void gridItens_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // A cleared selection, or one that is not an ItemVM, is passed on as null.
      viewModel.ItemSelecionado = gridItens.SelectedItem as ProcessosDeCadastroDeItensDeEstoqueViewModel.ItemVM;

      // The original-item panel is initialised only when the selected process marks it as visible.
      if (viewModel.ProcessoSelecionado.IsItemDeEstoqueOriginalVisivel)
        itemDeEstoqueOriginalUserControl.Inicializa(viewModel.ProcessoSelecionado.ItemDeEstoqueOriginal, true);
    }

    private void gridSplitter_MouseEnter(object sender, MouseEventArgs e)
    {
      // OverrideCursor applies to the whole application, so MouseLeave must reset it to null.
      Mouse.OverrideCursor = Cursors.SizeWE;
    }

    private void gridSplitter_MouseLeave(object sender, MouseEventArgs e)
    {
      Mouse.OverrideCursor = null;
    }

    private void btAtualizarProcesso_OnClick(object sender, RoutedEventArgs e)
    {
      viewModel.AtualizaProcessoSelecionado();
    }

    private void itemDeEstoqueUserControl_OnLoaded(object sender, RoutedEventArgs e)
    {
      // Runs for each item control that loads, reading that row's EventoVM from its DataContext.
      // Controls without an event or without an item are left uninitialised.
      var view = sender as GRBase.cadastro.UserControls.ItemDeEstoqueUserControl;
      var eventoVM = view?.DataContext as ProcessosDeCadastroDeItensDeEstoqueViewModel.EventoVM;

      if (view == null || eventoVM?.ItemDeEstoque == null)
        return;

      view.Inicializa(eventoVM.ItemDeEstoque, true);
    }

    private void btMenuProcesso_OnClick(object sender, RoutedEventArgs e)
    {
      // Opens the popup holding the process actions; each menu item below forwards one action to
      // the view model.
      popupMaisAcoesProcesso.IsOpen = true;
    }

    private void miAlterarEAprovarCadastro_OnClick(object sender, RoutedEventArgs e)
    {
      viewModel.AlteraItemEAprovaProcesso();
    }

    private void miAlterarCadastroEReenviarParaAprovacao_OnClick(object sender, RoutedEventArgs e)
    {
      viewModel.AlteraItem();
    }

    private void miAprovarCadastro_OnClick(object sender, RoutedEventArgs e)
    {
      viewModel.AprovaProcesso();
    }

    private void miReprovarCadastro_OnClick(object sender, RoutedEventArgs e)
    {
      viewModel.ReprovaProcesso();
    }

    private void miAdicionarComentario_OnClick(object sender, RoutedEventArgs e)
    {
      viewModel.AdicionaComentario();
    }

    private void miCancelarProcesso_OnClick(object sender, RoutedEventArgs e)
    {
      viewModel.CancelaProcesso();
    }

    #endregion
  }
}
