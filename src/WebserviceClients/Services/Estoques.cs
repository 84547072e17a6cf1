using System;
using System.Collections.Generic;
using DataTransfer.DTO;
using WebserviceClients.Rest;

namespace WebserviceClients.Services
{
    /// <summary>
    /// The server's stock operations. The session goes with every call (RestClient.SessionId);
    /// the sessionId argument the callers pass is that same session.
    /// </summary>
    public static class Estoques
    {
        public static IdentificadorDTO SalvaGrupoDeEstoque(string sessionId, GrupoDeEstoqueDTO grupo) => RestClient.Post<IdentificadorDTO>("EstoquesAPI/GruposDeEstoque/Salva", grupo);

        public static void ExcluiGrupoDeEstoque(string sessionId, int id) => RestClient.Post("EstoquesAPI/GruposDeEstoque/Exclui", id);

        public static IdentificadorDTO SalvaLocalDeArmazenagem(string sessionId, LocalDeArmazenagemDTO local) => RestClient.Post<IdentificadorDTO>("EstoquesAPI/LocaisDeArmazenagem/Salva", local);

        public static void ExcluiLocalDeArmazenagem(string sessionId, int id) => RestClient.Post("EstoquesAPI/LocaisDeArmazenagem/Exclui", id);

        public static IdentificadorDTO SalvaItemDeEstoque(string sessionId, ItemDeEstoqueDTO item) => RestClient.Post<IdentificadorDTO>("EstoquesAPI/ItensDeEstoque/Salva", item);

        /// <summary>
        /// The item's balances at the end of the date per location and lot, then the TOTAL row.
        /// </summary>
        public static IEnumerable<SaldoEmEstoquePorLocalDTO> ListaSaldosEmEstoquePorLocal(string sessionId, int[] idsLocais, int idItem, DateTime data) => RestClient.Post<List<SaldoEmEstoquePorLocalDTO>>("EstoquesAPI/SaldosEmEstoquePorLocal", new { IdsLocais = idsLocais, IdItem = idItem, Data = data });
    }
}
