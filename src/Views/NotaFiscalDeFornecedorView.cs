/*
 * Edits the NotaFiscalDeCompraDTO it receives directly, without a ViewModel. The constructor
 * copies the note's fields into the controls, and salva copies them back, calls
 * Compras.SalvaNotaFiscalDeCompra, and stores the returned Id and TimeStamp on the same object, so
 * the caller holds the saved state. Option lists come from CacheLocal and
 * Cache.ClienteFornecedorCache. Item quantities are edited in place through the grid bound to
 * nota.Itens.
 */
using System.Linq;
using System.Windows.Forms;
using DataTransfer.DTO;
using Facilities.Caches;
using Facilities.classes;
using GRBase.generico;
using GRBase.grid;
using Infra.TypeExtension;
using WebserviceClients.Services;

namespace PelviZa.Views
{
    /// <summary>
    /// Supplier invoice of a reception weighing: the company, year and weighing as given; the
    /// state registration that receives it, the supplier, the supplier's number and series, the
    /// dates and each item's quantity in its unit. OK saves the invoice and writes its Id back.
    /// </summary>
    public class NotaFiscalDeFornecedorView : GenericFormModal
    {
        private readonly NotaFiscalDeCompraDTO nota;
        private readonly ComboBox cbInscricaoEstadual = Lista("cbInscricaoEstadual", nameof(InscricaoEstadualDTO.Descricao));
        private readonly ComboBox cbFornecedor = Lista("cbFornecedor", nameof(ClienteFornecedorDTO.Nome));
        private readonly TextBox tbNumeroNotaFiscal = new TextBox { Name = "tbNumeroNotaFiscal", Width = 100 };
        private readonly TextBox tbSerieNotaFiscal = new TextBox { Name = "tbSerieNotaFiscal", Width = 50 };
        private readonly TextBox tbDataDeEmissao = new TextBox { Name = "tbDataDeEmissao", Width = 100 };
        private readonly TextBox tbDataDeEntrada = new TextBox { Name = "tbDataDeEntrada", Width = 100 };
        private readonly DataGridView gridItens = Grade.CriaEditavel("gridItens", 600, 100, new[] { nameof(NotaFiscalDeCompraDTO.ItemDTO.Quantidade) },
            Grade.Coluna(nameof(NotaFiscalDeCompraDTO.ItemDTO.NomeDoItemDeEstoque), "Produto"),
            Grade.Coluna(nameof(NotaFiscalDeCompraDTO.ItemDTO.AbreviaturaDaUnidade), "Unidade"),
            Grade.Coluna(nameof(NotaFiscalDeCompraDTO.ItemDTO.Quantidade), "Quantidade", "#,##0.###"),
            Grade.Coluna(nameof(NotaFiscalDeCompraDTO.ItemDTO.Destino), "Destino"));

        public NotaFiscalDeFornecedorView(NotaFiscalDeCompraDTO nota, bool isModoConsulta)
        {
            this.nota = nota;
            // A note with Id 0 gets a plain title. Any other note shows its number and series,
            // e.g. "Nota fiscal de fornecedor 123/1".
            Text = nota.Id == 0 ? "Nota fiscal de fornecedor" : $"Nota fiscal de fornecedor {nota.NumeroNotaFiscal}/{nota.SerieNotaFiscal}";
            // Only registrations of the note's company are listed: the active ones, plus the
            // note's own registration even if it is inactive, so an existing note still shows it.
            cbInscricaoEstadual.Items.AddRange(CacheLocal.InscricoesEstaduais.Where(i => i.IdEmpresa == nota.Empresa.Id && (i.Ativa || i.Id == nota.IdInscricaoEstadual)).ToArray());
            cbInscricaoEstadual.SelectedItem = cbInscricaoEstadual.Items.Cast<InscricaoEstadualDTO>().FirstOrDefault(i => i.Id == nota.IdInscricaoEstadual);
            cbFornecedor.Items.AddRange(Cache.ClienteFornecedorCache.FornecedoresAtivos.ToArray());
            // Only active suppliers are listed. A note whose supplier is not among them opens with
            // no supplier selected.
            cbFornecedor.SelectedItem = cbFornecedor.Items.Cast<ClienteFornecedorDTO>().FirstOrDefault(f => f.Id == nota.IdFornecedor);
            // A null number leaves the box empty.
            tbNumeroNotaFiscal.Text = nota.NumeroNotaFiscal?.ToString();
            tbSerieNotaFiscal.Text = nota.SerieNotaFiscal;
            tbDataDeEmissao.Text = nota.DataDeEmissao.ToString("dd/MM/yyyy");
            tbDataDeEntrada.Text = nota.DataDeEntrada.ToString("dd/MM/yyyy");
            // The grid edits the DTO's own item objects.
            gridItens.DataSource = nota.Itens;
            // OK runs salva through the base form's Salva.
            MontaCampos((s, e) => Salva(salva),
                ("Empresa", Rotulo(nota.Empresa.RazaoSocial)),
                ("Inscrição estadual", cbInscricaoEstadual),
                ("Fornecedor", cbFornecedor),
                ("Número / série", Linha(tbNumeroNotaFiscal, tbSerieNotaFiscal)),
                ("Data de emissão", tbDataDeEmissao),
                ("Data de entrada", tbDataDeEntrada),
                ("Ano agrícola", Rotulo(nota.NomeDoAnoAgricola)),
                ("Pesagem", Rotulo(nota.DescricaoDaPesagem)),
                ("Itens", gridItens));
            // View-only mode is applied after the layout is built.
            if (isModoConsulta)
                AplicaModoConsultaComFechar();
        }

        private void salva()
        {
            // EndEdit commits a quantity that is still being typed before the note is read.
            gridItens.EndEdit();
            var fornecedor = (ClienteFornecedorDTO)cbFornecedor.SelectedItem;
            // With no registration selected, the note's registration id becomes null.
            nota.IdInscricaoEstadual = ((InscricaoEstadualDTO)cbInscricaoEstadual.SelectedItem)?.Id;
            // With no supplier selected, the Id becomes 0 and both names become null.
            nota.IdFornecedor = fornecedor?.Id ?? 0;
            nota.NomeDoFornecedor = fornecedor?.Nome;
            nota.NomeFantasiaDoFornecedor = fornecedor?.NomeFantasia;
            // The decimal is truncated to int, so 12.7 becomes 12. An empty box gives a null
            // number.
            nota.NumeroNotaFiscal = (int?)tbNumeroNotaFiscal.Text.ToNullableDecimal("Número da nota fiscal");
            nota.SerieNotaFiscal = tbSerieNotaFiscal.Text.Trim();
            nota.DataDeEmissao = tbDataDeEmissao.Text.ToData("Data de emissão");
            nota.DataDeEntrada = tbDataDeEntrada.Text.ToData("Data de entrada");
            // Only Id and TimeStamp are copied from the saved result.
            var salva = Compras.SalvaNotaFiscalDeCompra(Login.SessionId, nota);
            nota.Id = salva.Id;
            nota.TimeStamp = salva.TimeStamp;
        }
    }
}
