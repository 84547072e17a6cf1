/*
 * Contract for a user control in stock-item registration processes, editing an item event or a
 * justification; it does not extend IView.
 */
using DataTransfer.DTO;

namespace PelviZa.Interfaces
{
    public interface IProcessosDeCadastroDeItensDeEstoqueUserControl
    {
        bool EditaItem(EventoDeItemDeEstoqueDTO evento, bool isModoConsulta);
        bool EditaJustificativa(JustificativaDTO justificativa);
    }
}
