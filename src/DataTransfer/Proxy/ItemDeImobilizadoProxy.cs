namespace DataTransfer.Proxy
{
    /// <summary>
    /// A fixed asset (machine, vehicle, building) that materials can be requested for.
    /// UnidadeDeTrabalho is how its use is measured: "Hora", "Km" or none.
    /// </summary>
    public class ItemDeImobilizadoProxy
    {
        public int Id { get; set; }
        public string Descricao { get; set; }
        public string CodigoDeFrota { get; set; }
        public string Marca { get; set; }
        public string Modelo { get; set; }
        public string UnidadeDeTrabalho { get; set; }
        public bool ConsomeCombustivel { get; set; }
        public bool Ativo { get; set; }

        public string CodigoDescricaoMarcaModelo => $"{CodigoDeFrota} - {Descricao} {Marca} {Modelo}".Trim();
    }
}
