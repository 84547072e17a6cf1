/*
 * Describes a unit of measure, optionally Multiplo times a basic unit, with an optional factor to
 * kilograms. Clona and Copia copy shallowly, so source and copy share one UnidadeBasica object.
 */
using System;

namespace DataTransfer.DTO
{
    public class UnidadeDeMedidaDTO
    {
        public int Id { get; set; }
        public string Abreviatura { get; set; }
        public string AbreviaturaNF { get; set; }
        /// <summary>
        /// The unit that this one contains Multiplo times; null for a basic unit.
        /// </summary>
        public UnidadeDeMedidaDTO UnidadeBasica { get; set; }
        public decimal Multiplo { get; set; }
        public decimal? FatorDeConversaoParaKg { get; set; }
        public bool IsAtiva { get; set; }
        public DateTime TimeStamp { get; set; }

        public UnidadeDeMedidaDTO Clona() => (UnidadeDeMedidaDTO)MemberwiseClone();

        /// <summary>
        /// Assigns the eight properties one by one. A property added to the class is not copied
        /// unless a line is added here. destino keeps its own identity and only takes the values.
        /// </summary>
        public static void Copia(UnidadeDeMedidaDTO origem, UnidadeDeMedidaDTO destino)
        {
            destino.Id = origem.Id;
            destino.Abreviatura = origem.Abreviatura;
            destino.AbreviaturaNF = origem.AbreviaturaNF;
            destino.UnidadeBasica = origem.UnidadeBasica;
            destino.Multiplo = origem.Multiplo;
            destino.FatorDeConversaoParaKg = origem.FatorDeConversaoParaKg;
            destino.IsAtiva = origem.IsAtiva;
            destino.TimeStamp = origem.TimeStamp;
        }
    }
}
