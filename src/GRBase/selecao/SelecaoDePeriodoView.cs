/*
 * Edits a BasicPeriodoDTO through two date pickers that start at its dates. OK writes them back
 * only when the initial date is not after the final one, so a cancelled or refused dialog leaves
 * the period as it was.
 */
using System;
using System.Windows.Forms;
using DataTransfer.DTO;
using GRBase.generico;

namespace GRBase.selecao
{
    /// <summary>
    /// The dates of a period: OK writes them into the period when the first is not after the
    /// second.
    /// </summary>
    public class SelecaoDePeriodoView : GenericFormModal
    {
        private readonly BasicPeriodoDTO periodo;
        private readonly DateTimePicker dtpDataInicial = new DateTimePicker { Name = "dtpDataInicial", Format = DateTimePickerFormat.Short, Width = 120 };
        private readonly DateTimePicker dtpDataFinal = new DateTimePicker { Name = "dtpDataFinal", Format = DateTimePickerFormat.Short, Width = 120 };

        public SelecaoDePeriodoView(BasicPeriodoDTO periodo)
        {
            this.periodo = periodo;
            Text = "Período";
            dtpDataInicial.Value = periodo.DataInicial;
            dtpDataFinal.Value = periodo.DataFinal;
            MontaCampos(btOk_Click, ("Data inicial", dtpDataInicial), ("Data final", dtpDataFinal));
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            // Only the day counts here: the pickers' time of day is ignored, and equal dates pass.
            if (dtpDataInicial.Value.Date > dtpDataFinal.Value.Date)
            {
                showMessage("A data inicial é posterior à data final!");
                return;
            }
            // The dates are stored with the time cleared, even if the period came with a time.
            periodo.DataInicial = dtpDataInicial.Value.Date;
            periodo.DataFinal = dtpDataFinal.Value.Date;
            DialogResult = DialogResult.OK;
        }
    }
}
