using System;
using System.Collections.Generic;
using System.IO;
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
            using (var pacote = new ExcelPackage())
            {
                var planilha = pacote.Workbook.Worksheets.Add("Planilha");
                planilha.Cells[1, 1].Value = titulo;
                planilha.Cells[1, 1].Style.Font.Bold = true;
                planilha.Cells[2, 1].Value = aplicativo;
                var colunas = DataGridFacilities.ColunasVisiveis(grid);
                for (var c = 0; c < colunas.Count; c++)
                {
                    planilha.Cells[4, c + 1].Value = DataGridFacilities.Cabecalho(colunas[c]);
                    planilha.Cells[4, c + 1].Style.Font.Bold = true;
                }
                var linha = 5;
                foreach (DataGridViewRow linhaDaGrade in grid.Rows)
                {
                    for (var c = 0; c < colunas.Count; c++)
                        escreve(planilha.Cells[linha, c + 1], linhaDaGrade.Cells[colunas[c].Index]);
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
        private static void escreve(ExcelRange destino, DataGridViewCell celula)
        {
            var valor = celula.Value;
            if (valor is decimal || valor is int || valor is long || valor is double || valor is float)
            {
                destino.Value = valor;
                if (!string.IsNullOrEmpty(celula.InheritedStyle.Format))
                    destino.Style.Numberformat.Format = celula.InheritedStyle.Format;
            }
            else
            {
                destino.Value = celula.FormattedValue?.ToString();
            }
        }
    }
}
