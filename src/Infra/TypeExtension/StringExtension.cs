using System;
using System.Globalization;
using System.Linq;

namespace Infra.TypeExtension
{
    public static class StringExtension
    {
        /// <summary>
        /// The first n characters, or the whole text when it is shorter.
        /// </summary>
        public static string Left(this string texto, int n) => texto.Length <= n ? texto : texto.Substring(0, n);

        /// <summary>
        /// Whether the text holds only the printable ASCII characters that the tax authority's
        /// files accept (no accents or other special characters).
        /// </summary>
        public static bool IsAsciiReceitaFederal(this string texto) => texto.All(c => c >= ' ' && c <= '~');

        /// <summary>
        /// Whether the text is a whole number above zero, written in digits only (of any length).
        /// </summary>
        public static bool IsPositiveInt(this string texto) => !string.IsNullOrEmpty(texto) && texto.All(char.IsDigit) && texto.Any(c => c != '0');

        public static int ToInt(this string texto) => int.Parse(texto.Trim(), NumberStyles.Integer, CultureInfo.CurrentCulture);

        /// <summary>
        /// The number of a file's field, written with a decimal point; a blank field gives 0.
        /// </summary>
        public static decimal ToDecimal(this string texto) => string.IsNullOrWhiteSpace(texto) ? 0m : decimal.Parse(texto.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture);

        /// <summary>
        /// The date written in the format, or null when the text is not one.
        /// </summary>
        public static DateTime? ToDateTime(this string texto, string formato) => DateTime.TryParseExact(texto?.Trim(), formato, CultureInfo.InvariantCulture, DateTimeStyles.None, out var data) ? data : (DateTime?)null;

        /// <summary>
        /// The number a user typed in the field named nome; a blank text gives null.
        /// </summary>
        public static decimal? ToNullableDecimal(this string texto, string nome)
        {
            if (string.IsNullOrWhiteSpace(texto))
                return null;
            if (!decimal.TryParse(texto, NumberStyles.Number, CultureInfo.CurrentCulture, out var valor))
                throw new Exception($"{nome} inválido!");
            return valor;
        }
    }
}
