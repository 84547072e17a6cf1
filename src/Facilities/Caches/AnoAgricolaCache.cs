using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;

namespace Facilities.Caches
{
    public class AnoAgricolaCache : CacheDeRegistros<AnoAgricolaDTO>
    {
        public AnoAgricolaCache() : base("ControleAgricolaAPI/AnosAgricolas", a => a.Id) { }

        public List<AnoAgricolaDTO> AnosAgricolasAtivos => Registros.Where(a => a.Ativo).ToList();

        /// <summary>
        /// The year that today falls in, or null.
        /// </summary>
        public AnoAgricolaDTO AnoAgricolaAtual => Consulta(DateTime.Today);

        /// <summary>
        /// The year that the date falls in, or null.
        /// </summary>
        public AnoAgricolaDTO Consulta(DateTime data) => Registros.FirstOrDefault(a => a.DataInicial.Date <= data.Date && data.Date <= a.DataFinal.Date);
    }
}
