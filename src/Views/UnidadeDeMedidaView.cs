/*
 * Edits a unit of measure. The constructor fills the controls from the given unit, and the OK
 * handler copies them back into that unit and posts it to the REST endpoint. A shared sentinel
 * entry stands for "no basic unit" in the list and becomes null on save. On success the answered
 * Id and TimeStamp go into the unit and the dialog closes with OK. Any exception shows a message
 * and leaves the dialog open, with the cursor restored either way.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DataTransfer.DTO;
using Facilities.Caches;
using GRBase.generico;
using Infra.TypeExtension;
using WebserviceClients.Rest;

namespace PelviZa.Views
{
    /// <summary>
    /// Unit dialog. OK saves the unit on the server, writes the Id and TimeStamp it answers back
    /// into the unit it was given, and closes with OK; a refusal shows the server's message and
    /// the dialog stays.
    /// </summary>
    public class UnidadeDeMedidaView : GenericFormModal
    {
        /// <summary>
        /// One shared instance, matched by reference on save, so it is never mistaken for a real
        /// unit even though its abbreviation is empty.
        /// </summary>
        private static readonly UnidadeDeMedidaDTO nenhuma = new UnidadeDeMedidaDTO { Abreviatura = string.Empty };
        private readonly UnidadeDeMedidaDTO unidade;
        private readonly TextBox tbAbreviatura = new TextBox { Name = "tbAbreviatura" };
        private readonly TextBox tbAbreviaturaNF = new TextBox { Name = "tbAbreviaturaNF" };
        private readonly ComboBox cbUnidadeBasica = new ComboBox { Name = "cbUnidadeBasica", DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = nameof(UnidadeDeMedidaDTO.Abreviatura) };
        private readonly TextBox tbMultiplo = new TextBox { Name = "tbMultiplo" };
        private readonly TextBox tbFatorDeConversaoParaKg = new TextBox { Name = "tbFatorDeConversaoParaKg" };
        private readonly CheckBox ckAtiva = new CheckBox { Name = "ckAtiva", Text = "Ativa", AutoSize = true };

        public UnidadeDeMedidaView(UnidadeDeMedidaDTO unidade)
        {
            this.unidade = unidade;
            Text = "Unidade de medida";
            MontaCampos(btOk_Click,
                ("Abreviatura", tbAbreviatura),
                ("Abreviatura NF", tbAbreviaturaNF),
                ("Unidade básica", cbUnidadeBasica),
                ("Múltiplo", tbMultiplo),
                ("Fator de conversão para Kg", tbFatorDeConversaoParaKg),
                (string.Empty, ckAtiva));

            // Any other active unit may be the basic one, and the current one stays offered even
            // when inactive.
            cbUnidadeBasica.Items.Add(nenhuma);
            // The unit itself is left out so it cannot be its own basic unit.
            cbUnidadeBasica.Items.AddRange(Cache.UnidadeDeMedidaCache.Unidades
                .Where(u => u.Id != unidade.Id && (u.IsAtiva || u.Id == unidade.UnidadeBasica?.Id))
                .OrderBy(u => u.Abreviatura).ToArray());
            tbAbreviatura.Text = unidade.Abreviatura;
            tbAbreviaturaNF.Text = unidade.AbreviaturaNF;
            // Falls back to the sentinel when the unit has no basic unit or its basic unit is
            // missing from the cache.
            cbUnidadeBasica.SelectedItem = cbUnidadeBasica.Items.Cast<UnidadeDeMedidaDTO>().FirstOrDefault(u => u.Id == unidade.UnidadeBasica?.Id) ?? nenhuma;
            // The multiple only means something relative to a basic unit. Shown with up to four
            // decimals, 2.5 becomes "2.5" and 1000 becomes "1000".
            tbMultiplo.Text = unidade.UnidadeBasica == null ? string.Empty : unidade.Multiplo.ToString("0.####");
            // A null factor leaves the box empty, and up to six decimals are kept.
            tbFatorDeConversaoParaKg.Text = unidade.FatorDeConversaoParaKg?.ToString("0.######");
            ckAtiva.Checked = unidade.IsAtiva;
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            try
            {
                // The finally block restores the cursor even when validation or the post throws.
                showWaitCursor();
                var unidadeBasica = (UnidadeDeMedidaDTO)cbUnidadeBasica.SelectedItem;
                unidade.Abreviatura = tbAbreviatura.Text.Trim();
                unidade.AbreviaturaNF = tbAbreviaturaNF.Text.Trim();
                // A reference comparison with the sentinel turns "none" back into null.
                unidade.UnidadeBasica = unidadeBasica == nenhuma ? null : unidadeBasica;
                // An empty multiple is saved as 0, while an empty conversion factor below stays
                // null.
                unidade.Multiplo = leDecimal(tbMultiplo, "Múltiplo") ?? 0m;
                unidade.FatorDeConversaoParaKg = leDecimal(tbFatorDeConversaoParaKg, "Fator de conversão para Kg");
                unidade.IsAtiva = ckAtiva.Checked;

                // All fields are already copied into the unit, so after a failure the unit keeps
                // them while its Id and TimeStamp stay unchanged.
                var identificador = RestClient.Post<IdentificadorDTO>("EstoquesAPI/UnidadesDeMedida/Salva", unidade);
                unidade.Id = identificador.Id;
                unidade.TimeStamp = identificador.TimeStamp;
                // Setting DialogResult on a modal form closes it, so the dialog only closes on
                // success.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // DialogResult is left unset here, so the dialog stays open for correction.
                showMessage(ex);
            }
            finally
            {
                showDefaultCursor();
            }
        }

        /// <summary>
        /// The label given to ToNullableDecimal names the field being read.
        /// </summary>
        private static decimal? leDecimal(TextBox campo, string nome) => campo.Text.ToNullableDecimal(nome);
    }
}
