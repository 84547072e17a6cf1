using System.Collections.Generic;
using System.Linq;

namespace Constants.VO
{
    /// <summary>
    /// The item types of the SPED tax files: the two-digit code and its description.
    /// </summary>
    public class TipoSpedDeProdutoVO
    {
        public string Codigo { get; set; }
        public string Nome { get; set; }

        public static List<TipoSpedDeProdutoVO> Tipos() => new List<TipoSpedDeProdutoVO>
        {
            new TipoSpedDeProdutoVO { Codigo = "00", Nome = "00 - Mercadoria para revenda" },
            new TipoSpedDeProdutoVO { Codigo = "01", Nome = "01 - Matéria-prima" },
            new TipoSpedDeProdutoVO { Codigo = "02", Nome = "02 - Embalagem" },
            new TipoSpedDeProdutoVO { Codigo = "03", Nome = "03 - Produto em processo" },
            new TipoSpedDeProdutoVO { Codigo = "04", Nome = "04 - Produto acabado" },
            new TipoSpedDeProdutoVO { Codigo = "05", Nome = "05 - Subproduto" },
            new TipoSpedDeProdutoVO { Codigo = "06", Nome = "06 - Produto intermediário" },
            new TipoSpedDeProdutoVO { Codigo = "07", Nome = "07 - Material de uso e consumo" },
            new TipoSpedDeProdutoVO { Codigo = "08", Nome = "08 - Ativo imobilizado" },
            new TipoSpedDeProdutoVO { Codigo = "09", Nome = "09 - Serviços" },
            new TipoSpedDeProdutoVO { Codigo = "10", Nome = "10 - Outros insumos" },
            new TipoSpedDeProdutoVO { Codigo = "99", Nome = "99 - Outras" }
        };

        /// <summary>
        /// The type of the code, or null for an unknown or missing code.
        /// </summary>
        public static TipoSpedDeProdutoVO Tipo(string codigo) => Tipos().FirstOrDefault(t => t.Codigo == codigo);
    }
}
