/*
 * Carries a stock group with its five accounts, each given both as an Id and as a
 * ContaContabilDTO, and offers two ways to duplicate it: Clona returns a new instance, while Copia
 * overwrites an existing one in place.
 */
using System;

namespace DataTransfer.DTO
{
    /// <summary>
    /// A stock group with its accounts: each account comes both as its Id and, from the server,
    /// as the account itself.
    /// </summary>
    public class GrupoDeEstoqueDTO
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public string Classe { get; set; }
        public bool Ativo { get; set; }
        /// <summary>
        /// The stock account Id is a plain int, so it always has a value (0 when unset), while the
        /// other four account Ids are nullable.
        /// </summary>
        public int IdContaContabil { get; set; }
        public ContaContabilDTO ContaDeEstoque { get; set; }
        public int? IdCustoDespesa { get; set; }
        public ContaContabilDTO ContaDeCustoDespesa { get; set; }
        public int? IdContaOrcamento { get; set; }
        public ContaContabilDTO ContaDeOrcamento { get; set; }
        public int? IdContaMercadoriasAReceber { get; set; }
        public ContaContabilDTO ContaMercadoriasAReceber { get; set; }
        public int? IdContaTransferencias { get; set; }
        public ContaContabilDTO ContaTransferencias { get; set; }
        public DateTime TimeStamp { get; set; }

        /// <summary>
        /// MemberwiseClone is shallow, so reference-typed properties such as the account objects
        /// are shared with the original.
        /// </summary>
        public GrupoDeEstoqueDTO Clona() => (GrupoDeEstoqueDTO)MemberwiseClone();

        /// <summary>
        /// Overwrites every property of destino while keeping the object itself, so holders of
        /// destino see the new values; a property added to the class must also get a line here.
        /// </summary>
        public static void Copia(GrupoDeEstoqueDTO origem, GrupoDeEstoqueDTO destino)
        {
            destino.Id = origem.Id;
            destino.Nome = origem.Nome;
            destino.Classe = origem.Classe;
            destino.Ativo = origem.Ativo;
            destino.IdContaContabil = origem.IdContaContabil;
            destino.ContaDeEstoque = origem.ContaDeEstoque;
            destino.IdCustoDespesa = origem.IdCustoDespesa;
            destino.ContaDeCustoDespesa = origem.ContaDeCustoDespesa;
            destino.IdContaOrcamento = origem.IdContaOrcamento;
            destino.ContaDeOrcamento = origem.ContaDeOrcamento;
            destino.IdContaMercadoriasAReceber = origem.IdContaMercadoriasAReceber;
            destino.ContaMercadoriasAReceber = origem.ContaMercadoriasAReceber;
            destino.IdContaTransferencias = origem.IdContaTransferencias;
            destino.ContaTransferencias = origem.ContaTransferencias;
            destino.TimeStamp = origem.TimeStamp;
        }
    }
}
