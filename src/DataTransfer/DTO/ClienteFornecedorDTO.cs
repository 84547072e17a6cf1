/*
 * Customers and suppliers share one shape; a set IsFornecedor marks a supplier.
 */
namespace DataTransfer.DTO
{
    /// <summary>
    /// A customer or supplier.
    /// </summary>
    public class ClienteFornecedorDTO
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public string NomeFantasia { get; set; }
        public bool IsFornecedor { get; set; }
        public bool Ativo { get; set; }
    }
}
