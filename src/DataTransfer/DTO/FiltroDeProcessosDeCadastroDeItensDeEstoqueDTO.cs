/*
 * Holds four situation flags, with one way to copy them into a new filter and one way to copy them
 * into an existing filter.
 */
namespace DataTransfer.DTO
{
    /// <summary>
    /// The situations of the processes to list.
    /// </summary>
    public class FiltroDeProcessosDeCadastroDeItensDeEstoqueDTO
    {
        public bool IsConsiderarPendentes { get; set; }
        public bool IsConsiderarAprovados { get; set; }
        public bool IsConsiderarReprovados { get; set; }
        public bool IsConsiderarCancelados { get; set; }

        /// <summary>
        /// MemberwiseClone is enough here because every field is a bool, and it picks up any new
        /// property automatically.
        /// </summary>
        public FiltroDeProcessosDeCadastroDeItensDeEstoqueDTO Clona() => (FiltroDeProcessosDeCadastroDeItensDeEstoqueDTO)MemberwiseClone();

        /// <summary>
        /// Overwrites an existing destino in place, so objects that hold a reference to it see the
        /// new values. Neither argument may be null, and any new flag must be added here by hand.
        /// </summary>
        public static void Copia(FiltroDeProcessosDeCadastroDeItensDeEstoqueDTO origem, FiltroDeProcessosDeCadastroDeItensDeEstoqueDTO destino)
        {
            destino.IsConsiderarPendentes = origem.IsConsiderarPendentes;
            destino.IsConsiderarAprovados = origem.IsConsiderarAprovados;
            destino.IsConsiderarReprovados = origem.IsConsiderarReprovados;
            destino.IsConsiderarCancelados = origem.IsConsiderarCancelados;
        }
    }
}
