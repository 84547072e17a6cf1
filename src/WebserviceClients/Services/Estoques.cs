using System;
using System.Collections.Generic;
using DataTransfer.DTO;
using Domain.dto;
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

        /// <summary>
        /// The stock card of the item at the location in the period: of the lot (by id, else by
        /// number), or of every lot when neither is given.
        /// </summary>
        public static FichaDeEstoqueDTO ConsultaFichaDeEstoque(string sessionId, int idLocal, int idItem, int? idLote, string numeroDoLote, DateTime dataInicial, DateTime dataFinal) => RestClient.Post<FichaDeEstoqueDTO>("EstoquesAPI/FichaDeEstoque", new { IdLocal = idLocal, IdItem = idItem, IdLote = idLote, NumeroDoLote = numeroDoLote, DataInicial = dataInicial, DataFinal = dataFinal });

        /// <summary>
        /// Posts the difference between the count and the balance at its date as an adjustment;
        /// answers the adjustment as posted (nature, quantity, value and accounting entry).
        /// </summary>
        public static AjusteDeEstoqueDTO LancaInventario(string sessionId, ImplantacaoDeEstoqueDTO implantacao, AjusteDeEstoqueDTO ajuste) => RestClient.Post<AjusteDeEstoqueDTO>("EstoquesAPI/LancaInventario", new { Implantacao = implantacao, Ajuste = ajuste });

        /// <summary>
        /// The active items that a scale may weigh.
        /// </summary>
        public static IEnumerable<ItemDeEstoqueDTO> ListaItensDeEstoqueComPesagemHabilitada(string sessionId) => RestClient.Get<List<ItemDeEstoqueDTO>>("EstoquesAPI/ItensDeEstoque/ComPesagemHabilitada");

        /// <summary>
        /// The whole request, with what was withdrawn of each material.
        /// </summary>
        public static RequisicaoDeMaterialDTO ConsultaRequisicaoDeMaterial(string sessionId, int id) => RestClient.Get<RequisicaoDeMaterialDTO>("EstoquesAPI/RequisicoesDeMateriais/Requisicao", id);

        public static void ExcluiRequisicaoDeMaterial(string sessionId, int id) => RestClient.Post("EstoquesAPI/RequisicoesDeMateriais/Exclui", id);

        public static void AprovaRequisicaoDeMaterial(string sessionId, int id) => RestClient.Post("EstoquesAPI/RequisicoesDeMateriais/Aprova", id);

        public static void EncerraRequisicaoDeMaterial(string sessionId, int id) => RestClient.Post("EstoquesAPI/RequisicoesDeMateriais/Encerra", id);

        public static void ReabreRequisicaoDeMaterial(string sessionId, int id) => RestClient.Post("EstoquesAPI/RequisicoesDeMateriais/Reabre", id);

        /// <summary>
        /// The lots of the item.
        /// </summary>
        public static IEnumerable<LoteDeEstoqueDTO> ListaLotesDeEstoque(string sessionId, int idItemDeEstoque) => RestClient.Get<List<LoteDeEstoqueDTO>>("EstoquesAPI/LotesDeEstoque", idItemDeEstoque);

        /// <summary>
        /// The item's balance at each location of the user and lot at the end of the date.
        /// </summary>
        public static IEnumerable<SaldoDeEstoqueDTO> ListaSaldosDeEstoqueDoItem(string sessionId, int idItemDeEstoque, DateTime data) => RestClient.Post<List<SaldoDeEstoqueDTO>>("EstoquesAPI/SaldosDeEstoqueDoItem", new { IdItem = idItemDeEstoque, Data = data });

        /// <summary>
        /// Saves one technical loss per line, each with its stock exit and accounting entry.
        /// </summary>
        public static void SalvaLancamentoDeQuebrasTecnicas(string sessionId, LancamentoDeQuebrasTecnicasDTO lancamento) => RestClient.Post("EstoquesAPI/QuebrasTecnicas/Salva", lancamento);

        /// <summary>
        /// The technical losses between the dates; a null date leaves that side open.
        /// </summary>
        public static IEnumerable<QuebraTecnicaDTO> ListaQuebrasTecnicas(string sessionId, DateTime? dataInicial, DateTime? dataFinal) => RestClient.Post<List<QuebraTecnicaDTO>>("EstoquesAPI/QuebrasTecnicas/Lista", new BasicPeriodoDTO(dataInicial ?? default, dataFinal ?? default) { ConsiderarDataInicial = dataInicial.HasValue, ConsiderarDataFinal = dataFinal.HasValue });

        /// <summary>
        /// Deletes the losses with their stock exits and accounting entries.
        /// </summary>
        public static void ExcluiQuebrasTecnicas(string sessionId, int[] ids) => RestClient.Post("EstoquesAPI/QuebrasTecnicas/Exclui", ids);
    }
}
