/*
 * Builds a weighing ticket as a PDF in memory from a PesagemDTO, in one of two layouts picked by a
 * string. GeraPdf copies its arguments into a new builder's fields, runs the A4 or the 79mm
 * generator, closes the document and returns the stream. Each generator opens the page through its
 * local initDocument, draws a header through its local geraCabecalho, then fills a two-column
 * table of ticket data. All of these steps write through the inherited document, table and
 * currentFont, so each new table must be assigned before its cells are added.
 */
using System;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Collections.Generic;
using PdfUtility;
using DataTransfer.DTO;

namespace PelviZa.PdfBuilders
{
	public class PesagemPdfBuilder : BasicPdfWriter
	{
		public static MemoryStream GeraPdf(PesagemDTO pesagem, int numeroDeVias, string nomeDaEmpresa, byte[] logotipo, string layout)
		{
			var builder = new PesagemPdfBuilder()
			{
				pesagem = pesagem,
				numeroDeVias = numeroDeVias,
				nomeDaEmpresa = nomeDaEmpresa,
				logotipo = logotipo,
			};
			// The match is exact and case-sensitive; any other layout string runs neither
			// generator.
			switch (layout)
			{
				case "A4":
					builder.geraDocumentoLayoutA4();
					break;

				case "79mm":
					builder.geraDocumentoLayout79mm();
					break;
			}

			// The document is closed before its stream is taken, so iTextSharp finishes writing
			// the PDF first.
			builder.document.Close();
			return builder.GetMemoryStream();
		}

		private PesagemDTO pesagem;
		private int numeroDeVias;
		private string nomeDaEmpresa;
		private byte[] logotipo;

		private void geraDocumentoLayoutA4()
		{
			initDocument();
			// With numeroDeVias = 2 this gives header, data, a spacer paragraph, then header and
			// data again on the same flow. With zero or less the loop never runs and the opened
			// document gets no content.
			for (int i = 1; i <= numeroDeVias; i++)
			{
				if (i > 1)
				{
					document.Add(new Paragraph(6, " "));
				}
				geraCabecalho();
				imprimeFicha();
			}

			// The local function has the same name as the inherited method, so the call inside
			// needs base. to reach the overload taking a page size and four margins.
			void
 initDocument()
			{
				base.initDocument(PageSize.A4, 20, 20, 20, 20);
				document.Open();
			}

			void
 geraCabecalho()
			{
				// Relative widths 25/50/25 hold the logo, the company and scale names, and the
				// ticket lines. The shared table field is replaced here, so the AddCell call below
				// writes into this header.
				table = new PdfPTable(3);
				table.SetWidths(new int[] { 25, 50, 25});
				table.HeaderRows = 0;
				table.WidthPercentage = 100;

				var cellLogo = new PdfPCell();
				cellLogo.FixedHeight = 50;
				cellLogo.HorizontalAlignment = HORIZONTAL_ALIGN_CENTER;
				var jpg = getImage(logotipo);
				// With no logo bytes an empty phrase still fills the cell, which keeps its fixed
				// 50-point height.
				if (jpg == null)
				{
					cellLogo.AddElement(new Phrase(string.Empty));
				}
				else
				{
					// 87 by 39 points keeps the image inside the 50-point-high cell.
					jpg.ScaleAbsolute(87f, 39f);
					jpg.Alignment = HORIZONTAL_ALIGN_CENTER;
					cellLogo.AddElement(new Chunk(jpg, 0, 0));
				}
				table.AddCell(cellLogo);

				var cellEmpresa = new PdfPCell(new Phrase(nomeDaEmpresa + "\n" + pesagem.NomeDaBalanca + "\nTICKET DE PESAGEM", ARIAL_10_BOLD));
				cellEmpresa.HorizontalAlignment = HORIZONTAL_ALIGN_CENTER;
				// The name cell leaves out its left side; the logo cell still draws its own right
				// border between the two.
				cellEmpresa.DisableBorderSide(Rectangle.LEFT_BORDER);
				cellEmpresa.PaddingTop = 10;
				table.AddCell(cellEmpresa);

				// These paddings apply only to cells built from DefaultCell after this point, not
				// to the logo and name cells already added.
				table.DefaultCell.PaddingTop = 6;
				table.DefaultCell.PaddingLeft = 6;
				var strings = new List<string>();
				// Read once so that date and hour come from the same instant. Without an emission
				// time, the current time is printed.
				DateTime date = pesagem.DataEHoraDaEmissaoDoTicket ?? DateTime.Now;
				// With "#,###" a ticket number 1234 prints with the current culture's group
				// separator, and 0 prints as nothing.
				strings.Add(String.Format("      Número: {0:#,###}", pesagem.NumeroDoTicket));
				strings.Add(String.Format("      Data: {0:dd/MM/yyyy}", date));
				strings.Add(string.Format("      Hora: {0:HH:mm}", date));

				AddCell(strings);
				document.Add(table);
			}
		}

