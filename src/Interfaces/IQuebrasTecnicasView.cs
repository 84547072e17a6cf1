/*
 * View contract for editing one technical-loss entry.
 */
using DataTransfer.DTO;
using GRBase.generico;

namespace PelviZa.Interfaces
{
    public interface IQuebrasTecnicasView : IView
    {
        bool EditaLancamentoDeQuebraTecnica(LancamentoDeQuebrasTecnicasDTO lancamento);
    }
}
