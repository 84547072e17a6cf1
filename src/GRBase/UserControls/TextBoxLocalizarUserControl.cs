using System.Windows.Controls;
using GRBase.Interfaces;

namespace GRBase.UserControls
{
    /// <summary>
    /// Search box (WPF): each change of the text goes to the ViewModel's TextToSearch.
    /// </summary>
    public class TextBoxLocalizarUserControl : UserControl
    {
        public TextBoxLocalizarUserControl()
        {
            var tbLocalizar = new TextBox();
            tbLocalizar.TextChanged += (s, e) =>
            {
                // With no ViewModel, typing is ignored, and text typed before one is assigned is
                // not sent later.
                if (ViewModel != null)
                    ViewModel.TextToSearch = tbLocalizar.Text;
            };
            var rotulo = new Label { Content = "Localizar:" };
            DockPanel.SetDock(rotulo, Dock.Left);
            var painel = new DockPanel();
            painel.Children.Add(rotulo);
            // Added last, so the DockPanel's last child fills the space beside the label.
            painel.Children.Add(tbLocalizar);
            Content = painel;
        }

        public ISearchable ViewModel { get; set; }
    }
}
