/*
 * Edits the caller's EnderecoDeEstoque in place. The constructor fills both boxes from the
 * address, and MontaCampos makes btOk_Click the OK action, which writes the trimmed texts back
 * into that same object before sending it to Estoques2.
 */
using System;
using System.Windows.Forms;
using Domain.entity;
using Facilities.classes;
using GRBase.generico;
using WebserviceClients.Services;

namespace PelviZa.Views
{
    /// <summary>
    /// The shelf address of an item at a location: OK saves the section and shelf on the server
    /// and closes when the save succeeds.
    /// </summary>
    public class EnderecoDeEstoqueView : GenericFormModal
    {
        private readonly EnderecoDeEstoque endereco;
        private readonly TextBox tbSecao = new TextBox { Name = "tbSecao", Width = 160 };
        private readonly TextBox tbPrateleira = new TextBox { Name = "tbPrateleira", Width = 160 };

        public EnderecoDeEstoqueView(EnderecoDeEstoque endereco)
        {
            this.endereco = endereco;
            Text = "Endereço de estoque";
            tbSecao.Text = endereco.Secao;
            tbPrateleira.Text = endereco.Prateleira;
            MontaCampos(btOk_Click, ("Seção", tbSecao), ("Prateleira", tbPrateleira));
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            try
            {
                // These assignments come before the save, so if the save throws, the caller's
                // object still holds the new texts.
                endereco.Secao = tbSecao.Text.Trim();
                endereco.Prateleira = tbPrateleira.Text.Trim();
                Estoques2.SalvaEnderecoDeEstoque(Login.SessionId, endereco);
                // Reached only when the save returns without throwing; setting DialogResult closes
                // the modal dialog.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // The dialog stays open with the typed values, so OK can be tried again.
                showMessage(ex);
            }
        }
    }
}