		private void geraDocumentoLayout79mm()
		{
			initDocument();
			document.Add(new Paragraph(6, " "));
			geraCabecalho();
			imprimeFicha79mm();

			void
 initDocument()
			{
				// A narrow page 160 points wide and 320 high, with small side margins.
				base.initDocument(new Rectangle(160, 320), 4, 4, 16, 16);
				document.Open();
			}

			void
 geraCabecalho()
			{
				table = new PdfPTable(1) { HeaderRows = 0, WidthPercentage = 100 };
				table.SetWidths(new int[] { 100 });

				var cellEmpresa = new PdfPCell(new Phrase(nomeDaEmpresa + "\n" + pesagem.NomeDaBalanca + "\nTICKET DE PESAGEM", ARIAL_8_BOLD)) { HorizontalAlignment = HORIZONTAL_ALIGN_CENTER, Border = 0 };
				table.AddCell(cellEmpresa);

				// Set before the AddCell call below so the ticket lines take the 8-point normal
				// font. The name cell above was given its own font.
				currentFont = ARIAL_8_NORMAL;
				var strings = new List<string>();
				DateTime date = pesagem.DataEHoraDaEmissaoDoTicket ?? DateTime.Now;
				strings.Add($"Número: {pesagem.NumeroDoTicket:#,###}");
				strings.Add($"Data: {date:dd/MM/yyyy}");
				strings.Add($"Hora: {date:HH:mm}");
				
				AddCell(strings, Rectangle.NO_BORDER);
				document.Add(table);
			}
		}

		/// <summary>
		/// Null bytes give null, which the A4 header turns into an empty logo cell.
		/// </summary>
		static Image getImage(byte[] array)
		{
			if (array == null)
			{
				return null;
			}
			// iTextSharp reads the image's bytes itself (PNG, JPEG, GIF, BMP).
			return Image.GetInstance(array);
		}

		private PdfPTable criaTabela(int[] largurasDasColunas)
		{
			// The column count comes from the array length, and the values are relative widths,
			// not points.
			var retorno = new PdfPTable(largurasDasColunas.Length) { HeaderRows = 0, WidthPercentage = 100, SpacingBefore = 3 };
			retorno.DefaultCell.BackgroundColor = TABLE_HEADER_BACKGROUND_COLOR;
			retorno.DefaultCell.BorderColor = BaseColor.Black;
			retorno.DefaultCell.BorderWidth = 0.5f;
			retorno.DefaultCell.VerticalAlignment = VERTICAL_ALIGN_CENTER;
			retorno.DefaultCell.HorizontalAlignment = HORIZONTAL_ALIGN_LEFT;
			retorno.SetWidths(largurasDasColunas);
			currentFont = ARIAL_8_NORMAL;
			return retorno;
		}

