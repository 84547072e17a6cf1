using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using ExcelUtility;

namespace PdfUtility
{
    /// <summary>
    /// PdfBuilder of a WPF grid: its visible columns in their order and each row's values read by
    /// the column's property.
    /// </summary>
    public static class WpfPdfBuilder
    {
        public static MemoryStream Build(int papel, DataGrid grid, string titulo, Dictionary<string, string> filtros, string aplicativo, bool isPaisagem)
        {
            var colunas = WpfXlsViewer.Colunas(grid);
            string texto(object valor) => valor is decimal numero ? numero.ToString("#,##0.00##") : valor?.ToString();
            var linhas = grid.Items.Cast<object>().Select(i => colunas.ConvertAll(c => texto(WpfXlsViewer.Valor(i, c)))).ToList();
            return PdfBuilder.Build(papel, titulo, filtros, aplicativo, isPaisagem, colunas.ConvertAll(c => c.Header?.ToString()), colunas.ConvertAll(c => (float)System.Math.Max(1, c.ActualWidth)), linhas, false);
        }
    }
}
