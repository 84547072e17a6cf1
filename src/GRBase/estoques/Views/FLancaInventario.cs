using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DataTransfer.DTO;
using Domain.dto;
using Facilities.Caches;
using Facilities.classes;
using GRBase.components;
using GRBase.generico;
using WebserviceClients.Services;

namespace GRBase.estoques.Views
{
    /// <summary>
    /// Posts an inventory count of an item at a location (and lot): the quantity counted at the
    /// date, the value of what exceeds the balance, the agricultural year and the counterpart
    /// account of a surplus (credited) or of a shortage (debited). OK posts the difference on the
    /// server; then the count holds the new balance and the adjustment what was posted.
    /// </summary>
    public class FLancaInventario : GenericFormModal
    {
        private readonly ImplantacaoDeEstoqueDTO lancamento;
        private readonly AjusteDeEstoqueDTO ajuste;
        private readonly ContaContabilDTO contaDeEstoque;
        private readonly decimal quantidadeEmEstoque;
        private readonly decimal valorEmEstoque;
        private readonly DateTimePicker dtpData = new DateTimePicker { Name = "dtpData", Format = DateTimePickerFormat.Short, Width = 120 };
        private readonly NumericTextBox tbQuantidade = new NumericTextBox { Name = "tbQuantidade", Width = 120, AllowedDecimalPlaces = 4 };
        private readonly NumericTextBox tbValor = new NumericTextBox { Name = "tbValor", Width = 120, AllowedDecimalPlaces = 2 };
        private readonly ComboBox cbAnoAgricola = new ComboBox { Name = "cbAnoAgricola", Width = 120, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = nameof(AnoAgricolaDTO.AnoFormatado) };
        private readonly ComboBox cbContaCredito = new ComboBox { Name = "cbContaCredito", Width = 320, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = nameof(ContaContabilDTO.Nome) };
        private readonly ComboBox cbContaDebito = new ComboBox { Name = "cbContaDebito", Width = 320, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = nameof(ContaContabilDTO.Nome) };

        public FLancaInventario(ImplantacaoDeEstoqueDTO lancamento, AjusteDeEstoqueDTO ajuste, ContaContabilDTO contaDeEstoque, ContaContabilDTO contaCredito, ContaContabilDTO contaDebito)
        {
            this.lancamento = lancamento;
            this.ajuste = ajuste;
            this.contaDeEstoque = contaDeEstoque;
            // Kept to work out the new value after posting and to restore the quantity if posting
            // fails.
            quantidadeEmEstoque = lancamento.Quantidade;
            valorEmEstoque = lancamento.Valor;
            Text = "Lançamento de inventário";
            dtpData.Value = lancamento.DataReferencia;
            tbQuantidade.Text = lancamento.Quantidade.ToString(CultureInfo.CurrentCulture);
            var anos = Cache.AnoAgricolaCache.AnosAgricolasAtivos;
            cbAnoAgricola.Items.AddRange(anos.ToArray());
            cbAnoAgricola.SelectedItem = anos.FirstOrDefault(a => a.Id == ajuste.IdAnoAgricola);
            // The stock account is left out, so it cannot be picked as its own counterpart.
            var contas = Cache.ContaContabilCache.Contas.Where(c => c.Id != contaDeEstoque.Id).ToArray();
            cbContaCredito.Items.AddRange(contas);
            // No match, or a null account, leaves nothing selected.
            cbContaCredito.SelectedItem = contas.FirstOrDefault(c => c.Id == contaCredito?.Id);
            cbContaDebito.Items.AddRange(contas);
            cbContaDebito.SelectedItem = contas.FirstOrDefault(c => c.Id == contaDebito?.Id);
            MontaCampos(btOk_Click,
                ("Item", new Label { Text = $"{lancamento.NomeDoItem} ({lancamento.Unidade})", AutoSize = true }),
                ("Local", new Label { Text = lancamento.NomeDoLocal + (ajuste.Lote == null ? string.Empty : " - Lote " + ajuste.Lote.Numero), AutoSize = true }),
                ("Em estoque", new Label { Text = $"{lancamento.Quantidade:#,##0.00##} a {lancamento.CustoMedio:#,##0.0000} = {lancamento.Valor:#,##0.00}", AutoSize = true }),
                ("Conta de estoque", new Label { Text = $"{contaDeEstoque.Classificacao} - {contaDeEstoque.Nome}", AutoSize = true }),
                ("Data", dtpData),
                ("Quantidade inventariada", tbQuantidade),
                ("Valor da sobra", tbValor),
                ("Ano agrícola", cbAnoAgricola),
                ("Conta crédito (sobra)", cbContaCredito),
                ("Conta débito (falta)", cbContaDebito));
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Current culture, as the quantity was written into the box; a negative count is
                // refused.
                if (!decimal.TryParse(tbQuantidade.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out var quantidade) || quantidade < 0)
                    throw new Exception("Informe a quantidade inventariada!");
                // Empty or unparsable text leaves the value at 0 with no error.
                decimal.TryParse(tbValor.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out var valor);
                var ano = (AnoAgricolaDTO)cbAnoAgricola.SelectedItem ?? throw new Exception("Informe o ano agrícola!");
                // A count equal to the balance counts as a shortage, so it needs the debit
                // account.
                var isEntrada = quantidade > quantidadeEmEstoque;
                var contrapartida = (ContaContabilDTO)(isEntrada ? cbContaCredito : cbContaDebito).SelectedItem ?? throw new Exception(isEntrada ? "Informe a conta crédito da sobra!" : "Informe a conta débito da falta!");
                lancamento.DataReferencia = dtpData.Value.Date;
                // From here on a failure is undone by the catch, which restores the quantity.
                lancamento.Quantidade = quantidade;
                ajuste.Data = lancamento.DataReferencia;
                ajuste.IdAnoAgricola = ano.Id;
                ajuste.Valor = valor;
                // Surplus debits stock and credits the counterpart; a shortage is the reverse.
                // Both lines carry the same value, so the entry balances.
                ajuste.LancamentoContabil.Partidas = new List<LancamentoContabilDTO.PartidaDTO>
                {
                    new LancamentoContabilDTO.PartidaDTO { IdContaContabil = isEntrada ? contaDeEstoque.Id : contrapartida.Id, ValorDebito = valor },
                    new LancamentoContabilDTO.PartidaDTO { IdContaContabil = isEntrada ? contrapartida.Id : contaDeEstoque.Id, ValorCredito = valor }
                };
                var lancado = Estoques.LancaInventario(Login.SessionId, lancamento, ajuste);
                // The server's figures replace what was typed.
                ajuste.Id = lancado.Id;
                ajuste.Natureza = lancado.Natureza;
                ajuste.Quantidade = lancado.Quantidade;
                ajuste.Valor = lancado.Valor;
                ajuste.LancamentoContabil = lancado.LancamentoContabil;
                // E.g. a value of 1,000.00 with an ENTRADA of 150.00 becomes 1,150.00; any other
                // nature subtracts.
                lancamento.Valor = valorEmEstoque + (ajuste.Natureza == "ENTRADA" ? ajuste.Valor : -ajuste.Valor);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Only Quantidade is restored; the date and the adjustment's fields keep what was
                // set before the failure.
                lancamento.Quantidade = quantidadeEmEstoque;
                showMessage(ex);
            }
        }
    }
}
