using System.Globalization;
using System.Windows.Forms;

namespace GRBase.components
{
    /// <summary>
    /// A text box that takes only a number: digits, up to AllowedDecimalPlaces decimals after the
    /// culture's decimal separator, and the minus sign, group separator and space only where
    /// allowed. On leaving, a CustomFormat (when set) formats the number typed.
    /// </summary>
    public class NumericTextBox : TextBox
    {
        public int AllowedDecimalPlaces { get; set; }
        public bool AllowGroupSeparator { get; set; }
        public bool AllowNegative { get; set; }
        public bool AllowSpace { get; set; }
        public string CustomFormat { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            var formato = NumberFormatInfo.CurrentInfo;
            var tecla = e.KeyChar.ToString();
            var posicao = Text.IndexOf(formato.NumberDecimalSeparator);
            var isAceita = char.IsControl(e.KeyChar)
                || (char.IsDigit(e.KeyChar) && (posicao < 0 || SelectionStart <= posicao || Text.Length - posicao - 1 < AllowedDecimalPlaces))
                || (tecla == formato.NumberDecimalSeparator && AllowedDecimalPlaces > 0 && posicao < 0)
                || (tecla == formato.NegativeSign && AllowNegative && SelectionStart == 0 && !Text.Contains(tecla))
                || (tecla == formato.NumberGroupSeparator && AllowGroupSeparator)
                || (e.KeyChar == ' ' && AllowSpace);
            e.Handled = !isAceita;
            base.OnKeyPress(e);
        }

        protected override void OnLeave(System.EventArgs e)
        {
            if (CustomFormat != null && decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out var valor))
                Text = valor.ToString(CustomFormat);
            base.OnLeave(e);
        }
    }
}
