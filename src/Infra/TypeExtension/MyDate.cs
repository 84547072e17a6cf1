using System;
using System.Globalization;

namespace Infra.TypeExtension
{
    public static class MyDate
    {
        private static readonly string[] formatos = { "d/M/yyyy", "d/M/yy", "ddMMyyyy", "ddMMyy" };

        /// <summary>
        /// Reads a typed date as day, month and year ("5/3/2026", "05032026" or "050326"); an
        /// empty or invalid text gives DateTime.MinValue, which stands for no date.
        /// </summary>
        public static DateTime FormatAndParse(this string texto)
        {
            return DateTime.TryParseExact((texto ?? string.Empty).Trim(), formatos, CultureInfo.InvariantCulture, DateTimeStyles.None, out var data) ? data : DateTime.MinValue;
        }

        /// <summary>
        /// The date a user typed in the field named nome, which must hold one.
        /// </summary>
        public static DateTime ToData(this string texto, string nome)
        {
            var data = texto.FormatAndParse();
            return data == DateTime.MinValue ? throw new Exception($"{nome} inválida!") : data;
        }
    }
}
