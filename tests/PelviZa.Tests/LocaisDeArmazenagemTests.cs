/*
 * Covers the storage-location list view model, its real edit dialog and the server's rules for
 * locations. Tela.EditaLocal opens LocalDeArmazenagemView on the given DTO, runs the test's
 * Preenche while the dialog is open, confirms it and then disposes it. Any check on the dialog
 * must therefore happen inside Preenche. Tests read the loaded rows in Detalhes and address them
 * by index through Indice. Service tests call Estoques.SalvaLocalDeArmazenagem directly and
 * compare the exception message.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DataTransfer.DTO;
using Facilities.classes;
using PelviZa.Interfaces;
using PelviZa.ViewModels;
using PelviZa.Views;
using WebserviceClients.Services;
using Xunit;

namespace PelviZa.Tests
{
    public class LocaisDeArmazenagemTests : ComServidor
    {
        /// <summary>
        /// Opens the real location dialog, lets the test fill it, and confirms it.
        /// </summary>
        private class Tela : TelaDeTeste, ILocaisDeArmazenagemView
        {
            public Action<Form> Preenche;

            public bool EditaLocal(LocalDeArmazenagemDTO local)
            {
                using (var dialogo = new LocalDeArmazenagemView(local))
                {
                    Preenche(dialogo);
                    return ConfirmaDialogo(dialogo);
                }
            }
        }

        private readonly Tela tela = new Tela();

        private LocaisDeArmazenagemViewModel Lista()
        {
            var viewModel = new LocaisDeArmazenagemViewModel(tela);
            viewModel.AtualizaView();
            return viewModel;
        }

        /// <summary>
        /// FindIndex gives -1 when the name is absent, which the delete tests assert.
        /// </summary>
        private static int Indice(LocaisDeArmazenagemViewModel viewModel, string nome) => viewModel.Detalhes.ToList().FindIndex(l => l.Nome == nome);

        /// <summary>
        /// Combo items are read through their Nome property by reflection; Single throws if no item
        /// or several items carry the name.
        /// </summary>
        private static void Escolhe(ComboBox combo, string nome) => combo.SelectedItem = combo.Items.Cast<object>().Single(o => (string)o.GetType().GetProperty("Nome").GetValue(o) == nome);

        [Fact]
        public void ListaOsLocaisComEmpresaEUnidade()
        {
            var viewModel = Lista();

            var local = viewModel.Detalhes.Single(l => l.Nome == "ARMAZÉM DE GRÃOS");
            // Yes/no flags arrive as "Sim" or "Não" text in the detail row.
            Assert.Equal(new[] { "Fazenda Rio Verde", "Retiro Rio Verde", "Sim", "Sim" }, new[] { local.NomeDaEmpresa, local.NomeDaUnidade, local.ArmazenaGraos, local.CalculaCustosDeArmazenagem });
            Assert.True(viewModel.ArmazenaGraosVisivel);
            Assert.False(viewModel.IsCodigoNuntecVisivel);
        }

        [Fact]
        public void IncluiEAlteraUmLocalComDoisUsuariosAutorizados()
        {
            tela.Preenche = dialogo =>
            {
                Escolhe(TelaDeTeste.Campo<ComboBox>(dialogo, "cbEmpresa"), "Fazenda Rio Verde");
                Escolhe(TelaDeTeste.Campo<ComboBox>(dialogo, "cbUnidadeDeNegocio"), "Retiro Rio Verde");
                TelaDeTeste.Campo<TextBox>(dialogo, "tbNome").Text = "GALPÃO DE SEMENTES";
                TelaDeTeste.Campo<CheckBox>(dialogo, "ckArmazenaInsumos").Checked = true;
                var usuarios = TelaDeTeste.Campo<CheckedListBox>(dialogo, "clbUsuarios");
                // Administrador is already checked before Comprador is added; the label joins the
                // checked names with a comma.
                usuarios.SetItemChecked(usuarios.FindStringExact("Comprador"), true);
                // This assert runs while the dialog is still open, since Tela disposes it after
                // confirming.
                Assert.Equal("Administrador, Comprador", TelaDeTeste.Campo<Label>(dialogo, "lbUsuariosAutorizados").Text);
            };
            Lista().IncluiLocal();
            var viewModel = Lista();
            // The edit changes only the name; the asserts show that company, unit, the insumos
            // flag and the users survive it.
            tela.Preenche = dialogo => TelaDeTeste.Campo<TextBox>(dialogo, "tbNome").Text = "GALPÃO DE SEMENTES 2";
            viewModel.AlteraLocal(Indice(viewModel, "GALPÃO DE SEMENTES"));

            var local = Lista().Detalhes.Single(l => l.Nome == "GALPÃO DE SEMENTES 2").Local;
            Assert.Equal(new[] { "Fazenda Rio Verde", "Retiro Rio Verde", "Sim" }, new[] { local.NomeDaEmpresa, local.NomeDaUnidadeDeNegocio, local.ArmazenaInsumos ? "Sim" : "Não" });
            // The ids are sorted first so the assert does not depend on their stored order; 1 and
            // 3 are the two authorized users.
            Assert.Equal(new[] { 1, 3 }, local.IdsUsuariosAutorizados.OrderBy(i => i));
            Assert.Empty(tela.Mensagens);
        }

        [Fact]
        public void ExcluiUmLocalSemMovimentos()
        {
            var viewModel = Lista();

            viewModel.ExcluiLocal(Indice(viewModel, "DEPÓSITO RIO VERDE"));

            Assert.Equal(-1, Indice(Lista(), "DEPÓSITO RIO VERDE"));
            Assert.Empty(tela.Mensagens);
        }

        [Fact]
        public void RecusaExcluirUmLocalComEstoque()
        {
            var viewModel = Lista();

            viewModel.ExcluiLocal(Indice(viewModel, "ALMOXARIFADO CENTRAL"));

            Assert.Equal(new[] { "O local ALMOXARIFADO CENTRAL possui movimentações de estoque e não pode ser excluído!" }, tela.Mensagens);
            Assert.NotEqual(-1, Indice(Lista(), "ALMOXARIFADO CENTRAL"));
        }

        [Theory]
        [InlineData(0, "GALPÃO", null, "Empresa não informada!")]
        [InlineData(1, " ", null, "Nome não informado!")]
        [InlineData(1, "GALPÃO", 7, "Código Nuntec já utilizado!")]
        public void OServidorRecusaOLocalForaDasRegras(int idEmpresa, string nome, int? codigoNuntec, string mensagem)
        {
            // TULHA takes code 7 first so that the third case collides with it; the first two
            // cases carry no code and fail on company 0 and on a name made of a single blank.
            Estoques.SalvaLocalDeArmazenagem(Login.SessionId, new LocalDeArmazenagemDTO { IdEmpresa = 1, Nome = "TULHA", CodigoNuntec = 7 });
            var local = new LocalDeArmazenagemDTO { IdEmpresa = idEmpresa, Nome = nome, CodigoNuntec = codigoNuntec };

            var ex = Assert.Throws<Exception>(() => Estoques.SalvaLocalDeArmazenagem(Login.SessionId, local));

            Assert.Equal(mensagem, ex.Message);
        }
    }
}
