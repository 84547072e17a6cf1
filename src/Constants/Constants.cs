using System.Collections.Generic;

namespace Constants
{
    /// <summary>
    /// Fixed lists of values that the screens offer.
    /// </summary>
    public static class Constants
    {
        public static class ClassesDeEstoque
        {
            public static List<string> Classes => new List<string> { "Não Especificada", "Insumos", "Combustíveis", "Peças", "Rações", "Grãos", "Embalagens" };
        }
    }
}
