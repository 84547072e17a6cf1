using System.Windows.Forms;
using Infra.TypeExtension;

namespace GRBase.components
{
    /// <summary>
    /// A date field: its TextBox takes the date as typed ("05032026", "5/3/26") and shows it as
    /// dd/MM/yyyy once left.
    /// </summary>
    public class DateTextBox : UserControl
    {
        public DateTextBox()
        {
            TextBox.Leave += (s, e) =>
            {
                var data = TextBox.Text.FormatAndParse();
                if (data != System.DateTime.MinValue)
                    TextBox.Text = data.ToString("dd/MM/yyyy");
            };
            Controls.Add(TextBox);
            Height = TextBox.Height;
        }

        public TextBox TextBox { get; } = new TextBox { Dock = DockStyle.Fill, MaxLength = 10 };
    }
}
