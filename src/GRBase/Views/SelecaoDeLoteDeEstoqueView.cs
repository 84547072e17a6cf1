using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DataTransfer.DTO;
using Facilities.classes;
using WebserviceClients.Services;

namespace GRBase.Views
{
    /// <summary>
    /// Lot picker (WPF): the lots of the item by number, with their validity. OK (or a
    /// double-click) keeps the chosen lot in LoteSelecionado and closes with DialogResult true.
    /// </summary>
    public class SelecaoDeLoteDeEstoqueView : Window
    {
        private readonly ListBox lbLotes = new ListBox { Width = 360, Height = 240, Margin = new Thickness(8) };

        public SelecaoDeLoteDeEstoqueView(ItemDeEstoqueDTO itemDeEstoque)
        {
            Title = $"Lotes de {itemDeEstoque.Nome}";
            foreach (var lote in Estoques.ListaLotesDeEstoque(Login.SessionId, itemDeEstoque.Id).OrderBy(l => l.Numero))
                lbLotes.Items.Add(new ListBoxItem { Content = lote.DataDeValidade == null ? lote.Numero : $"{lote.Numero} - Validade {lote.DataDeValidade:dd/MM/yyyy}", Tag = lote });
            lbLotes.MouseDoubleClick += (s, e) => confirma();
            DialogoWpf.Monta(this, SizeToContent.WidthAndHeight, confirma, true, lbLotes);
        }

        public LoteDeEstoqueDTO LoteSelecionado { get; private set; }

        private void confirma()
        {
            if (!(lbLotes.SelectedItem is ListBoxItem item))
                return;
            LoteSelecionado = (LoteDeEstoqueDTO)item.Tag;
            DialogResult = true;
        }
    }
}
