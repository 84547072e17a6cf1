using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// What the stock per business unit shows: the period, the depth of the tree (Grau), and the
    /// companies, units and locations when their filter is on (a filter on with no ids keeps
    /// them all).
    /// </summary>
    public class FiltroEstoquePorUnidadeDeNegocioDTO
    {
        public string Grau { get; set; }
        public BasicPeriodoDTO Periodo { get; set; }
        public bool IsFiltrarEmpresas { get; set; }
        public List<int> IdsEmpresas { get; set; } = new List<int>();
        public bool IsFiltrarUnidadesDeNegocio { get; set; }
        public List<int> IdsUnidadesDeNegocio { get; set; } = new List<int>();
        public bool IsFiltrarLocaisDeArmazenagem { get; set; }
        public List<int> IdsLocaisDeArmazenagem { get; set; } = new List<int>();

        public FiltroEstoquePorUnidadeDeNegocioDTO Clona()
        {
            var copia = new FiltroEstoquePorUnidadeDeNegocioDTO();
            Copia(this, copia);
            return copia;
        }

        /// <summary>
        /// The period and the id lists are copied, so the two filters never share one.
        /// </summary>
        public static void Copia(FiltroEstoquePorUnidadeDeNegocioDTO origem, FiltroEstoquePorUnidadeDeNegocioDTO destino)
        {
            destino.Grau = origem.Grau;
            destino.Periodo = new BasicPeriodoDTO(origem.Periodo.DataInicial, origem.Periodo.DataFinal);
            destino.IsFiltrarEmpresas = origem.IsFiltrarEmpresas;
            destino.IdsEmpresas = new List<int>(origem.IdsEmpresas);
            destino.IsFiltrarUnidadesDeNegocio = origem.IsFiltrarUnidadesDeNegocio;
            destino.IdsUnidadesDeNegocio = new List<int>(origem.IdsUnidadesDeNegocio);
            destino.IsFiltrarLocaisDeArmazenagem = origem.IsFiltrarLocaisDeArmazenagem;
            destino.IdsLocaisDeArmazenagem = new List<int>(origem.IdsLocaisDeArmazenagem);
        }
    }
}
