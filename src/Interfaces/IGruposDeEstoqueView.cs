/*
 * View contract for editing or consulting one stock group record.
 */
using DataTransfer.DTO;
using GRBase.generico;

namespace PelviZa.Interfaces
{
    public interface IGruposDeEstoqueView : IView
    {
        bool EditaGrupo(GrupoDeEstoqueDTO grupo, bool isModoConsulta);
    }
}
