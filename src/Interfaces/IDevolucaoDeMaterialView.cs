/*
 * View contract for material returns, adding only a request to generate a receipt.
 */
using GRBase.generico;

namespace PelviZa.Interfaces
{
    public interface IDevolucaoDeMaterialView : IView
    {
        void GeraRecibo();
    }
}
