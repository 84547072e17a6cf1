using System.Collections.Generic;
using System.Linq;

namespace DataTransfer.DTO
{
    /// <summary>
    /// A truck driver with the plates of his truck and trailer.
    /// </summary>
    public class MotoristaDTO
    {
        public string Nome { get; set; }
        public string Placa1 { get; set; }
        public string Placa2 { get; set; }

        /// <summary>
        /// The drivers of the weighings, each with the plates of his latest.
        /// </summary>
        public static List<MotoristaDTO> DasPesagens(IEnumerable<PesagemDTO> pesagens)
        {
            return pesagens.Where(p => !string.IsNullOrEmpty(p.NomeDoMotorista)).OrderByDescending(p => p.DataEHoraDaEntrada).GroupBy(p => p.NomeDoMotorista)
                .Select(g => new MotoristaDTO { Nome = g.Key, Placa1 = g.First().PrimeiraPlaca, Placa2 = g.First().SegundaPlaca }).ToList();
        }
    }
}