		private void imprimeFicha()
		{
			// Relative widths 20 and 83 give the label column about a fifth of the row.
			table = criaTabela(new int[] { 20, 83 });
			currentFont = ARIAL_8_NORMAL;
			table.DefaultCell.PaddingTop = 6;

			// This pair of blank cells opens the table, and the blank pair at the end closes it.
			// Label cells and value cells pass different flags.
			AddCell(" ", HORIZONTAL_ALIGN_LEFT, true, true, false, false);
			AddCell(" ", HORIZONTAL_ALIGN_LEFT, false, true, true, false);

			AddCell("    Tipo de movimentação:", HORIZONTAL_ALIGN_LEFT, true, false, false, false);
			AddCell(pesagem.TipoDeMovimentacao, HORIZONTAL_ALIGN_LEFT, false, false, true, false);

			// Optional rows appear only when their value is present, so the table can have as few
			// as four rows between the blank ones.
			if (pesagem.IdItemDeEstoque.HasValue)
			{
				AddCell("    Produto:", HORIZONTAL_ALIGN_LEFT, true, false, false, false);
				AddCell(pesagem.NomeDoItemDeEstoque, HORIZONTAL_ALIGN_LEFT, false, false, true, false);
			}

			if (pesagem.IdLavoura.HasValue)
			{
				// An id of zero is handled the same as no crop field.
				if (pesagem.IdLavoura.Value != 0)
				{
					AddCell("    Lavoura de origem:", HORIZONTAL_ALIGN_LEFT, true, false, false, false);
					AddCell(pesagem.DescricaoDaLavoura, HORIZONTAL_ALIGN_LEFT, false, false, true, false);
				}
			}
			AddCell("    Motorista:", HORIZONTAL_ALIGN_LEFT, true, false, false, false);
			AddCell(pesagem.NomeDoMotorista, HORIZONTAL_ALIGN_LEFT, false, false, true, false);

			AddCell("    Placa(s) do veículo:", HORIZONTAL_ALIGN_LEFT, true, false, false, false);
			// If SegundaPlaca is null or empty, the value ends with a trailing space.
			AddCell(pesagem.PrimeiraPlaca + " " + pesagem.SegundaPlaca, HORIZONTAL_ALIGN_LEFT, false, false, true, false);

			if (pesagem.DataEHoraDaEntrada.HasValue)
			{
				AddCell("    Data e hora da entrada:", HORIZONTAL_ALIGN_LEFT, true, false, false, false);
				AddCell(pesagem.DataEHoraDaEntrada.Value.ToString("dd/MM/yyyy HH:mm"), HORIZONTAL_ALIGN_LEFT, false, false, true, false);
			}

			if (pesagem.DataEHoraDaSaida.HasValue)
			{
				AddCell("    Data e hora da saída:", HORIZONTAL_ALIGN_LEFT, true, false, false, false);
				AddCell(pesagem.DataEHoraDaSaida.Value.ToString("dd/MM/yyyy HH:mm"), HORIZONTAL_ALIGN_LEFT, false, false, true, false);
			}

			if (pesagem.PesoNaEntrada.HasValue)
			{
				AddCell("    Peso na entrada (Kg):", HORIZONTAL_ALIGN_LEFT, true, false, false, false);
				// A weight of 0 prints as an empty cell under "#,###".
				AddCell(pesagem.PesoNaEntrada.Value.ToString("#,###"), HORIZONTAL_ALIGN_LEFT, false, false, true, false);
			}

			if (pesagem.PesoNaSaida.HasValue)
			{
				AddCell("    Peso na saída (Kg):", HORIZONTAL_ALIGN_LEFT, true, false, false, false);
				AddCell(pesagem.PesoNaSaida.Value.ToString("#,###"), HORIZONTAL_ALIGN_LEFT, false, false, true, false);
			}

			if (pesagem.PesoLiquido.HasValue)
			{
				AddCell("    Peso líquido (Kg):", HORIZONTAL_ALIGN_LEFT, true, false, false, false);
				AddCell(pesagem.PesoLiquido.Value.ToString("#,###"), HORIZONTAL_ALIGN_LEFT, false, false, true, false);
			}

			// Here a blank observation drops the row. The 79mm layout always prints it.
			if (!string.IsNullOrWhiteSpace(pesagem.Observacoes))
			{
				AddCell("    Observações:", HORIZONTAL_ALIGN_LEFT, true, false, false, false);
				AddCell(pesagem.Observacoes, HORIZONTAL_ALIGN_LEFT, false, false, true, false);
			}

			AddCell(" ", HORIZONTAL_ALIGN_LEFT, true, false, false, true);
			AddCell(" ", HORIZONTAL_ALIGN_LEFT, false, false, true, true);

			document.Add(table);
		}

