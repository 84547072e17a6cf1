using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Facilities.classes;
using OfficeOpenXml;

namespace ExcelUtility
{
    /// <summary>
    /// Exports a grid as the user sees it (visible columns in their order, the rows it shows) to a
    /// spreadsheet, writes it with FileWriter and opens it with the viewer of the settings.
    /// </summary>
    public static class XlsViewer
    {
        public static void View(DataGridView grid, string aplicativo, string titulo, List<string> rodape = null)
        {
            var colunas = DataGridFacilities.ColunasVisiveis(grid);
            Escreve(aplicativo, titulo, colunas.ConvertAll(DataGridFacilities.Cabecalho), grid.Rows.Cast<DataGridViewRow>().Select(l => colunas.Select(c => valor(l.Cells[c.Index]))), rodape);
        }

        /// <summary>
        /// The spreadsheet of the headers and rows (each cell a value and its number format), then
        /// the footer's lines.
        /// </summary>
        internal static void Escreve(string aplicativo, string titulo, List<string> cabecalhos, IEnumerable<IEnumerable<(object valor, string formato)>> linhas, List<string> rodape)
        {
            using (var pacote = new ExcelPackage())
            {
                var planilha = pacote.Workbook.Worksheets.Add("Planilha");
                planilha.Cells[1, 1].Value = titulo;
                planilha.Cells[1, 1].Style.Font.Bold = true;
                planilha.Cells[2, 1].Value = aplicativo;
                for (var c = 0; c < cabecalhos.Count; c++)
                {
                    planilha.Cells[4, c + 1].Value = cabecalhos[c];
                    planilha.Cells[4, c + 1].Style.Font.Bold = true;
                }
                var linha = 5;
                foreach (var celulas in linhas)
                {
                    var c = 1;
                    foreach (var (valor, formato) in celulas)
                    {
                        planilha.Cells[linha, c].Value = valor;
                        if (!string.IsNullOrEmpty(formato))
                            planilha.Cells[linha, c].Style.Numberformat.Format = formato;
                        c++;
                    }
                    linha++;
                }
                foreach (var texto in rodape ?? new List<string>())
                    planilha.Cells[++linha, 1].Value = texto;
                planilha.Cells.AutoFitColumns();
                using (var conteudo = new MemoryStream(pacote.GetAsByteArray()))
                    FileWriter.Abre(FileWriter.Write(conteudo, $"{DateTime.Now:yyyyMMddHHmmssfff}.xlsx"));
            }
        }

        /// <summary>
        /// Numbers stay numbers, in the grid column's format; anything else goes as the grid shows it.
        /// </summary>
        private static (object, string) valor(DataGridViewCell celula)
        {
            var valor = celula.Value;
            if (valor is decimal || valor is int || valor is long || valor is double || valor is float)
                return (valor, celula.InheritedStyle.Format);
            return (celula.FormattedValue?.ToString(), null);
        }
    }
}
