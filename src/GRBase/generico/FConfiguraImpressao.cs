using System.Windows.Forms;

namespace GRBase.generico
{
    /// <summary>
    /// Asks the paper and the orientation of a PDF export. cbPapel's index is PdfBuilder's paper
    /// (A4, Carta, Ofício); cbOrientacao's text is "Retrato" or "Paisagem".
    /// </summary>
    public class FConfiguraImpressao : GenericFormModal
    {
        public readonly ComboBox cbPapel = new ComboBox { Name = "cbPapel", DropDownStyle = ComboBoxStyle.DropDownList };
        public readonly ComboBox cbOrientacao = new ComboBox { Name = "cbOrientacao", DropDownStyle = ComboBoxStyle.DropDownList };

        public FConfiguraImpressao()
        {
            Text = "Configurar impressão";
            cbPapel.Items.AddRange(new object[] { "A4", "Carta", "Ofício" });
            cbPapel.SelectedIndex = 0;
            cbOrientacao.Items.AddRange(new object[] { "Retrato", "Paisagem" });
            cbOrientacao.SelectedIndex = 0;
            MontaCampos((s, e) => DialogResult = DialogResult.OK, ("Papel", cbPapel), ("Orientação", cbOrientacao));
        }
    }
}