		private void imprimeFicha79mm()
		{
			// Relative widths 33 and 67 fit labels in the narrow column.
			table = criaTabela(new int[] { 33, 67 });
			currentFont = ARIAL_8_NORMAL;
			table.DefaultCell.PaddingTop = 2;

			AddCell(" ", HORIZONTAL_ALIGN_LEFT, false, false, false, false);
			AddCell(" ", HORIZONTAL_ALIGN_LEFT, false, false, false, false);
			
			AddCell("Tipo:", HORIZONTAL_ALIGN_LEFT, false, false, false, false);
			AddCell(pesagem.TipoDeMovimentacao, HORIZONTAL_ALIGN_LEFT, false, false, false, false);

			if (pesagem.IdItemDeEstoque != null)
			{
				AddCell("Produto:", HORIZONTAL_ALIGN_LEFT, false, false, false, false);
				AddCell(pesagem.NomeDoItemDeEstoque, HORIZONTAL_ALIGN_LEFT, false, false, false, false);
			}

			AddCell("Veículo:", HORIZONTAL_ALIGN_LEFT, false, false, false, false);
			AddCell(pesagem.PrimeiraPlaca + " " + pesagem.SegundaPlaca, HORIZONTAL_ALIGN_LEFT, false, false, false, false);
			AddCell("Motorista:", HORIZONTAL_ALIGN_LEFT, false, false, false, false);
			AddCell(pesagem.NomeDoMotorista, HORIZONTAL_ALIGN_LEFT, false, false, false, false);

			// When both weights exist and entry is heavier, exit is tare and entry is gross. For
			// example, entry 30000 and exit 12000 print Tara 12,000 and Bruto 30,000. The null
			// checks keep a missing weight, read as 0 by GetValueOrDefault, from taking this
			// branch.
			if (pesagem.PesoNaEntrada.GetValueOrDefault() > pesagem.PesoNaSaida.GetValueOrDefault() && pesagem.PesoNaEntrada != null && pesagem.PesoNaSaida != null)
			{
				AddCell("Tara (Kg):", HORIZONTAL_ALIGN_LEFT, false, false, false, false);
				AddCell(pesagem.PesoNaSaida.Value.ToString("#,###"), HORIZONTAL_ALIGN_LEFT, false, false, false, false);
				AddCell("Bruto (Kg):", HORIZONTAL_ALIGN_LEFT, false, false, false, false);
				AddCell(pesagem.PesoNaEntrada.Value.ToString("#,###"), HORIZONTAL_ALIGN_LEFT, false, false, false, false);
			}
			else
			{
				// Covers equal weights, exit heavier, or either weight missing. For example, entry
				// 12000 with no exit prints Tara 12,000 and an empty Bruto.
				AddCell("Tara (Kg):", HORIZONTAL_ALIGN_LEFT, false, false, false, false);
				AddCell(pesagem.PesoNaEntrada?.ToString("#,###") ?? string.Empty, HORIZONTAL_ALIGN_LEFT, false, false, false, false);
				AddCell("Bruto (Kg):", HORIZONTAL_ALIGN_LEFT, false, false, false, false);
				AddCell(pesagem.PesoNaSaida?.ToString("#,###") ?? string.Empty, HORIZONTAL_ALIGN_LEFT, false, false, false, false);
			}

			if (pesagem.PesoLiquido != null)
			{
				AddCell("Líquido (Kg):", HORIZONTAL_ALIGN_LEFT, false, false, false, false);
				AddCell(pesagem.PesoLiquido.Value.ToString("#,###"), HORIZONTAL_ALIGN_LEFT, false, false, false, false);
			}

			AddCell("Observação:", HORIZONTAL_ALIGN_LEFT, false, false, false, false);
			// Printed even when Observacoes is null or blank, so the row keeps its place on the
			// ticket.
			AddCell(pesagem.Observacoes, HORIZONTAL_ALIGN_LEFT, false, false, false, false);

			// Blank rows leave space above and between the two signature lines.
			AddCell(" ", HORIZONTAL_ALIGN_LEFT, false, false, false, false);
			AddCell(" ", HORIZONTAL_ALIGN_LEFT, false, false, false, false);

			AddCell("Ass. Transp.", HORIZONTAL_ALIGN_LEFT, false, false, false, false);
			AddCell(string.Empty, HORIZONTAL_ALIGN_LEFT, false, false, false, false);

			AddCell(" ", HORIZONTAL_ALIGN_LEFT, false, false, false, false);
			AddCell(" ", HORIZONTAL_ALIGN_LEFT, false, false, false, false);

			AddCell("Ass. Balança.", HORIZONTAL_ALIGN_LEFT, false, false, false, false);
			AddCell(string.Empty, HORIZONTAL_ALIGN_LEFT, false, false, false, false);

			// Trailing blank rows pad the end of the ticket below the last signature.
			AddCell(" ", HORIZONTAL_ALIGN_LEFT, false, false, false, false);
			AddCell(" ", HORIZONTAL_ALIGN_LEFT, false, false, false, false);
			AddCell(" ", HORIZONTAL_ALIGN_LEFT, false, false, false, false);
			AddCell(" ", HORIZONTAL_ALIGN_LEFT, false, false, false, false);

			document.Add(table);
		}
	}
}
