/*
 * Lists the six ingredient classes with fixed Ids from 1 to 6 and their display names.
 */
using System.Collections.Generic;

namespace Constants.VO
{
    /// <summary>
    /// What an ingredient brings to an animal feed.
    /// </summary>
    public class ClasseDeIngredienteParaRacaoVO
    {
        /// <summary>
        /// Fixed key of the class, from 1 (Energético) to 6 (Volumoso).
        /// </summary>
        public int Id { get; set; }
        public string Nome { get; set; }

        /// <summary>
        /// Builds a new list and new objects on each call, so a caller may change or sort its copy
        /// without affecting later calls.
        /// </summary>
        public static List<ClasseDeIngredienteParaRacaoVO> Classes() => new List<ClasseDeIngredienteParaRacaoVO>
        {
            new ClasseDeIngredienteParaRacaoVO { Id = 1, Nome = "Energético" },
            new ClasseDeIngredienteParaRacaoVO { Id = 2, Nome = "Proteico" },
            new ClasseDeIngredienteParaRacaoVO { Id = 3, Nome = "Mineral" },
            new ClasseDeIngredienteParaRacaoVO { Id = 4, Nome = "Vitamínico" },
            new ClasseDeIngredienteParaRacaoVO { Id = 5, Nome = "Aditivo" },
            new ClasseDeIngredienteParaRacaoVO { Id = 6, Nome = "Volumoso" }
        };
    }
}
