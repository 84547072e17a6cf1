using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Facilities.classes;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfUtility
{
    /// <summary>
    /// Builds a PDF of a grid as the user sees it (visible columns in their order, the rows it
    /// shows): the title, the filters' descriptions, a table that repeats its header on each page,
    /// and a footer with the program's name and the page number.
    /// </summary>
    public static class PdfBuilder
    {
        /// <summary>
        /// The paper sizes by index: A4, Carta, Ofício.
        /// </summary>
        private static readonly Rectangle[] papeis = { PageSize.A4, PageSize.Letter, PageSize.Legal };

        /// <summary>
        /// With isUltimaLinhaEmNegrito the last row (a totals row) is written in bold.
        /// </summary>
        public static MemoryStream Build(int papel, DataGridView grid, string titulo, Dictionary<string, string> filtros, string aplicativo, bool isPaisagem, bool isUltimaLinhaEmNegrito = false)
        {
            var tamanho = papel >= 0 && papel < papeis.Length ? papeis[papel] : PageSize.A4;
            var documento = new Document(isPaisagem ? tamanho.Rotate() : tamanho, 20, 20, 20, 20);
            var conteudo = new MemoryStream();
            PdfWriter.GetInstance(documento, conteudo).CloseStream = false;
            var fonte = FontFactory.GetFont(FontFactory.HELVETICA, 7);
            documento.Footer = new HeaderFooter(new Phrase(aplicativo + " - página ", fonte), true) { Border = Rectangle.NO_BORDER, Alignment = Element.ALIGN_RIGHT };
            documento.Open();
            documento.Add(new Paragraph(titulo, FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 12)));
            foreach (var filtro in filtros ?? new Dictionary<string, string>())
                documento.Add(new Paragraph(filtro.Key + filtro.Value, fonte));
            var colunas = DataGridFacilities.ColunasVisiveis(grid);
            var tabela = new PdfPTable(colunas.Count) { WidthPercentage = 100, HeaderRows = 1, SpacingBefore = 8 };
            tabela.SetWidths(colunas.ConvertAll(c => (float)c.Width).ToArray());
            foreach (var coluna in colunas)
                tabela.AddCell(new PdfPCell(new Phrase(DataGridFacilities.Cabecalho(coluna), FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 7))) { BackgroundColor = BaseColor.LightGray });
            foreach (DataGridViewRow linha in grid.Rows)
                foreach (var coluna in colunas)
                    tabela.AddCell(new Phrase(linha.Cells[coluna.Index].FormattedValue?.ToString(), isUltimaLinhaEmNegrito && linha.Index == grid.Rows.Count - 1 ? FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 7) : fonte));
            documento.Add(tabela);
            documento.Close();
            conteudo.Position = 0;
            return conteudo;
        }
    }
}
