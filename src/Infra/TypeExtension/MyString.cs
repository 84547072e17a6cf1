using System.Collections.Generic;

namespace Infra.TypeExtension
{
    public static class MyString
    {
        public static string FromList(this List<string> lista, string separador) => string.Join(separador, lista);
    }
}
