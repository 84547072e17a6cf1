/*
 * Edits a FiltroDeRequisicoesDeMateriaisDTO in place. The constructor copies the filter's flags
 * into the controls and writes its dates as dd/MM/yyyy, and OK copies everything back. Nothing is
 * written to the filter unless every ticked date reads as a date. A rejected or cancelled dialog
 * therefore leaves the caller's filter as it was. The caller learns of success only through
 * DialogResult OK.
 */
using System;
using System.Windows.Forms;
using DataTransfer.DTO;
using GRBase.components;
using GRBase.generico;
using Infra.TypeExtension;

namespace PelviZa.Views
{
    /// <summary>
    /// The filter of the request list: the emission dates, each applied when ticked, and the
    /// situations to list. OK writes them into the filter it was given; a ticked date that does
    /// not read as a date shows beside the dates and keeps the dialog open.
    /// </summary>
    public class FFiltroRequisicoesDeMateriais : GenericFormModal
    {
        private readonly FiltroDeRequisicoesDeMateriaisDTO filtro;
        private readonly CheckBox ckFiltrarDataInicial = new CheckBox { Name = "ckFiltrarDataInicial", Text = "De", AutoSize = true };
        private readonly DateTextBox tbDataInicial = new DateTextBox { Name = "tbDataInicial", Width = 100 };
        private readonly CheckBox ckFiltrarDataFinal = new CheckBox { Name = "ckFiltrarDataFinal", Text = "Até", AutoSize = true };
        private readonly DateTextBox tbDataFinal = new DateTextBox { Name = "tbDataFinal", Width = 100 };
        /// <summary>
        /// The error label is empty until an OK is rejected. It is not cleared afterwards, and a
        /// later valid OK simply closes the dialog.
        /// </summary>
        private readonly Label lbErro = new Label { Name = "lbErro", AutoSize = true, ForeColor = System.Drawing.Color.Red };
        /// <summary>
        /// These field initializers can call situacao only because it is static; instance field
        /// initializers cannot reference instance methods.
        /// </summary>
        private readonly CheckBox ckAguardando = situacao("ckAguardando", "Aguardando aprovação");
        private readonly CheckBox ckAprovado = situacao("ckAprovado", "Aprovadas, a retirar");
        private readonly CheckBox ckComSaldo = situacao("ckComSaldo", "Retiradas em parte (com saldo)");
        private readonly CheckBox ckSemSaldo = situacao("ckSemSaldo", "Retiradas por inteiro (sem saldo)");
        private readonly CheckBox ckEncerrado = situacao("ckEncerrado", "Encerradas");

        public FFiltroRequisicoesDeMateriais(FiltroDeRequisicoesDeMateriaisDTO filtro)
        {
            this.filtro = filtro;
            Text = "Filtrar requisições de materiais";
            ckFiltrarDataInicial.Checked = filtro.FiltrarDataInicial;
            tbDataInicial.TextBox.Text = filtro.DataInicial.ToString("dd/MM/yyyy");
            ckFiltrarDataFinal.Checked = filtro.FiltrarDataFinal;
            tbDataFinal.TextBox.Text = filtro.DataFinal.ToString("dd/MM/yyyy");
            ckAguardando.Checked = filtro.FiltrarAguardando;
            ckAprovado.Checked = filtro.FiltrarAprovado;
            ckComSaldo.Checked = filtro.FiltrarComSaldo;
            ckSemSaldo.Checked = filtro.FiltrarSemSaldo;
            ckEncerrado.Checked = filtro.FiltrarEncerrado;
            var datas = new FlowLayoutPanel { AutoSize = true, Margin = Padding.Empty };
            datas.Controls.AddRange(new Control[] { ckFiltrarDataInicial, tbDataInicial, ckFiltrarDataFinal, tbDataFinal, lbErro });
            MontaCampos(btOk_Click, ("Emissão", datas), ("Situações", ckAguardando), (string.Empty, ckAprovado), (string.Empty, ckComSaldo), (string.Empty, ckSemSaldo), (string.Empty, ckEncerrado));
        }

        private static CheckBox situacao(string nome, string texto) => new CheckBox { Name = nome, Text = texto, AutoSize = true };

        private void btOk_Click(object sender, EventArgs e)
        {
            // The checks below treat DateTime.MinValue from FormatAndParse as text that did not
            // read as a date.
            var dataInicial = tbDataInicial.TextBox.Text.FormatAndParse();
            var dataFinal = tbDataFinal.TextBox.Text.FormatAndParse();
            // A date whose box is unticked is not validated, so unreadable text next to a cleared
            // box is still accepted.
            if ((ckFiltrarDataInicial.Checked && dataInicial == DateTime.MinValue) || (ckFiltrarDataFinal.Checked && dataFinal == DateTime.MinValue))
            {
                lbErro.Text = "Data inválida!";
                return;
            }
            filtro.FiltrarDataInicial = ckFiltrarDataInicial.Checked;
            // A date that does not read keeps the filter's previous value. For example, typing
            // "abc" with De unticked leaves DataInicial as it was instead of overwriting it with
            // MinValue.
            filtro.DataInicial = dataInicial == DateTime.MinValue ? filtro.DataInicial : dataInicial;
            filtro.FiltrarDataFinal = ckFiltrarDataFinal.Checked;
            filtro.DataFinal = dataFinal == DateTime.MinValue ? filtro.DataFinal : dataFinal;
            filtro.FiltrarAguardando = ckAguardando.Checked;
            filtro.FiltrarAprovado = ckAprovado.Checked;
            filtro.FiltrarComSaldo = ckComSaldo.Checked;
            filtro.FiltrarSemSaldo = ckSemSaldo.Checked;
            filtro.FiltrarEncerrado = ckEncerrado.Checked;
            // Setting DialogResult closes the modal dialog and makes ShowDialog return OK to the
            // caller.
            DialogResult = DialogResult.OK;
        }
    }
}
