using System;
using Constants.VO;

namespace DataTransfer.DTO
{
    /// <summary>
    /// A stock item. Its group and unit come both as their Ids and, from the server, as the group
    /// and unit themselves.
    /// </summary>
    public class ItemDeEstoqueDTO
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public int IdUnidade { get; set; }
        public UnidadeDeMedidaDTO Unidade { get; set; }
        public int IdGrupo { get; set; }
        public GrupoDeEstoqueDTO Grupo { get; set; }
        public TipoDeEstoqueVO Tipo { get; set; }
        public string Codigo { get; set; }
        public string CodigoNcm { get; set; }
        public string GTIN { get; set; }
        public string ReferenciaAlternativa { get; set; }
        public string Aplicacao { get; set; }
        public decimal? EstoqueMinimo { get; set; }
        public bool Ativo { get; set; }
        public bool ExigeRequisicao { get; set; }
        public bool ControlarEstoquePorLote { get; set; }
        public bool PesagemHabilitada { get; set; }
        public bool PesagemObrigatoria { get; set; }
        public CategoriaDeRacaoDTO CategoriaDeRacao { get; set; }
        public int? IdClasseDeIngrediente { get; set; }
        public int? IdCultura { get; set; }
        /// <summary>
        /// The origin code of the goods (OrigemDeMercadoriaVO).
        /// </summary>
        public int? OrigemMercadoria { get; set; }
        /// <summary>
        /// The SPED item type code (TipoSpedDeProdutoVO).
        /// </summary>
        public string CodigoSped { get; set; }
        public int? IdServicoISS { get; set; }
        public string CodigoServicoISS { get; set; }
        public decimal? AliquotaIcms { get; set; }
        public string Cest { get; set; }
        public bool IsIncideIS { get; set; }
        public DateTime TimeStamp { get; set; }

        public ItemDeEstoqueDTO Clona() => (ItemDeEstoqueDTO)MemberwiseClone();

        public static void Copia(ItemDeEstoqueDTO origem, ItemDeEstoqueDTO destino)
        {
            foreach (var propriedade in typeof(ItemDeEstoqueDTO).GetProperties())
                propriedade.SetValue(destino, propriedade.GetValue(origem));
        }
    }
}
