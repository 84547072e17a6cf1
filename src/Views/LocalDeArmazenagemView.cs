/*
 * Fills every control once from LocalDeArmazenagemViewModel, and only then subscribes the change
 * handlers, so the initial fill never writes back into the ViewModel. From then on each field
 * flows from control to ViewModel. Changes flow back from ViewModel to control only for the three
 * properties handled in PropertyChanged. For the user list, the form keeps the list that
 * viewModel.Usuarios returned, flips Selected on its items, and reassigns the selected ids. "No
 * business unit" is represented by a private blank entry that maps to a null id.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DataTransfer.DTO;
using Domain.selectable;
using GRBase.generico;
using PelviZa.ViewModels;

namespace PelviZa.Views
{
    /// <summary>
    /// Location dialog over LocalDeArmazenagemViewModel: each field writes into the ViewModel as
    /// it changes, the fields follow the ViewModel's visibility flags, and the ticked users become
    /// the authorised ones. OK saves; the ViewModel closes the dialog when the save succeeds.
    /// </summary>
    public class LocalDeArmazenagemView : GenericFormModal
    {
        /// <summary>
        /// This static blank entry is compared by reference in the unit handler. Its empty Nome
        /// shows as a blank line in the list.
        /// </summary>
        private static readonly UnidadeDeNegocioDTO nenhuma = new UnidadeDeNegocioDTO { Nome = string.Empty };
        private readonly LocalDeArmazenagemViewModel viewModel;
        /// <summary>
        /// This holds the list read from viewModel.Usuarios in the constructor. ItemCheck indexes
        /// it by position.
        /// </summary>
        private readonly ExtendedSelectableList usuarios;
        private readonly ComboBox cbEmpresa = new ComboBox { Name = "cbEmpresa", Width = 300, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = nameof(EmpresaDTO.Nome) };
        private readonly ComboBox cbUnidadeDeNegocio = new ComboBox { Name = "cbUnidadeDeNegocio", Width = 300, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = nameof(UnidadeDeNegocioDTO.Nome) };
        private readonly TextBox tbNome = new TextBox { Name = "tbNome", Width = 300 };
        private readonly TextBox tbInscricaoEstadual = new TextBox { Name = "tbInscricaoEstadual", Width = 150 };
        private readonly CheckBox ckArmazenaGraos = new CheckBox { Name = "ckArmazenaGraos", Text = "Armazena grãos", AutoSize = true };
        private readonly CheckBox ckArmazenaInsumos = new CheckBox { Name = "ckArmazenaInsumos", Text = "Armazena insumos", AutoSize = true };
        private readonly CheckBox ckArmazenaCombustivel = new CheckBox { Name = "ckArmazenaCombustivel", Text = "Armazena combustível", AutoSize = true };
        private readonly CheckBox ckArmazenaRacoes = new CheckBox { Name = "ckArmazenaRacoes", Text = "Armazena rações", AutoSize = true };
        private readonly CheckBox ckArmazenaEmbalagens = new CheckBox { Name = "ckArmazenaEmbalagens", Text = "Armazena embalagens", AutoSize = true };
        private readonly CheckBox ckCalculaCustosDeArmazenagem = new CheckBox { Name = "ckCalculaCustosDeArmazenagem", Text = "Calcula custos de armazenagem", AutoSize = true };
        private readonly TextBox tbCodigoNuntec = new TextBox { Name = "tbCodigoNuntec", Width = 100 };
        /// <summary>
        /// CheckOnClick ticks an item on a single click instead of needing a second click.
        /// </summary>
        private readonly CheckedListBox clbUsuarios = new CheckedListBox { Name = "clbUsuarios", Width = 300, Height = 120, CheckOnClick = true, DisplayMember = nameof(SelectableItem.Caption) };
        private readonly Label lbUsuariosAutorizados = new Label { Name = "lbUsuariosAutorizados", AutoSize = true, MaximumSize = new System.Drawing.Size(300, 0) };

        public LocalDeArmazenagemView(LocalDeArmazenagemDTO local)
        {
            viewModel = new LocalDeArmazenagemViewModel(this, local);
            usuarios = viewModel.Usuarios;
            Text = "Local de armazenagem";

            cbEmpresa.Items.AddRange(viewModel.Empresas.ToArray());
            // FirstOrDefault yields null when no company has IdEmpresa, for example a new
            // location, which leaves the combo box empty.
            cbEmpresa.SelectedItem = viewModel.Empresas.FirstOrDefault(e => e.Id == viewModel.IdEmpresa);
            // The blank entry is added first, so it sits at the top of the list.
            cbUnidadeDeNegocio.Items.Add(nenhuma);
            cbUnidadeDeNegocio.Items.AddRange(viewModel.UnidadesDeNegocio.ToArray());
            // A null IdUnidadeDeNegocio, or an id not among the units, selects the blank entry.
            cbUnidadeDeNegocio.SelectedItem = viewModel.UnidadesDeNegocio.FirstOrDefault(u => u.Id == viewModel.IdUnidadeDeNegocio) ?? nenhuma;
            tbNome.Text = viewModel.Nome;
            tbInscricaoEstadual.Text = viewModel.InscricaoEstadual;
            ckArmazenaGraos.Checked = viewModel.ArmazenaGraos;
            ckArmazenaInsumos.Checked = viewModel.ArmazenaInsumos;
            ckArmazenaCombustivel.Checked = viewModel.ArmazenaCombustivel;
            ckArmazenaRacoes.Checked = viewModel.ArmazenaRacoes;
            ckArmazenaEmbalagens.Checked = viewModel.ArmazenaEmbalagens;
            ckCalculaCustosDeArmazenagem.Checked = viewModel.CalculaCustosDeArmazenagem;
            tbCodigoNuntec.Text = viewModel.CodigoNuntec;
            // Users are added in the same order as usuarios, so ItemCheck's e.Index points at the
            // same item in both.
            foreach (var usuario in usuarios)
                clbUsuarios.Items.Add(usuario, usuario.Selected);
            lbUsuariosAutorizados.Text = viewModel.NomesDosUsuariosAutorizados;

            // Only these four controls follow visibility flags here. Of them, only the
            // storage-cost box is updated again later, through PropertyChanged.
            ckArmazenaGraos.Visible = viewModel.IsArmazenaGraosVisivel;
            ckArmazenaRacoes.Visible = viewModel.IsArmazenaRacoesVisivel;
            ckCalculaCustosDeArmazenagem.Visible = viewModel.IsCalculaCustosDeArmazenagemVisivel;
            tbCodigoNuntec.Visible = viewModel.IsCodigoNuntecVisivel;

            // An empty selection sends 0 to IdEmpresa.
            cbEmpresa.SelectedIndexChanged += (s, e) => viewModel.IdEmpresa = ((EmpresaDTO)cbEmpresa.SelectedItem)?.Id ?? 0;
            // The blank entry sends null. Any real unit sends its Id.
            cbUnidadeDeNegocio.SelectedIndexChanged += (s, e) => viewModel.IdUnidadeDeNegocio = cbUnidadeDeNegocio.SelectedItem == nenhuma ? null : ((UnidadeDeNegocioDTO)cbUnidadeDeNegocio.SelectedItem)?.Id;
            // The ViewModel gets the trimmed name, while the box keeps what was typed; "  Silo 1 "
            // is stored as "Silo 1". The state registration is trimmed the same way, but the
            // Nuntec code is passed as typed.
            tbNome.TextChanged += (s, e) => viewModel.Nome = tbNome.Text.Trim();
            tbInscricaoEstadual.TextChanged += (s, e) => viewModel.InscricaoEstadual = tbInscricaoEstadual.Text.Trim();
            ckArmazenaGraos.CheckedChanged += (s, e) => viewModel.ArmazenaGraos = ckArmazenaGraos.Checked;
            ckArmazenaInsumos.CheckedChanged += (s, e) => viewModel.ArmazenaInsumos = ckArmazenaInsumos.Checked;
            ckArmazenaCombustivel.CheckedChanged += (s, e) => viewModel.ArmazenaCombustivel = ckArmazenaCombustivel.Checked;
            ckArmazenaRacoes.CheckedChanged += (s, e) => viewModel.ArmazenaRacoes = ckArmazenaRacoes.Checked;
            ckArmazenaEmbalagens.CheckedChanged += (s, e) => viewModel.ArmazenaEmbalagens = ckArmazenaEmbalagens.Checked;
            ckCalculaCustosDeArmazenagem.CheckedChanged += (s, e) => viewModel.CalculaCustosDeArmazenagem = ckCalculaCustosDeArmazenagem.Checked;
            tbCodigoNuntec.TextChanged += (s, e) => viewModel.CodigoNuntec = tbCodigoNuntec.Text;
            // ItemCheck fires before the check state changes, so the handler uses e.NewValue
            // rather than the control's checked items.
            clbUsuarios.ItemCheck += (s, e) =>
            {
                usuarios[e.Index].Selected = e.NewValue == CheckState.Checked;
                // After each tick, the whole id set is reassigned from usuarios.
                viewModel.IdsUsuariosAutorizados = usuarios.SelectedIds();
            };
            // Setting Checked here raises CheckedChanged, which writes the same value back. The
            // CheckBox raises it only when the value actually changes, so this does not loop.
            viewModel.PropertyChanged += (s, e) =>
            {
                switch (e.PropertyName)
                {
                    case nameof(viewModel.CalculaCustosDeArmazenagem): ckCalculaCustosDeArmazenagem.Checked = viewModel.CalculaCustosDeArmazenagem; break;
                    case nameof(viewModel.IsCalculaCustosDeArmazenagemVisivel): ckCalculaCustosDeArmazenagem.Visible = viewModel.IsCalculaCustosDeArmazenagemVisivel; break;
                    case nameof(viewModel.NomesDosUsuariosAutorizados): lbUsuariosAutorizados.Text = viewModel.NomesDosUsuariosAutorizados; break;
                }
            };

            // The OK handler is viewModel.Salva.
            MontaCampos((s, e) => viewModel.Salva(),
                ("Empresa", cbEmpresa),
                ("Unidade de negócio", cbUnidadeDeNegocio),
                ("Nome", tbNome),
                ("Inscrição estadual", tbInscricaoEstadual),
                (string.Empty, ckArmazenaGraos),
                (string.Empty, ckArmazenaInsumos),
                (string.Empty, ckArmazenaCombustivel),
                (string.Empty, ckArmazenaRacoes),
                (string.Empty, ckArmazenaEmbalagens),
                (string.Empty, ckCalculaCustosDeArmazenagem),
                ("Código Nuntec", tbCodigoNuntec),
                ("Usuários autorizados", clbUsuarios),
                (string.Empty, lbUsuariosAutorizados));
        }
    }
}
