using System;
using System.Drawing;
using System.Windows.Forms;

namespace GRBase.components
{
    /// <summary>
    /// A filter chip: its Text label shows the filter (a click edits it) and its CloseIcon (a
    /// click turns the filter off).
    /// </summary>
    public class FilterButton : UserControl
    {
        public delegate void TextClickHandler(object sender, EventArgs e);
        public delegate void CloseIconClickHandler(object sender, EventArgs e);

        public event TextClickHandler TextClick;
        public event CloseIconClickHandler CloseIconClick;

        public FilterButton()
        {
            var painel = new FlowLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, BackColor = Color.LightSteelBlue, Margin = new Padding(0) };
            // Raised with the chip as sender, not the inner label, so one handler can tell chips
            // apart.
            Text.Click += (s, e) => TextClick?.Invoke(this, e);
            CloseIcon.Click += (s, e) => CloseIconClick?.Invoke(this, e);
            painel.Controls.Add(Text);
            painel.Controls.Add(CloseIcon);
            Controls.Add(painel);
            Padding = new Padding(2);
        }

        /// <summary>
        /// Hides Control.Text: the label's text is Text.Text, and code holding the chip as a
        /// Control reaches the base string instead.
        /// </summary>
        public new Label Text { get; } = new Label { AutoSize = true, Cursor = Cursors.Hand, Margin = new Padding(4, 6, 0, 6) };

        public Label CloseIcon { get; } = new Label { AutoSize = true, Text = "×", Cursor = Cursors.Hand, Margin = new Padding(2, 6, 4, 6) };
    }
}
