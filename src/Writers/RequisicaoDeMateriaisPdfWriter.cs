/*
 * Builds a one-page-format A4 PDF for a material requisition and returns it as a MemoryStream.
 * Write is the only entry point. It creates an instance that holds the DTO, sets the margins,
 * title and footer, and then opens the document. It then appends the title, header block, item
 * table, optional notes and two signature spaces, in that order, and closes the document. The
 * table and currentFont fields from the base class are reassigned by each section, so each section
 * has to finish before the next one starts.
 */
using DataTransfer.DTO;

using Infra.TypeExtension;

using iTextSharp.text;
using iTextSharp.text.pdf;

using PdfUtility;

using System;
using System.Collections.Generic;
using System.IO;

namespace PelviZa.Writers
{
    public class RequisicaoDeMateriaisPdfWriter
        : BasicPdfWriter
    {
        private RequisicaoDeMaterialDTO requisicao;

        public static MemoryStream Write(RequisicaoDeMaterialDTO requisicao)
        {
            var writer =
                new RequisicaoDeMateriaisPdfWriter() { requisicao = requisicao };

            // Margins are 20 points on every side. The footer is assigned before Open, so it is
            // already set when the first page begins.
            writer.initDocument(PageSize.A4, 20, 20, 20, 20);
            writer.reportTitle = string.Format("Requisição {0}", requisicao.Id);
            writer.montaRodape();

            writer.document.Open();
            writer.document.AddAuthor(Presentation.Infra.Context.Context.NomeDoAplicativo);

            writer.montaTitulo();
            writer.montaCabecalho();
            writer.escreveMateriais();
            writer.escreveObservacoes();
            writer.escreveEspacoParaAssinaturaAprovador();
            writer.escreveEspacoParaAssinaturaRecebedor();

            // Closing the document completes the PDF output, so it has to come before the stream
            // is read.
            writer.document.Close();

            return writer.GetMemoryStream();
        }

        private void montaTitulo()
        {
            // The title is a single full-width cell with its own padding and centred text. It does
            // not use criaTabela's grey defaults.
            table = new PdfPTable(1) { HeaderRows = 0, WidthPercentage = 100 };
            table.SetWidths(new int[] { 100 });

            var cell = new PdfPCell(new Phrase(string.Format("Requisição de Materiais {0}", requisicao.Id), ARIAL_12_BOLD))
            {
                PaddingTop = 8,
                PaddingBottom = 8,
            };
            cell.EnableBorderSide(Rectangle.TOP_BORDER);
            cell.EnableBorderSide(Rectangle.BOTTOM_BORDER);
            cell.HorizontalAlignment = HORIZONTAL_ALIGN_CENTER;

            table.AddCell(cell);
            document.Add(table);
        }

        private void montaCabecalho()
        {
            // The header holds four fixed lines plus up to two optional ones, so it has four to
            // six lines in all.
            table = criaTabela(new int[] { 100 });
            table.DefaultCell.PaddingTop = 6;
            table.DefaultCell.PaddingBottom = 6;

            var texts = new List<string>()
            {
                string.Format("Data de emissão: {0:dd/MM/yyyy}", requisicao.DataDeEmissao),
                "Requisitante: " + requisicao.NomeRequisitante,
                "Local de armazenagem: " + requisicao.NomeDoLocalDeArmazenagem,
                "Centro de Custo: " + requisicao.NomeDoCentroDeCusto,
            };

            // The approver and service-order lines are added only when their values are neither
            // null nor empty.
            if (!string.IsNullOrEmpty(requisicao.NomeDoAprovador))
            {
                texts.Add("Aprovador: " + requisicao.NomeDoAprovador);
            }

            if (!string.IsNullOrEmpty(requisicao.NumeroOS))
            {
                texts.Add("Numero da OS: " + requisicao.NumeroOS);
            }

            AddCell(texts);

            document.Add(table);
        }

        private void escreveMateriais()
        {
            // Column widths are relative. Their sum is 118, so the item-name column gets 60/118,
            // about 51% of the page width.
            table = criaTabela(new int[] { 8, 60, 30, 8, 12 });

            currentFont = ARIAL_8_BOLD;
            AddCell("Código", HORIZONTAL_ALIGN_CENTER);
            AddCell("Item", HORIZONTAL_ALIGN_CENTER);
            AddCell("Endereço", HORIZONTAL_ALIGN_CENTER);
            AddCell("Unidade", HORIZONTAL_ALIGN_CENTER);
            AddCell("Quantidade", HORIZONTAL_ALIGN_CENTER);
            currentFont = ARIAL_8_NORMAL;

            // Item rows draw only a bottom edge, so neighbouring rows share one separating line
            // instead of doubling it.
            table.DefaultCell.DisableBorderSide(Rectangle.TOP_BORDER);
            table.DefaultCell.DisableBorderSide(Rectangle.BOTTOM_BORDER);
            foreach (var item in requisicao.Itens)
            {
                table.DefaultCell.EnableBorderSide(Rectangle.BOTTOM_BORDER);
                AddCell(item.IdItemDeEstoque.ToString(), HORIZONTAL_ALIGN_CENTER);
                AddCell(item.NomeDoItemDeEstoque, HORIZONTAL_ALIGN_LEFT);
                AddCell(item.EnderecoDeEstoque, HORIZONTAL_ALIGN_CENTER);
                AddCell(item.AbreviaturaDaUnidadeDeMedida, HORIZONTAL_ALIGN_CENTER);
                // The format string has no provider, so it follows the current culture. For
                // example, 1234.5 becomes "1,234.50" under an English culture and "1.234,50" under
                // pt-BR.
                AddCell(item.Quantidade.ToString("#,##0.00"), HORIZONTAL_ALIGN_RIGHT);
            }

            document.Add(table);
        }

        private void escreveObservacoes()
        {
            // The whole notes section, including its spacer and label, is skipped when there is no
            // observation text.
            if (string.IsNullOrEmpty(requisicao.Observacao))
                return;

            document.Add(new Paragraph(" "));
            document.Add(new Paragraph("Observações: ", ARIAL_8_BOLD));
            document.Add(new Paragraph(requisicao.Observacao, ARIAL_8_NORMAL));
        }

        private void escreveEspacoParaAssinaturaAprovador()
        {
            // Three blank paragraphs leave vertical room for a handwritten signature above the
            // line.
            document.Add(new Paragraph(" "));
            document.Add(new Paragraph(" "));
            document.Add(new Paragraph(" "));
            var p = new Paragraph("__________________________________________________", ARIAL_8_BOLD);
            p.Alignment = HORIZONTAL_ALIGN_CENTER;

            document.Add(p);
            
            p = new Paragraph("Assinatura do Aprovador", ARIAL_8_NORMAL);
            p.Alignment = HORIZONTAL_ALIGN_CENTER;
            
            document.Add(p);
        }

        private void escreveEspacoParaAssinaturaRecebedor()
        {
            document.Add(new Paragraph(" "));
            document.Add(new Paragraph(" "));
            document.Add(new Paragraph(" "));
            var p = new Paragraph("__________________________________________________", ARIAL_8_BOLD);
            p.Alignment = HORIZONTAL_ALIGN_CENTER;

            document.Add(p);
            
            p = new Paragraph("Assinatura do Recebedor", ARIAL_8_NORMAL);
            p.Alignment = HORIZONTAL_ALIGN_CENTER;
            
            document.Add(p);
        }

        private void montaRodape()
        {
            // DateTime.Now is read once, when the footer is built, so every page shows the same
            // generation time.
            var phraseFooter = new Phrase(string.Empty.Complete(124, "_"), ARIAL_8_NORMAL);
            phraseFooter.Add(new Chunk(Presentation.Infra.Context.Context.NomeDoAplicativo + string.Empty.Complete(197, " ") + DateTime.Now.ToString("dd/MM/yyyy HH:mm"), ARIAL_8_NORMAL));

            // Passing false to HeaderFooter turns off automatic page numbering. A border width of
            // 0 keeps the footer from drawing a frame.
            pageFooter = new HeaderFooter(phraseFooter, false);
            pageFooter.BorderWidth = 0;
            document.Footer = pageFooter;
        }

        private PdfPTable criaTabela(int[] largurasDasColunas)
        {
            // The column count comes from the length of the widths array. The returned table is a
            // new object, and callers must assign it to the shared field themselves.
            var table = new PdfPTable(largurasDasColunas.Length) { HeaderRows = 0, WidthPercentage = 100 };
            table.SetWidths(largurasDasColunas);
            
            table.DefaultCell.BackgroundColor = TABLE_HEADER_BACKGROUND_COLOR;
            table.DefaultCell.BorderColor = BaseColor.Black;
            table.DefaultCell.BorderWidth = 0.5f;
            table.DefaultCell.VerticalAlignment = VERTICAL_ALIGN_CENTER;
            table.DefaultCell.HorizontalAlignment = HORIZONTAL_ALIGN_LEFT;

            table.SpacingBefore = 4;

            // Resetting the font here makes cells added after a new table start in normal 8-point
            // text, whatever the previous section left behind.
            currentFont = ARIAL_8_NORMAL;

            return table;
        }
    }
}
