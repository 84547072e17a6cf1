namespace DataTransfer.DTO
{
    /// <summary>
    /// An account of the chart of accounts. The first digit of Classificacao gives its class
    /// ("1" assets); GrupoDoDRE places a result account in the income statement (CUSTOS,
    /// DESPESAS, ...).
    /// </summary>
    public class ContaContabilDTO
    {
        public int Id { get; set; }
        public string Classificacao { get; set; }
        public string Nome { get; set; }
        public int CodigoReduzido { get; set; }
        public string GrupoDoDRE { get; set; }
        /// <summary>
        /// A debit to the account needs a cost centre.
        /// </summary>
        public bool ExigeCentroDeCustos { get; set; }
    }
}
