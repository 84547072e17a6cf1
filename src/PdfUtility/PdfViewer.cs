using Facilities.classes;

namespace PdfUtility
{
    /// <summary>
    /// Opens a written PDF with the viewer command of the settings.
    /// </summary>
    public static class PdfViewer
    {
        public static void View(string caminho) => FileWriter.Abre(caminho);
    }
}
