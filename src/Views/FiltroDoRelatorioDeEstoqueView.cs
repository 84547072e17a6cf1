/*
 * Edits a FiltroDoRelatorioDeEstoqueDTO in place. The constructor ticks each permitted location
 * and each group whose Id the filter already holds, and OK reads the ticked items back as lists of
 * Ids. OK also stores both options and both Id lists as preferences. Any failure during that is
 * shown as a message and keeps the dialog open.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DataTransfer.DTO;
using Facilities.Caches;
using Facilities.classes;
using GRBase.generico;

namespace PelviZa.Views
{
    /// <summary>
    /// Filter of the stock reports: the reference date, the permitted locations and the groups
    /// ticked, and the two options. OK writes them into the filter and keeps all but the date as
    /// the user's preferences, which the reports start from.
    /// </summary>
    public class FiltroDoRelatorioDeEstoqueView : GenericFormModal
    {
        private readonly FiltroDoRelatorioDeEstoqueDTO filtro;
        private readonly DateTimePicker dtpDataReferencia = new DateTimePicker { Name = "dtpDataReferencia", Format = DateTimePickerFormat.Short, Width = 120 };
        /// <summary>
        /// The list items are the cached DTOs themselves, displayed by Nome, and OK casts the
        /// checked ones back to read their Id.
        /// </summary>
        private readonly CheckedListBox clbLocais = new CheckedListBox { Name = "clbLocais", Width = 300, Height = 110, CheckOnClick = true, DisplayMember = "Nome" };
        private readonly CheckedListBox clbGrupos = new CheckedListBox { Name = "clbGrupos", Width = 300, Height = 110, CheckOnClick = true, DisplayMember = "Nome" };
        private readonly CheckBox ckListarItensSemSaldo = new CheckBox { Name = "ckListarItensSemSaldo", Text = "Listar itens sem saldo", AutoSize = true };
        private readonly CheckBox ckIncluirComprasAReceber = new CheckBox { Name = "ckIncluirComprasAReceber", Text = "Incluir compras a receber", AutoSize = true };

        public FiltroDoRelatorioDeEstoqueView(FiltroDoRelatorioDeEstoqueDTO filtro)
        {
            this.filtro = filtro;
            Text = "Filtro do relatório de estoque";
            dtpDataReferencia.Value = filtro.DataReferencia;
            // Only permitted locations are offered, so an Id in the filter outside that set is
            // dropped when OK rebuilds the list from the checked items.
            foreach (var local in Cache.LocalDeArmazenagemCache.LocaisPermitidos)
                clbLocais.Items.Add(local, filtro.IdsLocaisDeArmazenagem.Contains(local.Id));
            foreach (var grupo in Cache.GrupoDeEstoqueCache.Grupos)
                clbGrupos.Items.Add(grupo, filtro.IdsGruposDeEstoque.Contains(grupo.Id));
            ckListarItensSemSaldo.Checked = filtro.IsListarItensSemSaldo;
            ckIncluirComprasAReceber.Checked = filtro.IsIncluirComprasAReceber;
            MontaCampos(btOk_Click,
                ("Data de referência", dtpDataReferencia),
                ("Locais", clbLocais),
                ("Grupos", clbGrupos),
                (string.Empty, ckListarItensSemSaldo),
                (string.Empty, ckIncluirComprasAReceber));
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            try
            {
                // .Date removes the picker's time of day, so the reference date is always at
                // midnight.
                filtro.DataReferencia = dtpDataReferencia.Value.Date;
                filtro.IdsLocaisDeArmazenagem = clbLocais.CheckedItems.Cast<LocalDeArmazenagemDTO>().Select(l => l.Id).ToList();
                filtro.IdsGruposDeEstoque = clbGrupos.CheckedItems.Cast<GrupoDeEstoqueDTO>().Select(g => g.Id).ToList();
                filtro.IsListarItensSemSaldo = ckListarItensSemSaldo.Checked;
                filtro.IsIncluirComprasAReceber = ckIncluirComprasAReceber.Checked;
                // The preferences are written one after another. If a later call throws, the
                // filter and the earlier preferences are already changed, and the dialog stays
                // open.
                Login.SetPreferencia("LISTAR_ITENS_SEM_SALDO", filtro.IsListarItensSemSaldo);
                Login.SetPreferencia("INCLUIR_COMPRAS_A_RECEBER", filtro.IsIncluirComprasAReceber);
                // The Id lists are stored as comma-joined text; for example, Ids 3 and 7 become
                // "3,7".
                Login.SetPreferencia("IDS_LOCAIS_DE_ARMAZENAGEM", string.Join(",", filtro.IdsLocaisDeArmazenagem));
                Login.SetPreferencia("IDS_GRUPOS_DE_ESTOQUE", string.Join(",", filtro.IdsGruposDeEstoque));
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                showMessage(ex);
            }
        }
    }
}
