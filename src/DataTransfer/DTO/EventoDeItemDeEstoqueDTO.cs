namespace DataTransfer.DTO
{
    /// <summary>
    /// An action on an item-registration process (Alteração, Aprovação, Reprovação, Cancelamento,
    /// Comentário); IdProcesso 0 opens a new process for ItemDeEstoque.
    /// </summary>
    public class EventoDeItemDeEstoqueDTO
    {
        public int IdProcesso { get; set; }
        public string TipoDeEvento { get; set; }
        public ItemDeEstoqueDTO ItemDeEstoque { get; set; }
        public string Comentarios { get; set; }
    }
}
