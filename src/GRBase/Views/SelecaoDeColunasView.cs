using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Facilities.classes;

namespace GRBase.Views
{
    /// <summary>
    /// Chooses the visible columns of a WPF grid: OK shows the ticked columns, hides the others,
    /// keeps the choice among the user's preferences and closes with DialogResult true.
    /// </summary>
    public class SelecaoDeColunasView : Window
    {
        public SelecaoDeColunasView(DataGrid grade, string formulario)
        {
            Title = "Selecionar colunas";
            Width = 320;
            var marcas = grade.Columns.OrderBy(c => c.DisplayIndex).Select(c => new CheckBox { Content = c.Header, Tag = c, IsChecked = c.Visibility == Visibility.Visible, Margin = new Thickness(2) }).ToList();
            var lista = new ListBox { ItemsSource = marcas, Height = 300, Margin = new Thickness(8) };
            DialogoWpf.Monta(this, SizeToContent.Height, () =>
            {
                foreach (var marca in marcas)
                    ((DataGridColumn)marca.Tag).Visibility = marca.IsChecked == true ? Visibility.Visible : Visibility.Collapsed;
                PreferenciasDeColunasCache.SalvaPreferencias(formulario, grade);
                DialogResult = true;
            }, true, lista);
        }
    }
}
