/*
 * Renders a stock-movement receipt as an A4 PDF held in memory. GeraPdf fills a builder with the
 * view model and calls its steps in a fixed order: the footer before the document opens, then the
 * title, header lines, movement table and signature box, each added as its own full-width table.
 * Every step replaces the inherited table field and sets the inherited currentFont. The steps
 * therefore share that state and must run one after another. The stream is taken only after the
 * document is closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Infra.TypeExtension;
using PdfUtility;
using Presentation.Infra.Context;
using PelviZa.ViewModels;

namespace PelviZa.PdfBuilders
{
  public class ReciboDeMovimentacaoDeEstoquePdfBuilder : BasicPdfWriter
  {
    /// <summary>
    /// Source of every value printed; GeraPdf sets it once, before any step runs.
    /// </summary>
    private ReciboDeMovimentacaoDeEstoqueViewModel viewModel;

    #region Static Methods

    public static MemoryStream GeraPdf(ReciboDeMovimentacaoDeEstoqueViewModel viewModel)
    {
      var builder = new ReciboDeMovimentacaoDeEstoquePdfBuilder() { viewModel = viewModel };

      builder.initDocument(PageSize.A4, 20, 20, 20, 20);
      // The footer is assigned before Open so it is already in place when the first page starts.
      builder.montaRodape();
      builder.document.Open();
      builder.montaTitulo();
      builder.montaCabecalho();
      builder.montaMovimentacoes();
      builder.montaEspacoParaAssinatura();
      // Close finishes the PDF before its bytes are returned as a stream.
      builder.document.Close();

      return builder.GetMemoryStream();
    }

    private void montaTitulo()
    {
      table = new PdfPTable(1);
      table.SetWidths(new[] { 100 });
      table.HeaderRows = 0;
      table.WidthPercentage = 100;

      var cell = new PdfPCell(new Phrase(viewModel.Titulo, ARIAL_10_BOLD));
      cell.PaddingTop = 10;
      // The title cell loses its bottom border and the next cell its top border, so both lines
      // read as one framed box.
      cell.DisableBorderSide(Rectangle.BOTTOM_BORDER);
      cell.HorizontalAlignment = HORIZONTAL_ALIGN_CENTER;
      table.AddCell(cell);

      cell = new PdfPCell(new Phrase(string.Format("Requisição Número {0}", viewModel.IdRequisicao), ARIAL_10_BOLD));
      cell.PaddingBottom = 10f;
      cell.DisableBorderSide(Rectangle.TOP_BORDER);
      cell.HorizontalAlignment = HORIZONTAL_ALIGN_CENTER;
      table.AddCell(cell);

      document.Add(table);
    }

    private void montaCabecalho()
    {
      table = criaTabela(new[] { 100 });
      table.DefaultCell.PaddingTop = 6;
      table.DefaultCell.PaddingBottom = 6;

      var list = new List<string>();
      list.Add(string.Format("Local de armazenagem: {0}", viewModel.NomeDoLocalDeArmazenagem));
      list.Add(string.Format("Requisitante: {0}", viewModel.NomeDoRequisitante));
      // Service orders and plots are listed only when their text is non-empty; the storage
      // location and requester lines always appear.
      if (!string.IsNullOrEmpty(viewModel.NumerosDasOrdensDeServico)) list.Add(string.Format("Ordens de serviços: {0}", viewModel.NumerosDasOrdensDeServico));
      if (!string.IsNullOrEmpty(viewModel.NomesDosTalhoes)) list.Add(string.Format("Talhões: {0}", viewModel.NomesDosTalhoes));

      AddCell(list);

      document.Add(table);
    }

    private void montaMovimentacoes()
    {
      // The relative widths sum to 100, so the item name gets half the width and the date and code
      // columns a tenth each.
      table = criaTabela(new[] { 10, 10, 50, 15, 15 });

      // The header row is added while the default cell still has all its borders, before they are
      // turned off below.
      currentFont = ARIAL_8_BOLD;
      AddCell("Data", HORIZONTAL_ALIGN_CENTER);
      AddCell("Código", HORIZONTAL_ALIGN_CENTER);
      AddCell("Item", HORIZONTAL_ALIGN_LEFT);
      AddCell("Unidade", HORIZONTAL_ALIGN_CENTER);
      AddCell("Quantidade", HORIZONTAL_ALIGN_RIGHT);

      currentFont = ARIAL_8_NORMAL;
      // Data rows drop their top and bottom borders so rows run together. Only the last row gets
      // its bottom border back to close the table.
      table.DefaultCell.DisableBorderSide(Rectangle.TOP_BORDER);
      table.DefaultCell.DisableBorderSide(Rectangle.BOTTOM_BORDER);

      foreach (var detalhe in viewModel.Detalhes)
      {
        // Compares each entry with the sequence's last one; from the first match on, the bottom
        // border stays enabled for any remaining rows. With no details the table has only its
        // header row.
        if (detalhe == viewModel.Detalhes.Last()) table.DefaultCell.EnableBorderSide(Rectangle.BOTTOM_BORDER);

        AddCell(detalhe.DataDeReferencia.ToString("dd/MM/yyyy"), HORIZONTAL_ALIGN_CENTER);
        AddCell(detalhe.IdItemDeEstoque.ToString(), HORIZONTAL_ALIGN_CENTER);
        AddCell(detalhe.NomeDoItemDeEstoque, HORIZONTAL_ALIGN_LEFT);
        AddCell(detalhe.AbreviaturaDaUnidadeDeMedida, HORIZONTAL_ALIGN_CENTER);
        // Two fixed decimals with group separators from the current culture, e.g. 1234.5 becomes
        // "1.234,50" under pt-BR.
        AddCell(detalhe.Quantidade.ToString("#,##0.00"), HORIZONTAL_ALIGN_RIGHT);
      }

      document.Add(table);
    }

    private void montaEspacoParaAssinatura()
    {
      table = criaTabela(new[] { 100 });
      // The deep bottom padding leaves blank room above the bottom border for a handwritten
      // signature.
      table.DefaultCell.PaddingBottom = 25;
      table.DefaultCell.EnableBorderSide(Rectangle.BOTTOM_BORDER);
      table.DefaultCell.EnableBorderSide(Rectangle.TOP_BORDER);
      AddCell("Assinatura do Recebedor", HORIZONTAL_ALIGN_CENTER);

      document.Add(table);
    }

    private void montaRodape()
    {
      // The footer text combines MyString.Complete output with the application name and the
      // generation time, so each copy shows when it was produced.
      var fraseRodapeEsquerda = new Phrase(MyString.Complete(string.Empty, 124, "_"), ARIAL_8_NORMAL);
      fraseRodapeEsquerda.Add(new Chunk(Context.NomeDoAplicativo + MyString.Complete(string.Empty, 197, " ") + DateTime.Now.ToString("dd/MM/yyyy HH:mm"), ARIAL_8_NORMAL));
      pageFooter = new HeaderFooter(fraseRodapeEsquerda, false);
      pageFooter.BorderWidth = 0f;
      document.Footer = pageFooter;
    }

    /// <summary>
    /// Builds a full-width table with one column per entry of largurasDasColunas, read as relative
    /// widths, and black 0.5 pt borders on default cells. It also resets currentFont to normal 8
    /// pt, so callers that want bold must set the font after calling it, as montaMovimentacoes
    /// does.
    /// </summary>
    private PdfPTable criaTabela(int[] largurasDasColunas)
    {
      PdfPTable table = new PdfPTable(largurasDasColunas.Length);
      table.HeaderRows = 0;
      table.WidthPercentage = 100;
      table.SetWidths(largurasDasColunas);

      table.DefaultCell.BackgroundColor = TABLE_HEADER_BACKGROUND_COLOR;
      table.DefaultCell.BorderColor = BaseColor.Black;
      table.DefaultCell.BorderWidth = 0.5f;
      table.DefaultCell.VerticalAlignment = VERTICAL_ALIGN_CENTER;
      table.DefaultCell.HorizontalAlignment = HORIZONTAL_ALIGN_LEFT;
      table.SpacingBefore = 4;

      currentFont = ARIAL_8_NORMAL;

      return table;
    }

    #endregion
  }
}
