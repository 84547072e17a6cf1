/*
 * View contract for material withdrawals, adding only a request to generate a receipt.
 */
using GRBase.generico;

namespace PelviZa.Interfaces
{
    public interface IRetiradaDeMaterialView : IView
    {
        void GeraRecibo();
    }
}
