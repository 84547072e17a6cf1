using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DataTransfer.DTO;
using GRBase.Views;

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
            lbItens.ItemsSource = itensDeEstoque;
            DialogoWpf.Monta(this, SizeToContent.WidthAndHeight, () =>
            {
                ItensSelecionados = itensDeEstoque.Where(lbItens.SelectedItems.Contains).ToList();
                DialogResult = true;
            }, true, lbItens);
        }

        public List<ItemDeEstoqueDTO> ItensSelecionados { get; private set; }
    }
}
