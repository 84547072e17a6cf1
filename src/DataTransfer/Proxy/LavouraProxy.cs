namespace DataTransfer.Proxy
{
    /// <summary>
    /// A crop planted on a plot of a farm in an agricultural year, as the weighings name it.
    /// </summary>
    public class LavouraProxy
    {
        public int Id { get; set; }
        public int IdAnoAgricola { get; set; }
        public string NomeDoAnoAgricola { get; set; }
        public string Safra { get; set; }
        public int IdFazenda { get; set; }
        public string NomeDaFazenda { get; set; }
        public int IdEmpresa { get; set; }
        public string NomeDaEmpresa { get; set; }
        public int IdCultura { get; set; }
        public string NomeDaCultura { get; set; }
        public string CodigoDoTalhao { get; set; }
        public string NomeDaVariedade { get; set; }
        public decimal Area { get; set; }

        public string Descricao => Descreve(NomeDaCultura, NomeDoAnoAgricola, CodigoDoTalhao, NomeDaVariedade);

        /// <summary>
        /// "SOJA 2025/2026 - T01 - M8349 IPRO"; empty without a culture.
        /// </summary>
        public static string Descreve(string cultura, string anoAgricola, string talhao, string variedade) => cultura == null ? string.Empty : $"{cultura} {anoAgricola} - {talhao} - {variedade}";
    }
}
