/*
 * Tests of the scale list and scale dialog, run against the in-memory server that ComServidor
 * starts for each test, signed in as admin. Each test drives BalancasViewModel or BalancaViewModel
 * through the Tela view. Tela's Preenche hook fills the real BalancaView before it is confirmed.
 * The test then checks the messages the view collected and what the server returns on a fresh
 * read. Some tests post straight to the server, skipping the client's checks, to show that the
 * server refuses the same bad data. The reading tests talk to a BalancaTcp on a loopback port, and
 * the names and ids asserted come from the data file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Balanca;
using DataTransfer.DTO;
using Domain.selectable;
using Facilities.classes;
using PelviZa.Interfaces;
using PelviZa.ViewModels;
using PelviZa.Views;
using WebserviceClients.Rest;
using WebserviceClients.Services;
using Xunit;

namespace PelviZa.Tests
{
    public class BalancasTests : ComServidor
    {
        /// <summary>
        /// Opens the real scale dialog, lets the test fill it, and confirms it unless it is in
        /// view-only mode. The dialog is shown (not modal): Mono's bindings write back only on a
        /// shown form.
        /// </summary>
        private class Tela : TelaDeTeste, IBalancasView
        {
            /// <summary>
            /// Runs after the dialog is shown and before it is confirmed; the default leaves the
            /// dialog as loaded, for tests that never open or fill it.
            /// </summary>
            public Action<BalancaView> Preenche = dialogo => { };

            public bool ApresentaBalanca(BalancaDTO balanca, bool modoConsulta)
            {
                using (var dialogo = new BalancaView(balanca, modoConsulta))
                {
                    // Show rather than ShowDialog also keeps the test thread from blocking until
                    // the dialog closes.
                    dialogo.Show();
                    Preenche(dialogo);
                    // In view-only mode ConfirmaDialogo is never reached and the answer is false;
                    // otherwise the answer is what confirming the filled dialog gives.
                    return !modoConsulta && ConfirmaDialogo(dialogo);
                }
            }
        }

        /// <summary>
        /// xUnit builds a new instance of the class for each test, so each test starts with its own
        /// Tela and the default Preenche.
        /// </summary>
        private readonly Tela tela = new Tela();

        /// <summary>
        /// A new view model whose list the tests read at once; calling it again after an action
        /// shows what the server kept rather than the first list in memory.
        /// </summary>
        private BalancasViewModel Lista() => new BalancasViewModel(tela);

        /// <summary>
        /// FindIndex gives -1 when no scale has the name, which the deletion tests assert.
        /// </summary>
        private static int Indice(BalancasViewModel viewModel, string nome) => viewModel.Balancas.ToList().FindIndex(b => b.Nome == nome);

        /// <summary>
        /// Clicks the row of the grid that shows the text, as the user ticks a user or a farm.
        /// </summary>
        private static void Marca(Form dialogo, string grade, string texto)
        {
            var linhas = TelaDeTeste.Campo<DataGridView>(dialogo, grade);
            // Single throws unless exactly one row's bound item has the caption, so a misspelt or
            // repeated caption fails the test here.
            var linha = linhas.Rows.Cast<DataGridViewRow>().Single(r => ((SelectableItem)r.DataBoundItem).Caption == texto).Index;
            // OnCellClick is protected, so it is invoked through reflection for column 1 of the
            // found row, going through the grid's own click handling.
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(linhas, new object[] { new DataGridViewCellEventArgs(1, linha) });
        }

        /// <summary>
        /// Each theory case changes one field of this serial scale and expects only that field's
        /// message, so the other fields must pass those checks.
        /// </summary>
        private static BalancaDTO Serial() => new BalancaDTO
        {
            IdEmpresa = 1, Nome = "BALANÇA NOVA", Prefixo = "BNV", Comunicacao = "Serial", Porta = "COM1", TaxaDeTransmissao = "4.800", BitsDeDados = "8",
            Paridade = "None", BitsDeParada = "2", ControleDeFluxo = "None", PadraoDeLeitura = "Linha", CoeficienteDeCorrecao = 1,
            IdsUsuariosAutorizados = new List<int>(), IdsFazendasAutorizadas = new List<int>()
        };

        [Fact]
        public void ListaAsBalancasComSituacaoEBloqueio()
        {
            var balancas = Lista().Balancas;

            Assert.Equal(new[] { "Ativa", "Ativa", "Ativa", "Inativa" }, balancas.Select(b => b.Situacao));
            var bloqueada = balancas.Single(b => b.Nome == "BALANÇA RIO VERDE");
            Assert.Equal("Almoxarife", bloqueada.NomeDoUsuarioBloqueador);
            Assert.Equal(new DateTime(2026, 2, 10, 7, 30, 0), bloqueada.DataEHoraDoBloqueio);
        }

        [Fact]
        public void IncluiUmaBalancaTcpIpComDoisUsuariosAutorizados()
        {
            tela.Preenche = dialogo =>
            {
                TelaDeTeste.Campo<ComboBox>(dialogo, "cbEmpresa").SelectedValue = 2;
                TelaDeTeste.Campo<TextBox>(dialogo, "tbNome").Text = "BALANÇA DO ARMAZÉM";
                TelaDeTeste.Campo<TextBox>(dialogo, "tbPrefixo").Text = "BAR";
                // Choosing TCP-IP must swap the serial fields for the network ones before the IP
                // and port are typed, as the two Visible checks confirm.
                TelaDeTeste.Campo<ComboBox>(dialogo, "cbComunicacao").SelectedItem = "TCP-IP";
                Assert.True(TelaDeTeste.Campo<TextBox>(dialogo, "tbEnderecoIP").Visible);
                Assert.False(TelaDeTeste.Campo<ComboBox>(dialogo, "cbPorta").Visible);
                TelaDeTeste.Campo<TextBox>(dialogo, "tbEnderecoIP").Text = "127.0.0.1";
                TelaDeTeste.Campo<TextBox>(dialogo, "tbNumeroDaPorta").Text = "9200";
                Marca(dialogo, "gridUsuariosAutorizados", "Administrador");
                Marca(dialogo, "gridUsuariosAutorizados", "Comprador");
                Marca(dialogo, "gridFazendasAutorizadas", "Fazenda Rio Verde");
            };
            var viewModel = Lista();

            viewModel.Inclui();

            Assert.Empty(tela.Mensagens);
            // Read back from the server by the id the refreshed list shows, so the check covers
            // what was saved and not the dialog's DTO.
            var balanca = Estoques2.ConsultaBalanca(Login.SessionId, viewModel.Balancas.Single(b => b.Nome == "BALANÇA DO ARMAZÉM").Id);
            Assert.Equal(new object[] { 2, "BAR", "TCP-IP", "127.0.0.1", 9200 }, new object[] { balanca.IdEmpresa, balanca.Prefixo, balanca.Comunicacao, balanca.EnderecoIP, balanca.NumeroDaPorta });
            // Sorted before comparing, so only which users were ticked matters, not the order they
            // are kept in.
            Assert.Equal(new[] { 1, 3 }, balanca.IdsUsuariosAutorizados.OrderBy(i => i));
            Assert.Equal(new[] { 2 }, balanca.IdsFazendasAutorizadas);
        }

        [Fact]
        public void TestarLeOPesoDaBalancaVezesOCoeficienteDeCorrecao()
        {
            // Disposing the fake scale at the end of the using block stops it before the asserts
            // run.
            using (var balancaTcp = new BalancaTcp(12500m, 0))
            {
                balancaTcp.Inicia();
                var balanca = Estoques2.ConsultaBalanca(Login.SessionId, 1);
                // Only the port is redirected; everything else, the coefficient included, is scale
                // 1 as the server holds it.
                balanca.NumeroDaPorta = balancaTcp.Porta;

                new BalancaViewModel(tela, balanca, true).TestaLeitura();
            }

            // 12500 times the coefficient must give 12525, so scale 1's coefficient in the data
            // file is 1.002. The expected text is formatted with the same pattern and current
            // culture, so the check does not depend on the separators.
            Assert.Equal(new[] { $"Leitura: {12525m:#,###.##} Kg" }, tela.Mensagens);
        }

        [Fact]
        public void TestarSemBalancaNaPortaMostraOErroDeConexao()
        {
            var balanca = Estoques2.ConsultaBalanca(Login.SessionId, 1);
            // The port was free and is closed again, so nothing listens there and the connection
            // fails; only the start of the message is compared.
            balanca.NumeroDaPorta = PortaLivre();

            new BalancaViewModel(tela, balanca, false).TestaLeitura();

            Assert.StartsWith($"Não foi possível conectar à balança 127.0.0.1:{balanca.NumeroDaPorta}", tela.Mensagens.Single());
        }

        [Theory]
        [InlineData("Nome", " ", "Nome não informado!")]
        [InlineData("EnderecoIP", "127.0.0.300", "Endereço IP inválido!")]
        [InlineData("Porta", null, "Porta de comunicação não informada!")]
        [InlineData("Paridade", null, "Paridade inválida!")]
        public void SalvarRecusaABalancaForaDasRegras(string campo, string valor, string mensagem)
        {
            var balanca = Serial();
            // The IP check applies to TCP-IP, so that case switches the communication and gives a
            // port number first.
            if (campo == "EnderecoIP")
            {
                balanca.Comunicacao = "TCP-IP";
                balanca.NumeroDaPorta = 9200;
            }
            // Reflection sets the named string property, null included, so one test body serves
            // every case.
            typeof(BalancaDTO).GetProperty(campo).SetValue(balanca, valor);

            // Salva is called with no dialog open, so the view model's own checks must stop it.
            new BalancaViewModel(tela, balanca, false).Salva();

            Assert.Equal(mensagem, tela.Mensagens.Single().Trim());
            // Not closed and Id still 0 show the scale was neither accepted nor saved.
            Assert.Null(tela.Fechada);
            Assert.Equal(0, balanca.Id);
        }

        [Theory]
        [InlineData("Nome", " ", "Nome não informado!")]
        [InlineData("EnderecoIP", "10.0.0", "Endereço IP inválido!")]
        [InlineData("Porta", "LPT1", "Configuração da porta serial inválida!")]
        public void OServidorRecusaABalancaForaDasRegras(string campo, string valor, string mensagem)
        {
            var balanca = Serial();
            if (campo == "EnderecoIP")
            {
                balanca.Comunicacao = "TCP-IP";
                balanca.NumeroDaPorta = 9200;
            }
            typeof(BalancaDTO).GetProperty(campo).SetValue(balanca, valor);

            // RestClient skips the view model, so the server's own checks answer; Assert.Throws
            // passes only when the type is exactly Exception, not a subclass.
            var ex = Assert.Throws<Exception>(() => RestClient.Post<IdentificadorDTO>("EstoquesAPI/Balancas/Salva", balanca));

            Assert.Equal(mensagem, ex.Message);
        }

        [Fact]
        public void AlteraONomeERemoveABalancaAuxiliar()
        {
            tela.Preenche = dialogo =>
            {
                TelaDeTeste.Campo<TextBox>(dialogo, "tbNome").Text = "BALANÇA RODOVIÁRIA NORTE";
                TelaDeTeste.Clica(dialogo, "btRemoverBalancaAuxiliar");
                // Removing the auxiliary scale must also clear the combo's selection.
                Assert.Equal(-1, TelaDeTeste.Campo<ComboBox>(dialogo, "cbBalancaAuxiliar").SelectedIndex);
            };
            var viewModel = Lista();

            viewModel.Altera(Indice(viewModel, "BALANÇA RODOVIÁRIA SEDE"));

            // Scale 1 is the one edited; the rename and the cleared auxiliary are checked on the
            // server and then in a fresh list.
            var balanca = Estoques2.ConsultaBalanca(Login.SessionId, 1);
            Assert.Equal("BALANÇA RODOVIÁRIA NORTE", balanca.Nome);
            Assert.Null(balanca.IdBalancaAuxiliar);
            Assert.Null(Lista().Balancas.Single(b => b.Id == 1).IdBalancaAuxiliar);
            Assert.Empty(tela.Mensagens);
        }

        [Fact]
        public void ConsultaAbreABalancaSomenteParaLeituraComOTeste()
        {
            BalancaView aberto = null;
            tela.Preenche = dialogo =>
            {
                // Keeping the dialog proves after the call that Consulta opened it, since Preenche
                // runs only once the dialog is shown.
                aberto = dialogo;
                Assert.True(TelaDeTeste.Campo<TextBox>(dialogo, "tbNome").ReadOnly);
                Assert.False(TelaDeTeste.Campo<ComboBox>(dialogo, "cbComunicacao").Enabled);
                Assert.False(TelaDeTeste.Campo<Button>(dialogo, "btSalvar").Visible);
                Assert.True(TelaDeTeste.Campo<Button>(dialogo, "btTestarLeitura").Visible);
                Assert.Equal("Fechar", TelaDeTeste.Campo<Button>(dialogo, "btCancelar").Text);
            };
            var viewModel = Lista();

            viewModel.Consulta(Indice(viewModel, "BALANÇA RODOVIÁRIA SEDE"));

            Assert.NotNull(aberto);
            Assert.Empty(tela.Mensagens);
        }

        [Fact]
        public void ExcluiUmaBalanca()
        {
            var viewModel = Lista();

            viewModel.Exclui(Indice(viewModel, "BALANÇA ANTIGA"));

            // Both the list in memory and a new list from the server must have lost the scale.
            Assert.Equal(-1, Indice(viewModel, "BALANÇA ANTIGA"));
            Assert.Equal(-1, Indice(Lista(), "BALANÇA ANTIGA"));
            Assert.Empty(tela.Mensagens);
        }

        [Fact]
        public void ExcluirABalancaBloqueadaApenasInforma()
        {
            var viewModel = Lista();

            viewModel.Exclui(Indice(viewModel, "BALANÇA RIO VERDE"));

            Assert.Equal(new[] { "Balança bloqueada!" }, tela.Mensagens);
            Assert.NotEqual(-1, Indice(Lista(), "BALANÇA RIO VERDE"));
        }

        [Theory]
        [InlineData(1, "A balança BALANÇA RODOVIÁRIA SEDE possui pesagens e não pode ser excluída!")]
        [InlineData(3, "A balança BALANÇA RIO VERDE está bloqueada e não pode ser excluída!")]
        public void OServidorRecusaExcluirABalancaComPesagensOuBloqueada(int id, string mensagem)
        {
            // Called on the server directly, the refusal comes back as the exception's message; id
            // 1 has weighings and id 3 is blocked.
            var ex = Assert.Throws<Exception>(() => Estoques2.ExcluiBalanca(Login.SessionId, id));

            Assert.Equal(mensagem, ex.Message);
        }

        [Fact]
        public void DesbloqueiaABalancaAposOAviso()
        {
            var viewModel = Lista();
            var balanca = viewModel.Balancas.Single(b => b.Nome == "BALANÇA RIO VERDE");

            viewModel.Desbloqueia(viewModel.Balancas.IndexOf(balanca));

            // The row taken before the call is checked afterwards, so the view model must clear it
            // in place; the fresh list then shows that the server kept the change.
            Assert.Null(balanca.DataEHoraDoBloqueio);
            var relida = Lista().Balancas.Single(b => b.Nome == "BALANÇA RIO VERDE");
            Assert.Null(relida.NomeDoUsuarioBloqueador);
            Assert.Null(relida.DataEHoraDoBloqueio);
        }

        [Fact]
        public void OrdenaPelaColuna()
        {
            var viewModel = Lista();

            viewModel.Ordena("Nome");

            Assert.Equal(new[] { "BALANÇA ANTIGA", "BALANÇA AUXILIAR SEDE", "BALANÇA RIO VERDE", "BALANÇA RODOVIÁRIA SEDE" }, viewModel.Balancas.Select(b => b.Nome));
        }
    }
}
