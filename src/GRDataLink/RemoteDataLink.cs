/*
 * Serves IDataLink from the server. Some calls go to REST routes through RestClient; others go to
 * the Estoques2 and Estoques services with the session from Login. The writes of stock items and
 * crops are refused, because only the offline store keeps its own copies of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;
using DataTransfer.Proxy;
using Facilities.classes;
using WebserviceClients.Rest;
using WebserviceClients.Services;

namespace GRDataLink
{
    /// <summary>
    /// The weighings and what they name, on the server.
    /// </summary>
    public class RemoteDataLink : IDataLink
    {
        /// <summary>
        /// The filter is sent as a posted object holding the scale and the two dates.
        /// </summary>
        public List<PesagemProxy> ListaPesagens(int idBalanca, DateTime dataInicial, DateTime dataFinal)
            => RestClient.Post<List<PesagemProxy>>("EstoquesAPI/Pesagens", new { IdBalanca = idBalanca, DataInicial = dataInicial, DataFinal = dataFinal });

        public PesagemDTO ConsultaPesagem(PesagemProxy pesagem) => Estoques2.ConsultaPesagem(Login.SessionId, pesagem.Id);

        public PesagemDTO SalvaPesagem(PesagemDTO pesagem) => Estoques2.SalvaPesagem(Login.SessionId, pesagem);

        public List<BalancaProxy> ListaBalancasAutorizadas(int idUsuario) => RestClient.Get<List<BalancaProxy>>("EstoquesAPI/Balancas/Autorizadas", idUsuario);

        public BalancaDTO ConsultaBalanca(int id) => Estoques2.ConsultaBalanca(Login.SessionId, id);

        /// <summary>
        /// A scale counts as locked when the server records a lock time for it.
        /// </summary>
        public bool BalancaBloqueada(int id) => ConsultaBalanca(id).DataEHoraDoBloqueio != null;

        public List<LavouraProxy> ListaLavourasParaPesagem(int idBalanca) => RestClient.Get<List<LavouraProxy>>("ControleAgricolaAPI/LavourasParaPesagem", idBalanca);

        public List<MotoristaDTO> ListaMotoristas() => RestClient.Get<List<MotoristaDTO>>("EstoquesAPI/Pesagens/Motoristas");

        /// <summary>
        /// The service's answer is copied into a new list.
        /// </summary>
        public List<ItemDeEstoqueDTO> ListaItensDeEstoque() => Estoques.ListaItensDeEstoqueComPesagemHabilitada(Login.SessionId).ToList();

        /// <summary>
        /// Both writes throw NotSupportedException, so a caller of the remote link fails at once
        /// instead of saving nowhere.
        /// </summary>
        public void SalvaItensDeEstoque(List<ItemDeEstoqueDTO> itens) => throw somenteOffline();

        public void SalvaLavourasParaPesagem(List<LavouraProxy> lavouras) => throw somenteOffline();

        /// <summary>
        /// The server keeps no local user: nothing to forget.
        /// </summary>
        public void ExcluiUsuarioLocal() { }

        /// <summary>
        /// Builds the exception without throwing it, so the expression-bodied members above can
        /// throw it.
        /// </summary>
        private static Exception somenteOffline() => new NotSupportedException("Operação da estação de pesagem offline!");
    }
}
