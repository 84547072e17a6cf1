/*
 * Declares the view contract for editing or consulting one beneficiamento record.
 */
using DataTransfer.DTO;
using GRBase.generico;

namespace PelviZa.Interfaces
{
    public interface IBeneficiamentosView : IView
    {
        bool EditaBeneficiamento(BeneficiamentoDTO beneficiamento, bool modoConsulta);
    }
}
