/*
 * Edits a sale invoice DTO in a modal dialog and writes the results back into that same object.
 * The constructor fills the state registration combo from the local cache, shows the dates as
 * text, and binds an editable item grid to the invoice's item list. It then passes the save step
 * to MontaCampos. When a quantity or unit value changes in the grid, the business rule
 * recalculates that item. On OK, salva copies the chosen registration and the parsed dates into
 * the DTO, posts it to the REST service, and copies the server's Id, number, series and TimeStamp
 * from the reply.
 */
using System.Linq;
using System.Windows.Forms;
using DataTransfer.DTO;
using Facilities.Caches;
using GRBase.BusinessRules;
using GRBase.generico;
using GRBase.grid;
using Infra.Type;
using Infra.TypeExtension;
using WebserviceClients.Rest;

namespace PelviZa.Views
{
    /// <summary>
    /// Sale invoice made from a dispatch weighing: the company, year and weighing as given; the
    /// state registration it is issued under (which gives its series), the dates, and each item's
    /// quantity and unit value (its total follows). OK saves the invoice, which the server
    /// numbers, and writes its Id, number and series back.
    /// </summary>
    public class NotaFiscalDeSaidaView : GenericFormModal
    {
        private readonly NotaFiscalDeSaidaDTO nota;
        /// <summary>
        /// Each registration is shown by its Descricao; the items are InscricaoEstadualDTO objects,
        /// which salva casts back.
        /// </summary>
        private readonly ComboBox cbInscricaoEstadual = Lista("cbInscricaoEstadual", nameof(InscricaoEstadualDTO.Descricao));
        private readonly TextBox tbDataDeEmissao = new TextBox { Name = "tbDataDeEmissao", Width = 100 };
        private readonly TextBox tbDataDeSaida = new TextBox { Name = "tbDataDeSaida", Width = 100 };
        /// <summary>
        /// Only Quantidade and ValorUnitario are in the editable-column list, so the product, unit
        /// and total cells are meant to be read-only. Quantities show up to three decimals, unit
        /// values two to four, and totals two.
        /// </summary>
        private readonly DataGridView gridItens = Grade.CriaEditavel("gridItens", 600, 100, new[] { nameof(NotaFiscalDeSaidaDTO.ItemDTO.Quantidade), nameof(NotaFiscalDeSaidaDTO.ItemDTO.ValorUnitario) },
            Grade.Coluna(nameof(NotaFiscalDeSaidaDTO.ItemDTO.Especificacoes), "Produto"),
            Grade.Coluna(nameof(NotaFiscalDeSaidaDTO.ItemDTO.AbreviaturaDaUnidadeDeMedida), "Unidade"),
            Grade.Coluna(nameof(NotaFiscalDeSaidaDTO.ItemDTO.Quantidade), "Quantidade", "#,##0.###"),
            Grade.Coluna(nameof(NotaFiscalDeSaidaDTO.ItemDTO.ValorUnitario), "Valor unitário", "#,##0.00##"),
            Grade.Coluna(nameof(NotaFiscalDeSaidaDTO.ItemDTO.ValorTotal), "Valor total", "#,##0.00"));

        public NotaFiscalDeSaidaView(NotaFiscalDeSaidaDTO nota, bool isModoConsulta)
        {
            this.nota = nota;
            // A new invoice (Id 0) has no number or series yet, because the server assigns them on
            // save.
            Text = nota.Id == 0 ? $"Nota fiscal de saída - {nota.Tipo}" : $"Nota fiscal de saída {nota.NumeroNotaFiscal}/{nota.SerieNotaFiscal} - {nota.Tipo}";
            // Only registrations of the invoice's company are listed, and only active ones, except
            // the invoice's own registration, which stays listed even when inactive.
            cbInscricaoEstadual.Items.AddRange(CacheLocal.InscricoesEstaduais.Where(i => i.IdEmpresa == nota.IdEmpresa && (i.Ativa || i.Id == nota.IdInscricaoEstadual)).ToArray());
            // When no registration matches, for example when IdInscricaoEstadual is null,
            // FirstOrDefault gives null and nothing is selected.
            cbInscricaoEstadual.SelectedItem = cbInscricaoEstadual.Items.Cast<InscricaoEstadualDTO>().FirstOrDefault(i => i.Id == nota.IdInscricaoEstadual);
            // The dd/MM/yyyy text is parsed back by ToData in salva, so the display format and the
            // parser must agree.
            tbDataDeEmissao.Text = nota.DataDeEmissao.ToString("dd/MM/yyyy");
            tbDataDeSaida.Text = nota.DataDeSaida.ToString("dd/MM/yyyy");
            // The handler below finds an item with nota.Itens[e.RowIndex], so grid rows must keep
            // the same order as the list.
            gridItens.DataSource = new ExtendedBindingList<NotaFiscalDeSaidaDTO.ItemDTO>(nota.Itens);
            gridItens.CellValueChanged += (s, e) =>
            {
                // A header cell reports RowIndex -1 and has no item to recalculate.
                if (e.RowIndex < 0)
                    return;
                ItemDeNotaFiscalDeSaidaBR.Calcula(nota.Itens[e.RowIndex]);
                // Calcula changes the item object, not the grid, so the row is repainted to show
                // the new total.
                gridItens.InvalidateRow(e.RowIndex);
            };
            MontaCampos((s, e) => Salva(salva),
                ("Número / série", Rotulo(nota.Id == 0 ? string.Empty : $"{nota.NumeroNotaFiscal}/{nota.SerieNotaFiscal}")),
                ("Empresa", Rotulo(nota.NomeDaEmpresa)),
                ("Inscrição estadual", cbInscricaoEstadual),
                ("Ano agrícola", Rotulo(nota.NomeDoAnoAgricola)),
                ("Pesagem", Rotulo($"{nota.PrefixoDaBalanca}/{nota.NumeroDoTicketDePesagem:000} - {nota.DataEHoraDaPesagem:dd/MM/yyyy HH:mm} - {nota.PlacaDoVeiculo} {nota.PlacaDoReboque}")),
                ("Data de emissão", tbDataDeEmissao),
                ("Data de saída", tbDataDeSaida),
                ("Itens", gridItens));
            if (isModoConsulta)
                AplicaModoConsultaComFechar();
        }

        private void salva()
        {
            // Commits a cell that is still being edited, so its value reaches the item before the
            // invoice is sent.
            gridItens.EndEdit();
            var inscricao = (InscricaoEstadualDTO)cbInscricaoEstadual.SelectedItem;
            // With no registration chosen, all three fields become null.
            nota.IdInscricaoEstadual = inscricao?.Id;
            nota.NumeroDaInscricaoEstadual = inscricao?.Numero;
            nota.DescricaoDaInscricaoEstadual = inscricao?.Descricao;
            nota.DataDeEmissao = tbDataDeEmissao.Text.ToData("Data de emissão");
            nota.DataDeSaida = tbDataDeSaida.Text.ToData("Data de saída");
            // The reply is a separate DTO; only the four fields below are copied, so every other
            // field of nota keeps what was sent.
            var salva = RestClient.Post<NotaFiscalDeSaidaDTO>("VendasAPI/NotasFiscaisDeSaida/Salva", nota);
            nota.Id = salva.Id;
            nota.NumeroNotaFiscal = salva.NumeroNotaFiscal;
            nota.SerieNotaFiscal = salva.SerieNotaFiscal;
            // Keeping the server's TimeStamp means a later save of the same invoice sends the
            // latest value.
            nota.TimeStamp = salva.TimeStamp;
        }
    }
}
