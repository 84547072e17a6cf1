namespace DataTransfer.DTO
{
    /// <summary>
    /// A company's state registration, with the invoice series it uses.
    /// </summary>
    public class InscricaoEstadualDTO
    {
        public int Id { get; set; }
        public int IdEmpresa { get; set; }
        public int? IdImovelPrincipal { get; set; }
        public string Numero { get; set; }
        public string Descricao { get; set; }
        public string SerieNF { get; set; }
        public bool Ativa { get; set; }
    }
}
