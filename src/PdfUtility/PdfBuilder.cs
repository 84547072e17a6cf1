using System.Collections.Generic;
using System.IO;
using System.Linq;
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
            var colunas = DataGridFacilities.ColunasVisiveis(grid);
            var linhas = grid.Rows.Cast<DataGridViewRow>().Select(l => colunas.ConvertAll(c => l.Cells[c.Index].FormattedValue?.ToString())).ToList();
            return Build(papel, titulo, filtros, aplicativo, isPaisagem, colunas.ConvertAll(DataGridFacilities.Cabecalho), colunas.ConvertAll(c => (float)c.Width), linhas, isUltimaLinhaEmNegrito);
        }

        /// <summary>
        /// The same of the headers, the columns' widths and the rows' texts.
        /// </summary>
        internal static MemoryStream Build(int papel, string titulo, Dictionary<string, string> filtros, string aplicativo, bool isPaisagem, List<string> cabecalhos, List<float> larguras, List<List<string>> linhas, bool isUltimaLinhaEmNegrito)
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
            var tabela = new PdfPTable(cabecalhos.Count) { WidthPercentage = 100, HeaderRows = 1, SpacingBefore = 8 };
            tabela.SetWidths(larguras.ToArray());
            foreach (var cabecalho in cabecalhos)
                tabela.AddCell(new PdfPCell(new Phrase(cabecalho, FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 7))) { BackgroundColor = BaseColor.LightGray });
            for (var i = 0; i < linhas.Count; i++)
                foreach (var texto in linhas[i])
                    tabela.AddCell(new Phrase(texto, isUltimaLinhaEmNegrito && i == linhas.Count - 1 ? FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 7) : fonte));
            documento.Add(tabela);
            documento.Close();
            conteudo.Position = 0;
            return conteudo;
        }
    }
}
