using System;
using System.Collections.Generic;
using DataTransfer.DTO;
using DataTransfer.Proxy;

namespace GRDataLink
{
    /// <summary>
    /// Where the weighing screen keeps its weighings and reads its scales, crops, drivers and
    /// items: the server (RemoteDataLink) or the offline weighing station's own store
    /// (LocalDataLink).
    /// </summary>
    public interface IDataLink
    {
        /// <summary>
        /// The scale's weighings that entered (else left) within the dates, cancelled ones too.
        /// </summary>
        List<PesagemProxy> ListaPesagens(int idBalanca, DateTime dataInicial, DateTime dataFinal);
        PesagemDTO ConsultaPesagem(PesagemProxy pesagem);
        /// <summary>
        /// Includes or alters the weighing; answers it as saved, with its Id, Guid, ticket number
        /// and new TimeStamp.
        /// </summary>
        PesagemDTO SalvaPesagem(PesagemDTO pesagem);
        List<BalancaProxy> ListaBalancasAutorizadas(int idUsuario);
        BalancaDTO ConsultaBalanca(int id);
        bool BalancaBloqueada(int id);
        /// <summary>
        /// The crops of the farms the scale serves.
        /// </summary>
        List<LavouraProxy> ListaLavourasParaPesagem(int idBalanca);
        List<MotoristaDTO> ListaMotoristas();
        /// <summary>
        /// The items that may be weighed.
        /// </summary>
        List<ItemDeEstoqueDTO> ListaItensDeEstoque();
        void SalvaItensDeEstoque(List<ItemDeEstoqueDTO> itens);
        void SalvaLavourasParaPesagem(List<LavouraProxy> lavouras);
        /// <summary>
        /// Forgets the user who took the scale for the offline station.
        /// </summary>
        void ExcluiUsuarioLocal();
    }
}
