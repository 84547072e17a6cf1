/*
 * View contract for editing a storage location; unlike most editors here, it has no consult-mode
 * flag.
 */
using DataTransfer.DTO;
using GRBase.generico;

namespace PelviZa.Interfaces
{
    public interface ILocaisDeArmazenagemView : IView
    {
        bool EditaLocal(LocalDeArmazenagemDTO local);
    }
}
