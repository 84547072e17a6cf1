/*
 * Binds a stock-group dialog to GrupoDeEstoqueViewModel by hand. Control events write each field
 * into the ViewModel, while its PropertyChanged and ErrorsChanged events come back to refresh
 * account names and error labels. Each account row registers a refresh action under the ViewModel
 * property holding that account's name. Each field with errors registers a red label under its
 * property, and both maps are keyed by property name. In consultation mode, the inputs, the
 * account rows and OK are all disabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataTransfer.DTO;
using GRBase;
using GRBase.generico;
using PelviZa.ViewModels;

namespace PelviZa.Views
{
    /// <summary>
    /// Group dialog over GrupoDeEstoqueViewModel: each field writes into the ViewModel as it
    /// changes, the accounts come from the account picker, and the ViewModel's errors show beside
    /// their fields. OK saves the group and closes when the save succeeds.
    /// </summary>
    public class GrupoDeEstoqueView : GenericFormModal
    {
        private readonly GrupoDeEstoqueViewModel viewModel;
        /// <summary>
        /// Error labels are keyed by ViewModel property name; comErro fills this map and mostraErro
        /// reads it.
        /// </summary>
        private readonly Dictionary<string, Label> erros = new Dictionary<string, Label>();
        /// <summary>
        /// Refresh actions are keyed by the property holding an account's name, so a
        /// PropertyChanged for that name rewrites the matching text box.
        /// </summary>
        private readonly Dictionary<string, Action> atualizacoesDasContas = new Dictionary<string, Action>();
        /// <summary>
        /// The account rows are kept here so consultation mode can disable them together with the
        /// other fields.
        /// </summary>
        private readonly List<Control> contas = new List<Control>();
        private readonly TextBox tbNome = new TextBox { Name = "tbNome", Width = 300 };
        private readonly ComboBox cbClasse = new ComboBox { Name = "cbClasse", Width = 300, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly CheckBox ckAtivo = new CheckBox { Name = "ckAtivo", Text = "Ativo", AutoSize = true };

        public GrupoDeEstoqueView(GrupoDeEstoqueDTO grupo, bool isModoConsulta)
        {
            viewModel = new GrupoDeEstoqueViewModel(new ViewServices(this), grupo, isModoConsulta);
            Text = "Grupo de estoque";
            cbClasse.Items.AddRange(viewModel.Classes.Cast<object>().ToArray());
            // Initial values are set before the change handlers are attached, so filling the
            // controls does not write back into the ViewModel.
            tbNome.Text = viewModel.Nome;
            cbClasse.SelectedItem = viewModel.Classe;
            ckAtivo.Checked = viewModel.IsAtivo;
            tbNome.TextChanged += (s, e) => viewModel.Nome = tbNome.Text;
            cbClasse.SelectedIndexChanged += (s, e) => viewModel.Classe = (string)cbClasse.SelectedItem;
            ckAtivo.CheckedChanged += (s, e) => viewModel.IsAtivo = ckAtivo.Checked;
            // The rows are built before the ViewModel's events are hooked; conta and comErro fill
            // both dictionaries while building them.
            MontaCampos(btOk_Click,
                ("Nome", comErro(nameof(viewModel.Nome), tbNome)),
                ("Classe", cbClasse),
                (string.Empty, ckAtivo),
                ("Conta de estoque", conta("ContaDeEstoque", nameof(viewModel.NomeDaContaDeEstoque), () => viewModel.NomeDaContaDeEstoque, c => viewModel.ContaDeEstoque = c)),
                ("Conta de custo/despesa", conta("ContaDeCusto", nameof(viewModel.NomeDaContaDeCusto), () => viewModel.NomeDaContaDeCusto, c => viewModel.ContaDeCusto = c)),
                ("Conta de mercadorias a receber", conta("ContaDeMercadoriasAReceber", nameof(viewModel.NomeDaContaDeMercadoriasAReceber), () => viewModel.NomeDaContaDeMercadoriasAReceber, c => viewModel.ContaDeMercadoriasAReceber = c)),
                ("Conta de transferências", conta("ContaDeTransferencias", nameof(viewModel.NomeDaContaDeTransferencias), () => viewModel.NomeDaContaDeTransferencias, c => viewModel.ContaDeTransferencias = c)));

            // mostraErro skips properties that have no label, so their errors are not displayed.
            viewModel.ErrorsChanged += (s, e) => mostraErro(e.PropertyName);
            viewModel.PropertyChanged += (s, e) =>
            {
                // Only account-name properties have a refresh action; every other property change
                // is ignored here.
                if (atualizacoesDasContas.TryGetValue(e.PropertyName, out var atualiza))
                    atualiza();
            };
            // AcceptButton is typed as IButtonControl, hence the cast; disabling it blocks saving
            // in consultation mode.
            if (isModoConsulta)
                foreach (var campo in new Control[] { tbNome, cbClasse, ckAtivo, (Control)AcceptButton }.Concat(contas))
                    campo.Enabled = false;
        }

        /// <summary>
        /// An account's name, with a button that picks the account and one that clears it; its
        /// errors show beside the name.
        /// </summary>
        private Control conta(string nome, string propriedadeDoNome, Func<string> nomeDaConta, Action<ContaContabilDTO> atribui)
        {
            // The box is read-only, so the account changes only through the two buttons. Its text
            // is refreshed from nomeDaConta whenever the ViewModel raises the name property.
            var tbConta = new TextBox { Name = "tb" + nome, Width = 300, ReadOnly = true, Text = nomeDaConta() };
            var btSeleciona = new Button { Name = "bt" + nome, Text = "...", Width = 30 };
            var btLimpa = new Button { Name = "btLimpa" + nome, Text = "x", Width = 30 };
            btSeleciona.Click += (s, e) =>
            {
                var selecionada = SelecionaContaContabil(false);
                // A null result, meaning nothing was chosen, leaves the account as it was.
                if (selecionada != null)
                    atribui(selecionada);
            };
            // Clearing passes null to the ViewModel's setter for this account.
            btLimpa.Click += (s, e) => atribui(null);
            // The action is registered under the name property, such as NomeDaContaDeEstoque,
            // rather than the account property, because the name is what the box shows.
            atualizacoesDasContas[propriedadeDoNome] = () => tbConta.Text = nomeDaConta();
            var linha = comErro(propriedadeDoNome, tbConta, btSeleciona, btLimpa);
            contas.Add(linha);
            return linha;
        }

        /// <summary>
        /// The field's controls in a row, followed by the error of the ViewModel's property.
        /// </summary>
        private Control comErro(string propriedade, params Control[] controles)
        {
            var linha = new FlowLayoutPanel { AutoSize = true, Margin = Padding.Empty };
            linha.Controls.AddRange(controles);
            // The label name drops the first two letters of the first control's name, so tbNome
            // gives lbErroNome and tbContaDeEstoque gives lbErroContaDeEstoque. Assigning into
            // erros replaces any earlier label for the same property.
            linha.Controls.Add(erros[propriedade] = new Label { Name = "lbErro" + controles[0].Name.Substring(2), AutoSize = true, ForeColor = System.Drawing.Color.Red, Anchor = AnchorStyles.Left });
            return linha;
        }

        private void mostraErro(string propriedade)
        {
            // Only the property's first error is shown; when it has none, FirstOrDefault gives
            // null and the label shows blank.
            if (erros.TryGetValue(propriedade, out var erro))
                erro.Text = viewModel.GetErrors(propriedade).Cast<string>().FirstOrDefault();
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            var isSalvo = viewModel.SalvaGrupo();
            // Every label is refreshed after the save attempt, so all of them match the
            // ViewModel's errors whichever events were raised.
            foreach (var propriedade in erros.Keys)
                mostraErro(propriedade);
            // On a failed save the dialog stays open with the flagged fields marked.
            if (isSalvo)
                DialogResult = DialogResult.OK;
        }
    }
}
