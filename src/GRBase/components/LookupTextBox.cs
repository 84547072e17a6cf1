using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infra.Type;
using Presentation.Infra.Lookup;

namespace GRBase.components
{
    /// <summary>
    /// Picks one option of DataSource by its text: typing in the TextBox lists the options that
    /// contain the text under it; a click, or Enter on the option chosen with the arrows, picks
    /// it into SelectedId and moves on to NextControl. An emptied text picks none (null when
    /// IsNullableId, else 0); any other text not picked returns to the picked option's.
    /// </summary>
    public class LookupTextBox : UserControl
    {
        private readonly ListBox lista = new ListBox { Name = "lista", Visible = false, IntegralHeight = false, FormattingEnabled = true };
        private int? selectedId;
        private bool isEscolhendo;

        public LookupTextBox()
        {
            Controls.Add(TextBox);
            Height = TextBox.Height;
            lista.Format += (s, e) => e.Value = IsIdVisible ? $"{((LookupItem)e.ListItem).Id} - {e.ListItem}" : e.ListItem.ToString();
            lista.Click += (s, e) => escolhe();
            TextBox.TextChanged += (s, e) => { if (!isEscolhendo && TextBox.Focused) mostraOpcoes(); };
            TextBox.PreviewKeyDown += (s, e) => e.IsInputKey |= (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape) && lista.Visible;
            TextBox.KeyDown += teclaPressionada;
            // Leaving for a click on the options keeps them open for the click to pick.
            TextBox.Leave += (s, e) => { if (!(lista.Visible && lista.ClientRectangle.Contains(lista.PointToClient(Cursor.Position)))) confirmaTexto(); };
            lista.Leave += (s, e) => { if (!TextBox.Focused) confirmaTexto(); };
        }

        public TextBox TextBox { get; } = new TextBox { Name = "TextBox", Dock = DockStyle.Fill };
        public ExtendedBindingList<LookupItem> DataSource { get; set; }
        public bool IsIdVisible { get; set; }
        public bool IsNullableId { get; set; }
        public int LookupHeight { get; set; } = 150;
        public Control NextControl { get; set; }

        public int? SelectedId
        {
            get => selectedId;
            set
            {
                if (selectedId == value)
                    return;
                selectedId = value;
                SelectedIdChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler SelectedIdChanged;

        /// <summary>
        /// Picks the option as the user does.
        /// </summary>
        public void Escolhe(LookupItem opcao)
        {
            isEscolhendo = true;
            TextBox.Text = opcao?.Descricao ?? string.Empty;
            isEscolhendo = false;
            lista.Visible = false;
            SelectedId = opcao?.Id ?? (IsNullableId ? (int?)null : 0);
        }

        private void mostraOpcoes()
        {
            var form = FindForm();
            if (form == null || DataSource == null)
                return;
            lista.DataSource = DataSource.Todos.Where(o => o.Descricao?.IndexOf(TextBox.Text, StringComparison.CurrentCultureIgnoreCase) >= 0).ToList();
            if (lista.Parent != form)
                form.Controls.Add(lista);
            var area = form.RectangleToClient(RectangleToScreen(new Rectangle(0, Height, Width, LookupHeight)));
            area.Height = Math.Max(Math.Min(area.Height, form.ClientSize.Height - area.Top), lista.ItemHeight * 3);
            lista.Bounds = area;
            lista.Visible = true;
            lista.BringToFront();
        }

        private void teclaPressionada(object sender, KeyEventArgs e)
        {
            if (!lista.Visible)
                return;
            if (e.KeyCode == Keys.Down && lista.SelectedIndex < lista.Items.Count - 1)
                lista.SelectedIndex++;
            else if (e.KeyCode == Keys.Up && lista.SelectedIndex > 0)
                lista.SelectedIndex--;
            else if (e.KeyCode == Keys.Enter)
                escolhe();
            else if (e.KeyCode == Keys.Escape)
                lista.Visible = false;
            else
                return;
            e.Handled = true;
        }

        private void escolhe()
        {
            if (lista.SelectedItem is LookupItem opcao)
            {
                Escolhe(opcao);
                NextControl?.Focus();
            }
        }

        private void confirmaTexto()
        {
            if (IsDisposed || Disposing)
                return;
            lista.Visible = false;
            if (string.IsNullOrEmpty(TextBox.Text))
                Escolhe(null);
            else
                Escolhe(DataSource?.Todos.FirstOrDefault(o => o.Id == SelectedId));
        }
    }
}
