/*
 * View contract for editing one unit-of-measure record, without a consult-mode flag.
 */
using DataTransfer.DTO;
using GRBase.generico;

namespace PelviZa.Interfaces
{
    public interface IUnidadesDeMedidaView : IView
    {
        bool EditaUnidade(UnidadeDeMedidaDTO unidade);
    }
}
