using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// A grain classification table of a culture and the variables it measures (moisture,
    /// impurities...).
    /// </summary>
    public class TabelaDeClassificacaoDeGraosDTO
    {
        public class VariavelDTO
        {
            public int Id { get; set; }
            public string Nome { get; set; }
        }

        public int Id { get; set; }
        public int IdCultura { get; set; }
        public string Nome { get; set; }
        public List<VariavelDTO> Variaveis { get; set; }
    }
}
