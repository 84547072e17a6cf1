using System;

namespace Domain.dto
{
    /// <summary>
    /// An inventory count of an item at a location: at DataReferencia the stock is Quantidade,
    /// worth Valor.
    /// </summary>
    public class ImplantacaoDeEstoqueDTO
    {
        public DateTime DataReferencia { get; set; }
        public int IdLocal { get; set; }
        public int IdItem { get; set; }
        public int Idusuario { get; set; }
        public string NomeDoLocal { get; set; }
        public string NomeDoItem { get; set; }
        public string Unidade { get; set; }
        public decimal Quantidade { get; set; }
        public decimal CustoMedio { get; set; }
        public decimal Valor { get; set; }
    }
}
