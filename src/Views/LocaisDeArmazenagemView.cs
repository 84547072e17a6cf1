/*
 * Builds the storage-location list and passes the form to LocaisDeArmazenagemViewModel. Through
 * ILocaisDeArmazenagemView, the ViewModel can call EditaLocal, which opens LocalDeArmazenagemView
 * modally. Buttons forward to the ViewModel, and the row-bound ones pass the grid's selected
 * index. Column visibility is set only on Load, from the ViewModel's flags; Atualizar reruns
 * AtualizaView without revisiting the columns.
 */
using System.Windows.Forms;
using DataTransfer.DTO;
using GRBase.generico;
using GRBase.grid;
using PelviZa.Interfaces;
using PelviZa.ViewModels;

namespace PelviZa.Views
{
    /// <summary>
    /// Screen "Locais de armazenagem": lists the locations, with the grain, storage-cost and
    /// Nuntec columns shown as the parameters say, and opens the location dialog to include or
    /// alter one (Ins, F2, Del, F5 and double-click as shortcuts).
    /// </summary>
    public class LocaisDeArmazenagemView : GenericFormChild, ILocaisDeArmazenagemView
    {
        private readonly LocaisDeArmazenagemViewModel viewModel;
        private readonly Button btIncluir = new Button { Name = "btIncluir", Text = "Incluir" };
        private readonly Button btAlterar = new Button { Name = "btAlterar", Text = "Alterar" };
        private readonly Button btExcluir = new Button { Name = "btExcluir", Text = "Excluir" };
        private readonly Button btAtualizar = new Button { Name = "btAtualizar", Text = "Atualizar" };
        private readonly DataGridView gridLocais = Grade.Cria("gridLocais");

        public LocaisDeArmazenagemView()
        {
            Text = "Locais de armazenagem";
            Width = 1000;
            Height = 480;
            // The first argument of each column is its Name. AtribuiDataSources looks up
            // ArmazenaGraos, CalculaCustosDeArmazenagem and CodigoNuntec by that Name.
            gridLocais.Columns.AddRange(
                Grade.Coluna("Nome", "Nome"),
                Grade.Coluna("NomeDaEmpresa", "Empresa"),
                Grade.Coluna("NomeDaUnidade", "Unidade de negócio"),
                Grade.Coluna("ArmazenaGraos", "Grãos"),
                Grade.Coluna("ArmazenaInsumos", "Insumos"),
                Grade.Coluna("ArmazenaCombustivel", "Combustível"),
                Grade.Coluna("ArmazenaRacoes", "Rações"),
                Grade.Coluna("ArmazenaEmbalagens", "Embalagens"),
                Grade.Coluna("CalculaCustosDeArmazenagem", "Calcula custos de armazenagem"),
                Grade.Coluna("CodigoNuntec", "Código Nuntec"));
            MontaLista(gridLocais, btIncluir, btAlterar, btExcluir, btAtualizar);

            viewModel = new LocaisDeArmazenagemViewModel(this);
            btIncluir.Click += (s, e) => viewModel.IncluiLocal();
            btAlterar.Click += (s, e) => viewModel.AlteraLocal(Grade.IndiceSelecionado(gridLocais));
            btExcluir.Click += (s, e) => viewModel.ExcluiLocal(Grade.IndiceSelecionado(gridLocais));
            btAtualizar.Click += (s, e) => viewModel.AtualizaView();
            // Header double-clicks (RowIndex -1) are skipped. A row double-click acts like
            // Alterar.
            gridLocais.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) btAlterar.PerformClick(); };
            AtribuiAtalhos((Keys.Insert, btIncluir), (Keys.F2, btAlterar), (Keys.Delete, btExcluir), (Keys.F5, btAtualizar));
            Load += (s, e) => AtribuiDataSources();
        }

        public override void AtribuiDataSources()
        {
            // The refresh runs first, so the flags and Detalhes are read after it.
            viewModel.AtualizaView();
            // The string indexer returns null for an unknown name, so renaming one of these
            // columns above makes this line throw.
            gridLocais.Columns["ArmazenaGraos"].Visible = viewModel.ArmazenaGraosVisivel;
            gridLocais.Columns["CalculaCustosDeArmazenagem"].Visible = viewModel.CalculaCustosDeArmazenagemVisivel;
            gridLocais.Columns["CodigoNuntec"].Visible = viewModel.IsCodigoNuntecVisivel;
            gridLocais.DataSource = viewModel.Detalhes;
        }

        public bool EditaLocal(LocalDeArmazenagemDTO local)
        {
            // The dialog is disposed on close, and the method reports true only for OK.
            using (var view = new LocalDeArmazenagemView(local))
                return view.ShowDialog(this) == DialogResult.OK;
        }
    }
}
