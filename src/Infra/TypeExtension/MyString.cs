using System.Collections.Generic;

namespace Infra.TypeExtension
{
    public static class MyString
    {
        public static string FromList(this List<string> lista, string separador) => string.Join(separador, lista);

        public static string ToSeparatedString(this IEnumerable<string> textos, string separador) => string.Join(separador, textos);

        /// <summary>
        /// The text completed to n characters by repeating the complement after it.
        /// </summary>
        public static string Complete(this string texto, int n, string complemento)
        {
            var resultado = texto ?? string.Empty;
            while (resultado.Length < n)
                resultado += complemento;
            return resultado.Left(n);
        }
    }
}
