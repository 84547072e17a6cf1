namespace Constants.VO
{
    /// <summary>
    /// Whether an invoice records goods going out (1) or coming in.
    /// </summary>
    public class TipoDeNotaFiscalVO
    {
        public static readonly TipoDeNotaFiscalVO Saida = new TipoDeNotaFiscalVO { Id = 1, Nome = "Saída" };

        public int Id { get; set; }
        public string Nome { get; set; }
    }
}
