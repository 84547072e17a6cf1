/*
 * Shows a service order read-only: labels for its fields and a grid bound to its inputs, after
 * which AplicaModoConsultaComFechar locks the dialog.
 */
using System.Linq;
using System.Windows.Forms;
using DataTransfer.DTO;
using GRBase.generico;
using GRBase.grid;
using Infra.Type;

namespace PelviZa.Views
{
    /// <summary>
    /// A service order, to be seen only: its date, culture, plots, area, situation, operators and
    /// the inputs it needs from stock.
    /// </summary>
    public class OrdemDeServicoView : GenericFormModal
    {
        public OrdemDeServicoView(OrdemDeServicoDTO ordem)
        {
            Text = $"Ordem de serviço {ordem.Id}";
            // The empty editable-column list leaves every grid column read-only.
            var gridInsumos = Grade.CriaEditavel("gridInsumos", 500, 100, new string[0],
                Grade.Coluna(nameof(OrdemDeServicoDTO.Insumo.NomeDoItem), "Insumo"),
                Grade.Coluna(nameof(OrdemDeServicoDTO.Insumo.NomeDaUnidade), "Unidade"),
                Grade.Coluna(nameof(OrdemDeServicoDTO.Insumo.QuantidadeTotal), "Quantidade", "#,##0.###"));
            gridInsumos.DataSource = new ExtendedBindingList<OrdemDeServicoDTO.Insumo>(ordem.Insumos);
            // No save action is given because this dialog never saves anything.
            MontaCampos(null,
                ("Número", Rotulo(ordem.Id.ToString())),
                ("Emissão", Rotulo($"{ordem.DataDeEmissao:dd/MM/yyyy}")),
                ("Cultura", Rotulo(ordem.NomeDaCultura)),
                ("Talhões", Rotulo(ordem.CodigosDosTalhoes)),
                ("Área total (ha)", Rotulo($"{ordem.AreaTotal:#,##0.00}")),
                ("Situação", Rotulo(ordem.Situacao)),
                ("Operadores", Rotulo(string.Join(", ", ordem.Operadores.Select(o => o.Nome)))),
                ("Insumos", gridInsumos));
            AplicaModoConsultaComFechar();
        }
    }
}
