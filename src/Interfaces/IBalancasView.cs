/*
 * View contract for presenting a scale DTO, optionally in consultation mode.
 */
namespace PelviZa.Interfaces
{
    public interface IBalancasView : GRBase.generico.IView
    {
        bool ApresentaBalanca(DataTransfer.DTO.BalancaDTO balanca, bool modoConsulta);
    }
}
