/*
 * View contract for the fabrication list: edit or consult one fabrication, or choose a file to
 * import by file type.
 */
using DataTransfer.DTO;
using GRBase.generico;

namespace PelviZa.Interfaces
{
    public interface IFabricacoesView : IView
    {
        /// <summary>
        /// Callers through this interface may omit modoConsulta, and C# then passes false.
        /// </summary>
        bool EditaFabricacao(FabricacaoDTO fabricacao, bool modoConsulta = false);
        string SelecionaArquivoParaImportacao(string tipoDeArquivo);
    }
}
