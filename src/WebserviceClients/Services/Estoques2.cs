using System.Collections.Generic;
using DataTransfer.DTO;
using DataTransfer.Proxy;
using Domain.entity;
using WebserviceClients.Rest;

namespace WebserviceClients.Services
{
    /// <summary>
    /// More of the server's stock operations, in the same form as Estoques.
    /// </summary>
    public static class Estoques2
    {
        public static IEnumerable<BalancaProxy> ListaBalancas(string sessionId) => RestClient.Get<List<BalancaProxy>>("EstoquesAPI/Balancas");

        /// <summary>
        /// The whole scale, or null when the server has none with the id.
        /// </summary>
        public static BalancaDTO ConsultaBalanca(string sessionId, int id) => RestClient.Get<BalancaDTO>("EstoquesAPI/Balancas/Balanca", id);

        public static void ExcluiBalanca(string sessionId, int id) => RestClient.Post("EstoquesAPI/Balancas/Exclui", id);

        /// <summary>
        /// The item's shelf address at the location, or null when it has none.
        /// </summary>
        public static EnderecoDeEstoque ConsultaEnderecoDeEstoque(string sessionId, int idItem, int idLocal) => RestClient.Post<EnderecoDeEstoque>("EstoquesAPI/EnderecosDeEstoque/Consulta", new EnderecoDeEstoque { IdItem = idItem, IdLocal = idLocal });

        /// <summary>
        /// Stores the address of the item at the location, replacing the one it had.
        /// </summary>
        public static void SalvaEnderecoDeEstoque(string sessionId, EnderecoDeEstoque endereco) => RestClient.Post("EstoquesAPI/EnderecosDeEstoque/Salva", endereco);

        public static void ExcluiEnderecoDeEstoque(string sessionId, EnderecoDeEstoque endereco) => RestClient.Post("EstoquesAPI/EnderecosDeEstoque/Exclui", endereco);

        /// <summary>
        /// The stock of the filter's period per business unit, group, location and item.
        /// </summary>
        public static EstoquePorUnidadeDeNegocioDTO ConsultaEstoquePorUnidadeDeNegocio(string sessionId, FiltroEstoquePorUnidadeDeNegocioDTO filtro) => RestClient.Post<EstoquePorUnidadeDeNegocioDTO>("EstoquesAPI/ConsultaEstoquePorUnidadeDeNegocio", filtro);

        public static PesagemDTO ConsultaPesagem(string sessionId, int id) => RestClient.Get<PesagemDTO>("EstoquesAPI/Pesagens/Pesagem", id);

        /// <summary>
        /// Answers the weighing as saved: with its Id, Guid, ticket number and new TimeStamp.
        /// </summary>
        public static PesagemDTO SalvaPesagem(string sessionId, PesagemDTO pesagem) => RestClient.Post<PesagemDTO>("EstoquesAPI/Pesagens/Salva", pesagem);

        public static VinculoDePesagemDTO[] ListaVinculosDePesagem(string sessionId, int idPesagem) => RestClient.Get<VinculoDePesagemDTO[]>("EstoquesAPI/Pesagens/Vinculos", idPesagem);

        public static JustificativaDeDiferencaDePesagemDTO ConsultaJustificativaDeDiferencaDePesagem(string sessionId, int id) => RestClient.Get<JustificativaDeDiferencaDePesagemDTO>("EstoquesAPI/Pesagens/JustificativaDeDiferenca", id);

        /// <summary>
        /// Stores the justification: its weight on each side counts as linked to the weighing.
        /// </summary>
        public static void SalvaJustificativaDeDiferencaDePesagem(string sessionId, JustificativaDeDiferencaDePesagemDTO justificativa) => RestClient.Post("EstoquesAPI/Pesagens/JustificativasDeDiferenca/Salva", justificativa);

        /// <summary>
        /// Deletes the justifications of the weighing (by the weighing's id).
        /// </summary>
        public static void ExcluiJustificativaDeDiferencaDePesagem(string sessionId, int idPesagem) => RestClient.Post("EstoquesAPI/Pesagens/JustificativasDeDiferenca/Exclui", idPesagem);

        /// <summary>
        /// The shelf addresses of the items at the location.
        /// </summary>
        public static IEnumerable<EnderecoDeEstoque> ListaEnderecosDeEstoque(string sessionId, int idLocal) => RestClient.Get<List<EnderecoDeEstoque>>("EstoquesAPI/EnderecosDeEstoque/Lista", idLocal);

        /// <summary>
        /// The dispatch weighings with weight still to be linked to exits.
        /// </summary>
        public static PesagensComSaldoAVincularDTO ListaPesagensDeExpedicaoComSaldoAVincular(string sessionId) => RestClient.Get<PesagensComSaldoAVincularDTO>("EstoquesAPI/Pesagens/ExpedicoesComSaldoAVincular");

        /// <summary>
        /// The reception weighings with weight still to be linked to exits (direct deliveries).
        /// </summary>
        public static PesagensComSaldoAVincularDTO ListaPesagensDeRecepcaoComSaldoDeSaidaAVincular(string sessionId) => RestClient.Get<PesagensComSaldoAVincularDTO>("EstoquesAPI/Pesagens/RecepcoesComSaldoDeSaidaAVincular");

        /// <summary>
        /// The reception weighings with weight still to be linked to entries.
        /// </summary>
        public static PesagensComSaldoAVincularDTO ListaPesagensDeRecepcaoComSaldoAVincular(string sessionId) => RestClient.Get<PesagensComSaldoAVincularDTO>("EstoquesAPI/Pesagens/RecepcoesComSaldoAVincular");
    }
}
