/*
 * Shows a read-only balance for one material request. The constructor fetches the request from the
 * server by Id. It then builds one SaldoDoMaterial row per requested item by totalling that item's
 * stock movements. Saldo is taken as the server reports it rather than recalculated from the
 * totals. Closing is the only action.
 */
using System.Linq;
using System.Windows.Forms;
using Facilities.classes;
using GRBase.generico;
using GRBase.grid;
using WebserviceClients.Services;

namespace PelviZa.Views
{
    /// <summary>
    /// The balance of a request, read from the server: per material, what was requested,
    /// withdrawn and returned, and what is still to be withdrawn.
    /// </summary>
    public class FBalancoDeRequisicaoDeMaterial : GenericFormModal
    {
        public FBalancoDeRequisicaoDeMaterial(int idRequisicao)
        {
            // This server call runs inside the constructor, so an exception here reaches whoever
            // creates the form.
            var requisicao = Estoques.ConsultaRequisicaoDeMaterial(Login.SessionId, idRequisicao);
            Text = $"042 - Balanço da requisição {requisicao.Id}";
            var grade = Grade.Cria("gridBalanco");
            grade.Dock = DockStyle.None;
            grade.Width = 720;
            grade.Height = 260;
            grade.Columns.AddRange(
                Grade.Coluna(nameof(SaldoDoMaterial.IdItemDeEstoque), "Código"),
                Grade.Coluna(nameof(SaldoDoMaterial.NomeDoItemDeEstoque), "Material"),
                Grade.Coluna(nameof(SaldoDoMaterial.Unidade), "Unidade"),
                Grade.Coluna(nameof(SaldoDoMaterial.Requisitado), "Requisitado"),
                Grade.Coluna(nameof(SaldoDoMaterial.Retirado), "Retirado"),
                Grade.Coluna(nameof(SaldoDoMaterial.Devolvido), "Devolvido"),
                Grade.Coluna(nameof(SaldoDoMaterial.Saldo), "Saldo"));
            // Columns from index 3 onward, Requisitado through Saldo, hold quantities. They are
            // right-aligned with two to four decimals in the current culture, so under an English
            // culture 1234.5 shows as 1,234.50 and 0.12345 as 0.1235.
            for (var i = 3; i < grade.Columns.Count; i++)
            {
                grade.Columns[i].DefaultCellStyle.Format = "#,##0.00##";
                grade.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
            grade.DataSource = requisicao.Itens.Select(item =>
            {
                // Movements are matched to an item by its stock item Id. An item with no movements
                // gets zero in both totals, because Sum over an empty sequence is 0.
                var movimentos = requisicao.Movimentos.Where(m => m.IdItemDeEstoque == item.IdItemDeEstoque).ToList();
                return new SaldoDoMaterial
                {
                    IdItemDeEstoque = item.IdItemDeEstoque,
                    NomeDoItemDeEstoque = item.NomeDoItemDeEstoque,
                    Unidade = item.AbreviaturaDaUnidadeDeMedida,
                    Requisitado = item.Quantidade,
                    Retirado = movimentos.Where(m => m.Natureza == "SAIDA").Sum(m => m.Quantidade),
                    Devolvido = movimentos.Where(m => m.Natureza == "ENTRADA").Sum(m => m.Quantidade),
                    Saldo = item.Saldo
                };
            }).ToList();
            // Closing the form is the only action.
            MontaCampos((s, e) => Close(), (string.Empty, grade));
        }

        /// <summary>
        /// This is the row shape behind the grid; the column definitions above refer to these
        /// property names.
        /// </summary>
        public class SaldoDoMaterial
        {
            public int IdItemDeEstoque { get; set; }
            public string NomeDoItemDeEstoque { get; set; }
            public string Unidade { get; set; }
            public decimal Requisitado { get; set; }
            public decimal Retirado { get; set; }
            public decimal Devolvido { get; set; }
            public decimal Saldo { get; set; }
        }
    }
}
