using System.Collections.Generic;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfUtility
{
    /// <summary>
    /// Base of the PDF documents the program prints: the document written into a stream, the table
    /// being filled, the font its cells take, and helpers that add cells to that table.
    /// </summary>
    public class BasicPdfWriter
    {
        public const int HORIZONTAL_ALIGN_LEFT = Element.ALIGN_LEFT;
        public const int HORIZONTAL_ALIGN_CENTER = Element.ALIGN_CENTER;
        public const int HORIZONTAL_ALIGN_RIGHT = Element.ALIGN_RIGHT;
        public const int VERTICAL_ALIGN_CENTER = Element.ALIGN_MIDDLE;
        public static readonly Font ARIAL_12_BOLD = FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 12);
        public static readonly Font ARIAL_10_BOLD = FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 10);
        public static readonly Font ARIAL_8_BOLD = FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 8);
        public static readonly Font ARIAL_8_NORMAL = FontFactory.GetFont(FontFactory.HELVETICA, 8);
        public static readonly BaseColor TABLE_HEADER_BACKGROUND_COLOR = new BaseColor(235, 235, 235);

        private readonly MemoryStream conteudo = new MemoryStream();
        protected Document document;
        protected PdfPTable table;
        protected Font currentFont = ARIAL_8_NORMAL;
        protected HeaderFooter pageFooter;
        protected string reportTitle;

        /// <summary>
        /// Starts the document on the page size with its margins; it is opened by the caller.
        /// </summary>
        protected void initDocument(Rectangle pagina, float esquerda, float direita, float topo, float base_)
        {
            document = new Document(pagina, esquerda, direita, topo, base_);
            PdfWriter.GetInstance(document, conteudo).CloseStream = false;
        }

        /// <summary>
        /// The written PDF, from its start; the document must be closed first.
        /// </summary>
        public MemoryStream GetMemoryStream()
        {
            conteudo.Position = 0;
            return conteudo;
        }

        /// <summary>
        /// One cell of the table with the texts one per line, bordered as the table's cells are.
        /// </summary>
        protected void AddCell(List<string> textos) => AddCell(textos, table.DefaultCell.Border);

        protected void AddCell(List<string> textos, int borda)
        {
            var celula = new PdfPCell(table.DefaultCell) { Phrase = new Phrase(string.Join("\n", textos), currentFont), Border = borda };
            table.AddCell(celula);
        }

        /// <summary>
        /// One cell of the table with the text so aligned, bordered as the table's cells are.
        /// </summary>
        protected void AddCell(string texto, int alinhamento)
        {
            table.DefaultCell.HorizontalAlignment = alinhamento;
            table.AddCell(new Phrase(texto ?? string.Empty, currentFont));
        }

        /// <summary>
        /// One cell of the table with the text so aligned, showing only the borders asked for.
        /// </summary>
        protected void AddCell(string texto, int alinhamento, bool esquerda, bool topo, bool direita, bool baixo)
        {
            var celula = new PdfPCell(table.DefaultCell) { Phrase = new Phrase(texto, currentFont), HorizontalAlignment = alinhamento };
            celula.Border = (esquerda ? Rectangle.LEFT_BORDER : 0) | (topo ? Rectangle.TOP_BORDER : 0) | (direita ? Rectangle.RIGHT_BORDER : 0) | (baixo ? Rectangle.BOTTOM_BORDER : 0);
            table.AddCell(celula);
        }
    }
}
