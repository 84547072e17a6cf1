/*
 * Lists the service orders, ordered by Id, in a checked list. On OK it keeps the chosen ones in
 * OrdensSelecionadas, which stays null until then. With isMultiplo the ticked orders are taken;
 * otherwise a click only selects a row, and the one selected order is taken.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataTransfer.Proxy;
using GRBase.generico;

namespace GRBase.selecao
{
    /// <summary>
    /// Picks service orders: the ticked ones when multiple, else the current one. OK keeps them in
    /// OrdensSelecionadas.
    /// </summary>
    public class FSelecionaOrdemDeServico : GenericFormModal
    {
        private readonly bool isMultiplo;
        private readonly CheckedListBox clbOrdens = new CheckedListBox { Name = "clbOrdens", Width = 560, Height = 300, CheckOnClick = true };

        public FSelecionaOrdemDeServico(List<OrdemDeServicoProxy> ordens, bool isMultiplo)
        {
            this.isMultiplo = isMultiplo;
            Text = "Selecionar ordens de serviço";
            foreach (var ordem in ordens.OrderBy(o => o.Id))
                clbOrdens.Items.Add(new OpcaoDeOrdem(ordem));
            // This replaces the initialiser's true. In single mode a click selects without
            // ticking, because confirma then reads SelectedItem and not the ticks.
            clbOrdens.CheckOnClick = isMultiplo;
            MontaCampos((s, e) => confirma(), ("Ordens", clbOrdens));
        }

        public List<OrdemDeServicoProxy> OrdensSelecionadas { get; private set; }

        private void confirma()
        {
            // If nothing is selected in single mode, the array holds one null, which Where drops.
            // OK then still closes, with an empty list.
            var opcoes = isMultiplo ? clbOrdens.CheckedItems.Cast<OpcaoDeOrdem>() : new[] { clbOrdens.SelectedItem as OpcaoDeOrdem }.Where(o => o != null);
            OrdensSelecionadas = opcoes.Select(o => o.Ordem).ToList();
            DialogResult = DialogResult.OK;
        }

        private class OpcaoDeOrdem
        {
            public OpcaoDeOrdem(OrdemDeServicoProxy ordem) => Ordem = ordem;

            public OrdemDeServicoProxy Ordem { get; }

            /// <summary>
            /// This is the text each row shows: the area with grouped thousands and two decimals in
            /// the current culture, and the date as day/month/year.
            /// </summary>
            public override string ToString() => $"OS {Ordem.Id} de {Ordem.DataDeEmissao:dd/MM/yyyy} - {Ordem.NomeDaCultura} - talhões {Ordem.CodigosDosTalhoes} - {Ordem.AreaTotal:#,##0.00} ha - {Ordem.Situacao}";
        }
    }
}
