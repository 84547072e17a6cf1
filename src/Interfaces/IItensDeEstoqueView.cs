/*
 * View contract for editing or consulting one stock item record.
 */
using DataTransfer.DTO;
using GRBase.generico;

namespace PelviZa.Interfaces
{
    public interface IItensDeEstoqueView : IView
    {
        bool EditaItem(ItemDeEstoqueDTO item, bool isModoConsulta); 
    }
}
