/*
 * Lists one stock item's balances per location and lot at a reference date, and lets the user
 * change or remove the stock address of the selected row. A view model built from the given
 * locations, item and date supplies the rows, and the grid binds to them. Each button passes the
 * selected row index to the view model and then repaints the grid. The view model gets this form
 * as ISaldosEmEstoquePorLocalView, and EditaEnderecoDeEstoque opens the address dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Domain.entity;
using GRBase.generico;
using GRBase.grid;
using PelviZa.Interfaces;
using PelviZa.ViewModels;

namespace PelviZa.Views
{
    /// <summary>
    /// One item's balances per location and lot at a date, the TOTAL row last; the shelf address
    /// of the selected row's location is set or removed here.
    /// </summary>
    public class SaldosEmEstoquePorLocalView : GenericFormModal, ISaldosEmEstoquePorLocalView
    {
        /// <summary>
        /// Created in the constructor after the columns exist, and bound to the grid right away.
        /// </summary>
        private readonly SaldosEmEstoquePorLocalViewModel viewModel;
        private readonly DataGridView gridSaldos = Grade.Cria("gridSaldos");
        private readonly Button btAlterarEndereco = new Button { Name = "btAlterarEndereco", Text = "Alterar endereço", AutoSize = true };
        private readonly Button btRemoverEndereco = new Button { Name = "btRemoverEndereco", Text = "Remover endereço", AutoSize = true };

        public SaldosEmEstoquePorLocalView(List<int> idsLocaisDeArmazenagem, int idItemDeEstoque, string nomeDoItemDeEstoque, string abreviaturaDaUnidadeDeMedida, DateTime dataReferencia)
        {
            Text = "Estoque por local";
            // The grid gets a fixed size instead of filling its cell, so MontaCampos can place the
            // button row beneath it.
            gridSaldos.Dock = DockStyle.None;
            gridSaldos.Width = 660;
            gridSaldos.Height = 260;
            var validade = Grade.Coluna("ValidadeDoLote", "Validade");
            // Lot validity shows only the date part.
            validade.DefaultCellStyle.Format = "dd/MM/yyyy";
            gridSaldos.Columns.AddRange(
                Grade.Coluna("NomeDoLocal", "Local"),
                Grade.Coluna("NumeroDoLote", "Lote"),
                validade,
                Grade.Coluna("EnderecoDeEstoque", "Endereço"),
                Grade.Coluna("Quantidade", "Quantidade", "#,##0.####"),
                Grade.Coluna("CustoMedio", "Custo médio", "#,##0.0000"),
                Grade.Coluna("Valor", "Valor", "#,##0.00"));
            // The form passes itself as the view, so the view model can reach this form, for
            // example to open the address editor.
            viewModel = new SaldosEmEstoquePorLocalViewModel(this, idsLocaisDeArmazenagem, idItemDeEstoque, nomeDoItemDeEstoque, abreviaturaDaUnidadeDeMedida, dataReferencia);
            // The column names above must match property names of the rows in Saldos, or those
            // columns stay empty.
            gridSaldos.DataSource = viewModel.Saldos;
            // The rows do not tell their changes, so the grid is painted again after each one.
            btAlterarEndereco.Click += (s, e) => { viewModel.AlteraEndereco(Grade.IndiceSelecionado(gridSaldos)); gridSaldos.Refresh(); };
            btRemoverEndereco.Click += (s, e) => { viewModel.RemoveEndereco(Grade.IndiceSelecionado(gridSaldos)); gridSaldos.Refresh(); };
            var botoes = new FlowLayoutPanel { AutoSize = true };
            botoes.Controls.AddRange(new Control[] { btAlterarEndereco, btRemoverEndereco });
            // Closing is the only confirm action, because every edit already goes through the view
            // model buttons.
            MontaCampos((s, e) => Close(),
                ("Item", new Label { Name = "lbItem", AutoSize = true, Text = viewModel.NomeDoItemDeEstoque }),
                ("Data", new Label { Name = "lbData", AutoSize = true, Text = viewModel.DataDeReferencia.ToString("dd/MM/yyyy") }),
                (string.Empty, gridSaldos),
                (string.Empty, botoes));
        }

        /// <summary>
        /// Returns true only when the address dialog closes with OK. Cancelling or closing it gives
        /// false. The using block disposes the dialog in either case.
        /// </summary>
        public bool EditaEnderecoDeEstoque(EnderecoDeEstoque endereco)
        {
            using (var view = new EnderecoDeEstoqueView(endereco))
                return view.ShowDialog(this) == DialogResult.OK;
        }
    }
}
