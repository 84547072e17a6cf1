/*
 * Exercises the stock-group list and its real edit dialog against the test server. Each test
 * builds GruposDeEstoqueViewModel on the Tela below, whose EditaGrupo opens a Dialogo, runs the
 * test's Preenche on it and confirms it. The dialog's account button is answered by
 * Dialogo.SelecionaItem, which picks the account by its classification code, so a test only sets a
 * name and a code. The last opened dialog stays in Tela.Aberto after the call, so failing cases
 * can read its error labels. Other tests call the service directly to check the server's own
 * rules, or delete groups through the view model and check the messages it reports.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DataTransfer.DTO;
using Domain.selectable;
using Facilities.classes;
using PelviZa.Interfaces;
using PelviZa.ViewModels;
using PelviZa.Views;
using WebserviceClients.Services;
using Xunit;

namespace PelviZa.Tests
{
    public class GruposDeEstoqueTests : ComServidor
    {
        /// <summary>
        /// The real group dialog, whose account picker answers the account of the classification
        /// the test names.
        /// </summary>
        private class Dialogo : GrupoDeEstoqueView
        {
            /// <summary>
            /// Classification code that the next account pick must match; ContaDeEstoque sets it
            /// just before clicking the button.
            /// </summary>
            public string Classificacao;

            public Dialogo(GrupoDeEstoqueDTO grupo) : base(grupo, false) { }

            /// <summary>
            /// Single needs exactly one caption starting with the code plus a space, and throws on
            /// no match or several. The space keeps a shorter code from matching a longer one, so
            /// "4.1.0" would not match "4.1.01 - CUSTO DE PRODUÇÃO AGRÍCOLA (401)".
            /// </summary>
            public override SelectableItem SelecionaItem(string titulo, ExtendedSelectableList opcoes) => opcoes.Single(o => o.Caption.StartsWith(Classificacao + " "));
        }

        private class Tela : TelaDeTeste, IGruposDeEstoqueView
        {
            /// <summary>
            /// Each test sets this before the view model opens a dialog; it is called unguarded, so
            /// leaving it unset makes EditaGrupo throw.
            /// </summary>
            public Action<Dialogo> Preenche;
            public Dialogo Aberto;

            public bool EditaGrupo(GrupoDeEstoqueDTO grupo, bool isModoConsulta)
            {
                // An earlier dialog is released only when a new one opens; the latest is kept
                // undisposed so asserts can inspect it after the view model returns.
                Aberto?.Dispose();
                Aberto = new Dialogo(grupo);
                Preenche(Aberto);
                return ConfirmaDialogo(Aberto);
            }
        }

        private readonly Tela tela = new Tela();

        private static void ContaDeEstoque(Dialogo dialogo, string classificacao)
        {
            dialogo.Classificacao = classificacao;
            // The code must be stored first, since the click runs the account picker that reads
            // it.
            TelaDeTeste.Clica(dialogo, "btContaDeEstoque");
        }

        private GruposDeEstoqueViewModel Lista()
        {
            var viewModel = new GruposDeEstoqueViewModel(tela);
            // Grupos is queried only after AtualizaView, so each call gives a freshly loaded list.
            viewModel.AtualizaView();
            return viewModel;
        }

        /// <summary>
        /// Position in the loaded list, because the view model's commands take an index; FindIndex
        /// gives -1 when no group has that name.
        /// </summary>
        private static int Indice(GruposDeEstoqueViewModel viewModel, string nome) => viewModel.Grupos.ToList().FindIndex(g => g.Nome == nome);

        [Fact]
        public void ListaOsGruposComSuasContas()
        {
            var grupo = Lista().Grupos.Single(g => g.Nome == "INSUMOS AGRICOLAS");

            Assert.Equal("1.1.3.01 - ESTOQUE DE INSUMOS (101)", grupo.NomeContaContabil);
            Assert.Equal("4.1.01 - CUSTO DE PRODUÇÃO AGRÍCOLA (401)", grupo.NomeCustoDespesa);
            Assert.Equal("Ativo", grupo.Situacao);
        }

        [Fact]
        public void IncluiAlteraEConsultaOLogDoGrupo()
        {
            tela.Preenche = dialogo =>
            {
                TelaDeTeste.Campo<TextBox>(dialogo, "tbNome").Text = "DEFENSIVOS";
                ContaDeEstoque(dialogo, "1.1.3.01");
            };
            Lista().IncluiGrupo();
            // The inclusion runs under the starting session and the change under the almox
            // credentials, which is why the history below lists Inclusão by Administrador and
            // Alteração by Almoxarife.
            Entra("almox", "almox");
            var viewModel = Lista();
            // Only the name changes; the account asserted below shows the rest of the group
            // survives the edit.
            tela.Preenche = dialogo => TelaDeTeste.Campo<TextBox>(dialogo, "tbNome").Text = "DEFENSIVOS AGRICOLAS";
            viewModel.AlteraGrupo(Indice(viewModel, "DEFENSIVOS"));

            var reaberta = Lista();
            var grupo = reaberta.Grupos.Single(g => g.Nome == "DEFENSIVOS AGRICOLAS");
            Assert.Equal("1.1.3.01 - ESTOQUE DE INSUMOS (101)", grupo.NomeContaContabil);
            reaberta.ConsultaLog(Indice(reaberta, "DEFENSIVOS AGRICOLAS"));
            // ConsultaLog passes the table name, Id and group name to the view; the real history
            // screen is then opened with the same arguments so its grid can be read.
            Assert.Equal(new[] { $"GRUPOS DE ESTOQUE {grupo.Id} DEFENSIVOS AGRICOLAS" }, tela.Historicos);
            using (var historico = new GRBase.generico.HistoricoDeTransacoesView("GRUPOS DE ESTOQUE", grupo.Id, grupo.Nome))
            {
                var linhas = ((System.Collections.Generic.List<HistoricoDeTransacaoDTO>)TelaDeTeste.Campo<DataGridView>(historico, "gridHistorico").DataSource)
                    .Select(h => $"{h.Operacao} {h.NomeDoUsuario}");
                Assert.Equal(new[] { "Inclusão Administrador", "Alteração Almoxarife" }, linhas);
            }
            Assert.Empty(tela.Mensagens);
        }

        [Theory]
        [InlineData("COMBUSTIVEIS E LUBRIFICANTES", "1.1.3.02", "lbErroNome", "Nome já utilizado")]
        [InlineData("FERRAMENTAS", "4.1.02", "lbErroContaDeEstoque", "Informe uma conta do ativo")]
        public void ODialogoMostraOErroEFicaAberto(string nome, string classificacao, string campo, string erro)
        {
            tela.Preenche = dialogo =>
            {
                TelaDeTeste.Campo<TextBox>(dialogo, "tbNome").Text = nome;
                ContaDeEstoque(dialogo, classificacao);
            };
            var viewModel = Lista();

            viewModel.IncluiGrupo();

            // On a validation error the dialog does not close with OK, and the named error label
            // holds the text.
            Assert.NotEqual(DialogResult.OK, tela.Aberto.DialogResult);
            Assert.Equal(erro, TelaDeTeste.Campo<Label>(tela.Aberto, campo).Text);
            // The test data holds four groups, so four after the attempt shows nothing was saved.
            Assert.Equal(4, viewModel.Grupos.Count);
        }

        [Theory]
        [InlineData("combustiveis e lubrificantes ", 4, null, "Já existe um grupo com o nome combustiveis e lubrificantes!")]
        [InlineData("FERRAMENTAS", 14, null, "Informe uma conta do ativo como conta de estoque!")]
        [InlineData("FERRAMENTAS", 4, 12, "Informe uma conta de custo ou de despesa!")]
        public void OServidorRecusaOGrupoForaDasRegras(string nome, int idContaContabil, int? idCustoDespesa, string mensagem)
        {
            // The lowercase name with a trailing blank is still a duplicate, and the message
            // echoes it trimmed, so the server compares names ignoring case and edge blanks.
            // Account 14 fails the asset-account check, and 4 with 12 fails the cost-or-expense
            // check.
            var grupo = new GrupoDeEstoqueDTO { Nome = nome, IdContaContabil = idContaContabil, IdCustoDespesa = idCustoDespesa };

            var ex = Assert.Throws<Exception>(() => Estoques.SalvaGrupoDeEstoque(Login.SessionId, grupo));

            Assert.Equal(mensagem, ex.Message);
        }

        [Fact]
        public void ExcluiUmGrupoSemItens()
        {
            var viewModel = Lista();

            viewModel.ExcluiGrupo(Indice(viewModel, "MATERIAL DE ESCRITORIO"));

            Assert.DoesNotContain(Lista().Grupos, g => g.Nome == "MATERIAL DE ESCRITORIO");
            Assert.Empty(tela.Mensagens);
        }

        [Fact]
        public void RecusaExcluirUmGrupoUsadoPorUmItem()
        {
            var viewModel = Lista();

            // The group is used by ÓLEO DIESEL S10, so the delete reports one message and a reload
            // still lists the group.
            viewModel.ExcluiGrupo(Indice(viewModel, "COMBUSTIVEIS E LUBRIFICANTES"));

            Assert.Equal(new[] { "O grupo COMBUSTIVEIS E LUBRIFICANTES é usado pelo item de estoque ÓLEO DIESEL S10 e não pode ser excluído!" }, tela.Mensagens);
            Assert.Contains(Lista().Grupos, g => g.Nome == "COMBUSTIVEIS E LUBRIFICANTES");
        }
    }
}
