using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DataTransfer.DTO;

namespace GRBase.selecao.Views
{
    /// <summary>
    /// Picker of several stock items (WPF): each click ticks or unticks an item; OK keeps the
    /// ticked ones, in the list's order, in ItensSelecionados and closes with DialogResult true.
    /// </summary>
    public class SelecaoDeItensDeEstoqueView : Window
    {
        private readonly ListBox lbItens = new ListBox { Width = 400, Height = 300, Margin = new Thickness(8), SelectionMode = SelectionMode.Multiple, DisplayMemberPath = nameof(ItemDeEstoqueDTO.Nome) };

        public SelecaoDeItensDeEstoqueView(List<ItemDeEstoqueDTO> itensDeEstoque)
        {
            Title = "Selecione os itens de estoque";
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            lbItens.ItemsSource = itensDeEstoque;
            var btOk = new Button { Content = "OK", Width = 80, Margin = new Thickness(4), IsDefault = true };
            var btCancelar = new Button { Content = "Cancelar", Width = 80, Margin = new Thickness(4), IsCancel = true };
            btOk.Click += (s, e) =>
            {
                ItensSelecionados = itensDeEstoque.Where(lbItens.SelectedItems.Contains).ToList();
                DialogResult = true;
            };
            var botoes = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(8) };
            botoes.Children.Add(btOk);
            botoes.Children.Add(btCancelar);
            var painel = new StackPanel();
            painel.Children.Add(lbItens);
            painel.Children.Add(botoes);
            Content = painel;
        }

        public List<ItemDeEstoqueDTO> ItensSelecionados { get; private set; }
    }
}
