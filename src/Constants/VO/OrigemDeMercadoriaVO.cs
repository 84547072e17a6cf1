/*
 * Holds the nine goods-origin codes with their display text and finds one by code. Origens builds
 * the whole table afresh on every call, and Origem searches that fresh list, so each lookup
 * returns a new object that the caller may change freely.
 */
using System.Collections.Generic;
using System.Linq;

namespace Constants.VO
{
    /// <summary>
    /// The origin of goods on an invoice: the code (0 to 8) and its description.
    /// </summary>
    public class OrigemDeMercadoriaVO
    {
        /// <summary>
        /// Codes run from 0 to 8 with no gaps, in list order.
        /// </summary>
        public int Codigo { get; set; }
        /// <summary>
        /// Already starts with the code, as in "3 - Nacional ...", so it can be shown as it is.
        /// </summary>
        public string Nome { get; set; }

        /// <summary>
        /// A new list on each call; a null or out-of-range code such as 9 matches nothing here.
        /// </summary>
        public static List<OrigemDeMercadoriaVO> Origens() => new List<OrigemDeMercadoriaVO>
        {
            new OrigemDeMercadoriaVO { Codigo = 0, Nome = "0 - Nacional" },
            new OrigemDeMercadoriaVO { Codigo = 1, Nome = "1 - Estrangeira - importação direta" },
            new OrigemDeMercadoriaVO { Codigo = 2, Nome = "2 - Estrangeira - adquirida no mercado interno" },
            new OrigemDeMercadoriaVO { Codigo = 3, Nome = "3 - Nacional com conteúdo de importação acima de 40%" },
            new OrigemDeMercadoriaVO { Codigo = 4, Nome = "4 - Nacional produzida conforme processos produtivos básicos" },
            new OrigemDeMercadoriaVO { Codigo = 5, Nome = "5 - Nacional com conteúdo de importação até 40%" },
            new OrigemDeMercadoriaVO { Codigo = 6, Nome = "6 - Estrangeira - importação direta, sem similar nacional" },
            new OrigemDeMercadoriaVO { Codigo = 7, Nome = "7 - Estrangeira - mercado interno, sem similar nacional" },
            new OrigemDeMercadoriaVO { Codigo = 8, Nome = "8 - Nacional com conteúdo de importação acima de 70%" }
        };

        /// <summary>
        /// The origin of the code, or null for an unknown code.
        /// </summary>
        public static OrigemDeMercadoriaVO Origem(int? codigo) => Origens().FirstOrDefault(o => o.Codigo == codigo);
    }
}
