/*
 * Drives PesagensViewModel end to end through Tela, which opens the real dialogs and lets each
 * test fill them through the Preenche and PreencheDocumento delegates. Each test then checks both
 * the grid rows and what Estoques2, Graos, Compras or RestClient read back. The constructor starts
 * two scale simulators and points scale 1 at the loaded one, and a test switches to the empty one
 * inside the dialog to read the exit weight. Pesa saves issued April weighings on scale 2, which
 * ListaDeAbril then lists. DataLinkProxy.DataLink is static state shared by all tests: offline
 * tests replace it with a LocalDataLink, and both the constructor and Dispose set it back to a
 * RemoteDataLink.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Balanca;
using Constants.VO;
using DataTransfer.DTO;
using DataTransfer.Proxy;
using Facilities.Caches;
using Facilities.classes;
using GRDataLink;
using iTextSharp.text.pdf;
using PelviZa.Interfaces;
using PelviZa.ViewModels;
using PelviZa.Views;
using WebserviceClients.Rest;
using WebserviceClients.Services;
using Xunit;

namespace PelviZa.Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so tela, both simulators and the saved port of
    /// scale 1 are set up again for every test.
    /// </summary>
    public class PesagensTests : ComServidor
    {
        /// <summary>
        /// Opens the real weighing, cancellation and document dialogs, lets the test fill them
        /// and confirms them unless in view-only mode.
        /// </summary>
        private class Tela : TelaDeTeste, IPesagensView
        {
            /// <summary>
            /// Does nothing by default, so EditaPesagem still works when a test sets no filling. It
            /// receives the dialog and the scale DTO handed to EditaPesagem, which is null in
            /// consultation (asserted in OTicketEmitidoAbreSomenteParaConsulta).
            /// </summary>
            public Action<PesagemView, BalancaDTO> Preenche = (dialogo, balanca) => { };
            /// <summary>
            /// Runs after the document dialog is shown and before it is confirmed or its
            /// DialogResult is read. A test can assert on the dialog's fields here or click its
            /// buttons.
            /// </summary>
            public Action<Form> PreencheDocumento = dialogo => { };
            /// <summary>
            /// Gets one entry per EditaPesagem call, true when the weighing was opened read-only.
            /// An insert followed by an alteration gives { false, false }.
            /// </summary>
            public readonly List<bool> Modos = new List<bool>();
            /// <summary>
            /// Titles of every document dialog opened through abre, in order. They pile up across
            /// all consultations in a test, so a test that consults twice sees both titles.
            /// </summary>
            public readonly List<string> Documentos = new List<string>();
            /// <summary>
            /// Typed into tbJustificativa before the cancellation dialog is confirmed. Set it
            /// before calling CancelaPesagem.
            /// </summary>
            public string Justificativa;

            /// <summary>
            /// Records the mode first, so Modos also counts dialogs opened only for viewing. The
            /// &amp;&amp; skips ConfirmaDialogo in consultation, so a read-only weighing always
            /// reports not edited.
            /// </summary>
            public bool EditaPesagem(PesagemDTO pesagem, BalancaDTO balanca, Dictionary<string, MotoristaDTO> motoristas, List<LavouraProxy> lavouras, bool isModoConsulta)
            {
                Modos.Add(isModoConsulta);
                using (var dialogo = new PesagemView(pesagem, balanca, motoristas, lavouras, isModoConsulta))
                {
                    Preenche(dialogo, balanca);
                    return !isModoConsulta && ConfirmaDialogo(dialogo);
                }
            }

            public string EditaJustificativaDeCancelamento()
            {
                using (var dialogo = new JustificativaDeCancelamentoDePesagemView())
                {
                    Campo<TextBox>(dialogo, "tbJustificativa").Text = Justificativa;
                    // Returns null when the dialog is not confirmed, so the caller can tell a
                    // refused justification from an accepted one.
                    return ConfirmaDialogo(dialogo) ? dialogo.Justificativa : null;
                }
            }

            /// <summary>
            /// Each document editor builds the real view and hands it to abre with the consultation
            /// flag. In consultation the result depends only on what the test leaves in
            /// DialogResult; otherwise it depends on ConfirmaDialogo.
            /// </summary>
            public bool EditaClassificacaoDeProduto(ClassificacaoDeProdutoDTO classificacao, bool isModoConsulta) => abre(new ClassificacaoDeProdutoView(classificacao, isModoConsulta), isModoConsulta);
            public bool EditaRomaneio(RomaneioDeEntradaDTO romaneio, LavourasDoAnoSafraECulturaDTO lavouras, bool isModoConsulta) => abre(new RomaneioDeEntradaView(romaneio, lavouras, isModoConsulta), isModoConsulta);
            public bool EditaNotaFiscalDeSaida(NotaFiscalDeSaidaDTO nota, bool isModoConsulta) => abre(new NotaFiscalDeSaidaView(nota, isModoConsulta), isModoConsulta);
            public bool EditaNotaFiscalDeFornecedor(NotaFiscalDeCompraDTO nota, bool isModoConsulta) => abre(new NotaFiscalDeFornecedorView(nota, isModoConsulta), isModoConsulta);
            /// <summary>
            /// Loads the request by id and always opens it read-only. The title uses the #000
            /// format, so id 15 is recorded as "Requisição 015".
            /// </summary>
            public bool EditaRequisicaoDeMaterial(int idRequisicao) => abre(new RequisicaoDeMaterialView(Estoques.ConsultaRequisicaoDeMaterial(Login.SessionId, idRequisicao)), true, $"Requisição {idRequisicao:#000}");
            /// <summary>
            /// Opens no dialog, so a feed-loading order adds nothing to Documentos.
            /// </summary>
            public void ConsultaOrdemDeCarregamentoDeRacao(OrdemDeCarregamentoDeRacaoDTO ordem) { }
            public void ConsultaOrdemDeServico(OrdemDeServicoDTO ordem) => abre(new OrdemDeServicoView(ordem), true);
            /// <summary>
            /// Passes this Tela as the view, so messages raised by the justification view model
            /// land in the same Mensagens the tests check.
            /// </summary>
            public bool EditaJustificativaDeDiferenca(JustificativaDeDiferencaDePesagemDTO justificativa, bool isModoConsulta) => abre(new JustificativaDeDiferencaDePesagemView(justificativa, isModoConsulta, this), isModoConsulta);
            /// <summary>
            /// Always false, so any step in the view model that needs a fresh login gets a refusal.
            /// </summary>
            public bool RealizaLogin() => false;

            /// <summary>
            /// Keeps the dialog's title (or the document given), shows the dialog, lets the test
            /// fill (or look at) it, and confirms it unless it only shows the document.
            /// </summary>
            private bool abre(Form dialogo, bool isModoConsulta, string documento = null)
            {
                // The using disposes the dialog even when an assertion inside PreencheDocumento
                // throws, so no form outlives a failed test.
                using (dialogo)
                {
                    // Recorded before the dialog is shown. A dialog whose filling fails is still
                    // listed.
                    Documentos.Add(documento ?? dialogo.Text);
                    // Show is non-modal and returns at once, so the test's PreencheDocumento can
                    // reach the form's controls on the same thread.
                    dialogo.Show();
                    PreencheDocumento(dialogo);
                    // In consultation the test decides the result: clicking btExcluir leaves
                    // DialogResult.OK, so abre returns true and the view model acts on the
                    // deletion.
                    return isModoConsulta ? dialogo.DialogResult == DialogResult.OK : ConfirmaDialogo(dialogo);
                }
            }
        }

        /// <summary>
        /// One shared fake view per test; its Mensagens, Modos and Documentos collect everything
        /// the view model showed during that test.
        /// </summary>
        private readonly Tela tela = new Tela();
        // The loaded truck on the scale, then the empty one; the scale corrects by 1.002.
        private readonly BalancaTcp carregado = new BalancaTcp(42000m, 0);
        /// <summary>
        /// Through the correction, 42000 × 1.002 gives 42084 on entry and 15000 × 1.002 gives 15030
        /// on exit, the weights asserted after reading each simulator.
        /// </summary>
        private readonly BalancaTcp vazio = new BalancaTcp(15000m, 0);

        public PesagensTests()
        {
            // Starts every test on the remote link, even if an earlier test in the same run left a
            // LocalDataLink in the static proxy.
            DataLinkProxy.DataLink = new RemoteDataLink();
            // Both listeners are started before the scale record points at one of them, so the
            // first read in a dialog finds a port that answers.
            carregado.Inicia();
            vazio.Inicia();
            var balanca = Estoques2.ConsultaBalanca(Login.SessionId, 1);
            // Only the port changes. The rest of the stored scale 1 is saved back as read, so
            // entry reads in the dialogs hit the 42000 simulator.
            balanca.NumeroDaPorta = carregado.Porta;
            RestClient.Post<IdentificadorDTO>("EstoquesAPI/Balancas/Salva", balanca);
        }

        public override void Dispose()
        {
            // Resets the static link before stopping the simulators, so an offline test's
            // LocalDataLink cannot leak into the next test class or test.
            DataLinkProxy.DataLink = new RemoteDataLink();
            carregado.Dispose();
            vazio.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// The weighings of March 2026 on the first scale.
        /// </summary>
        private PesagensViewModel Lista()
        {
            // Dates are given as dd/MM/yyyy text. No IdBalanca is set, so the view model's own
            // default scale is listed.
            var viewModel = new PesagensViewModel(tela) { DataInicial = "01/03/2026", DataFinal = "31/03/2026" };
            // The view model loads nothing until AplicaFiltro runs, so each helper calls it before
            // handing the view model back.
            viewModel.AplicaFiltro();
            return viewModel;
        }

        /// <summary>
        /// FindIndex returns -1 when the ticket is not listed. A following Pesagens[indice] would
        /// then throw, so a missing ticket fails the test at once.
        /// </summary>
        private static int Indice(PesagensViewModel viewModel, int ticket) => viewModel.Pesagens.ToList().FindIndex(p => p.NumeroDoTicket == ticket);

        /// <summary>
        /// Rereads the weighing through Estoques2, so assertions check what was stored rather than
        /// the grid row the view model kept.
        /// </summary>
        private static PesagemDTO PesagemSalva(int id) => Estoques2.ConsultaPesagem(Login.SessionId, id);

        /// <summary>
        /// A reception of fertiliser from crop T02 by a known driver, whose plates come with his
        /// name, and the loaded truck's weight.
        /// </summary>
        private static void PreencheAEntrada(PesagemView dialogo)
        {
            TelaDeTeste.Campo<ComboBox>(dialogo, "cbTipoDeMovimentacao").SelectedItem = "Recepção";
            Escolhe<ItemDeEstoqueDTO>(dialogo, "cbItemDeEstoque", i => i.Nome == "ADUBO NPK 04-14-08");
            Escolhe<LavouraProxy>(dialogo, "cbFazenda", f => f.NomeDaFazenda == "Fazenda Boa Vista");
            Escolhe<LavouraProxy>(dialogo, "cbLavoura", l => l.CodigoDoTalhao == "T02");
            TelaDeTeste.Campo<TextBox>(dialogo, "tbMotorista").Text = "PEDRO SOUZA";
            // Reads the loaded simulator through the port saved in the constructor, giving an
            // entry weight of 42084.
            TelaDeTeste.Clica(dialogo, "btLerPesoDeEntrada");
        }

        private static void Escolhe<T>(Form dialogo, string nome, Func<T, bool> opcao)
        {
            var lista = TelaDeTeste.Campo<ComboBox>(dialogo, nome);
            // Single throws when no item or more than one item matches. The test then fails
            // instead of quietly picking the wrong option.
            lista.SelectedItem = lista.Items.Cast<T>().Single(opcao);
        }

        /// <summary>
        /// Item ids used by Pesa and the hand-built DTOs: Soja is the only one given a crop
        /// (IdLavoura 1); Adubo goes without.
        /// </summary>
        private const int Adubo = 1, Soja = 7;

        /// <summary>
        /// An issued weighing of 06/04/2026 on the auxiliary scale, of the soy from crop T01 or of
        /// the fertiliser; answers its ticket.
        /// </summary>
        private static int Pesa(string tipo, int idItem, int entrada, int saida)
        {
            // The item's name, unit id and unit abbreviation are copied from the cache into the
            // DTO, so the weighing shows the same text as one made in the dialog.
            var item = Cache.ItemDeEstoqueCache.Consulta(idItem);
            var data = new DateTime(2026, 4, 6, 8, 0, 0);
            // Net weight is the absolute difference, which works for both directions. Recepção
            // 45200/15200 gives 30000, Expedição 14900/38900 gives 24000, and Adubo 40100/14100
            // gives 26000. The entry is at 08:00, the exit 40 minutes later and the ticket one
            // minute after that, so the weighing comes back already issued.
            return Estoques2.SalvaPesagem(Login.SessionId, new PesagemDTO
            {
                IdBalanca = 2, IdEmpresa = 1, TipoDeMovimentacao = tipo, IdItemDeEstoque = idItem, NomeDoItemDeEstoque = item.Nome, IdUnidadeDeMedida = item.IdUnidade, AbreviaturaDaUnidadeDeMedida = item.Unidade.Abreviatura,
                IdFazenda = 1, IdLavoura = idItem == Soja ? 1 : (int?)null, NomeDoMotorista = "JOÃO DA SILVA", PrimeiraPlaca = "ABC1D23",
                PesoNaEntrada = entrada, PesoNaSaida = saida, PesoLiquido = Math.Abs(entrada - saida), DataEHoraDaEntrada = data, DataEHoraDaSaida = data.AddMinutes(40), DataEHoraDaEmissaoDoTicket = data.AddMinutes(41)
            }).NumeroDoTicket;
        }

        /// <summary>
        /// The weighings of the month on the scale.
        /// </summary>
        private PesagensViewModel Lista(int idBalanca, string dataInicial, string dataFinal)
        {
            // Unlike the parameterless Lista, this one sets the scale explicitly, so it can reach
            // scale 2 where Pesa saves.
            var viewModel = new PesagensViewModel(tela) { IdBalanca = idBalanca, DataInicial = dataInicial, DataFinal = dataFinal };
            viewModel.AplicaFiltro();
            return viewModel;
        }

        /// <summary>
        /// Scale 2 and all of April, the range that holds Pesa's weighings dated 6 April 2026.
        /// </summary>
        private PesagensViewModel ListaDeAbril() => Lista(2, "01/04/2026", "30/04/2026");

        /// <summary>
        /// Reads a cell of the items grid by row index and column name, the layout shared by the
        /// classification and invoice dialogs.
        /// </summary>
        private static DataGridViewCell Celula(Form dialogo, int linha, string coluna) => TelaDeTeste.Campo<DataGridView>(dialogo, "gridItens").Rows[linha].Cells[coluna];

        [Fact]
        public void ListaAsPesagensDaBalancaFiltraBuscaEOrdena()
        {
            var viewModel = Lista();

            // The five seeded March weighings come newest first. Ticket 1 has no message because
            // it is issued and fully linked.
            Assert.Equal(new[] { 5, 4, 3, 2, 1 }, viewModel.Pesagens.Select(p => p.NumeroDoTicket));
            Assert.Equal(new[] { "Ticket não emitido", "Cancelado", "Ticket não emitido", "Diferença", null }, viewModel.Pesagens.Select(p => p.Mensagem));
            // Formats 27200 with the current culture's separators, the same way the view model
            // does, so the comparison holds on any culture.
            Assert.Equal($"NF DE FORNECEDOR 1234/1: {27200:#,##0} Kg", viewModel.Pesagens[4].DocumentosVinculados);
            // Setting the search text filters the loaded rows straight away, without another
            // AplicaFiltro, and the match ignores case.
            viewModel.TextoBusca = "pedro";
            Assert.Equal(new[] { 5, 2 }, viewModel.Pesagens.Select(p => p.NumeroDoTicket));
            // Sorting by ticket number turns the newest-first order around: { 5, 2 } becomes { 2,
            // 5 }.
            viewModel.OrdenaPesagens("NumeroDoTicket");
            Assert.Equal(new[] { 2, 5 }, viewModel.Pesagens.Select(p => p.NumeroDoTicket));
            viewModel.IdBalanca = 2;
            // Changing the scale reloads: scale 2 has no March weighings, so the list is empty.
            Assert.Empty(viewModel.Pesagens);
            viewModel.IdBalanca = 1;
            // After the reload the search text "pedro" still applies, so only tickets 5 and 2 come
            // back.
            viewModel.AtualizaPesagens();
            Assert.Equal(new[] { 5, 2 }, viewModel.Pesagens.Select(p => p.NumeroDoTicket));
            Assert.Empty(tela.Mensagens);
        }

        [Fact]
        public void IncluiAPesagemComOPesoDeEntradaEAlteraComOPesoDeSaida()
        {
            var viewModel = new PesagensViewModel(tela);
            // The first dialog is opened for inclusion and filled with PreencheAEntrada, which
            // reads 42084 from the loaded simulator.
            tela.Preenche = (dialogo, balanca) => PreencheAEntrada(dialogo);

            Assert.True(viewModel.IncluiPesagem());

            var linha = viewModel.Pesagens[0];
            // Ticket 6 follows the five seeded weighings. Net weight stays null until the exit is
            // read, and the plate DEF4G56 is filled from driver PEDRO SOUZA.
            Assert.Equal(new object[] { 6, 42084, null, "DEF4G56", "Ticket não emitido" }, new object[] { linha.NumeroDoTicket, linha.PesoNaEntrada, linha.PesoLiquido, linha.PrimeiraPlaca, linha.Mensagem });
            tela.Preenche = (dialogo, balanca) =>
            {
                // Repoints only the scale DTO given to this dialog, so the exit button reads the
                // empty simulator and gets 15030.
                balanca.NumeroDaPorta = vazio.Porta;
                TelaDeTeste.Clica(dialogo, "btLerPesoDeSaida");
            };

            viewModel.AlteraPesagem(0);

            // Net weight is 42084 − 15030 = 27054, and it is updated in the row object the test
            // held from before the alteration.
            Assert.Equal(new int?[] { 15030, 27054 }, new[] { linha.PesoNaSaida, linha.PesoLiquido });
            var salva = PesagemSalva(linha.Pesagem.Id);
            // The stored crop id 2 and its description come from crop T02 chosen in the dialog.
            Assert.Equal(new object[] { 6, 42084, 15030, 27054, "Recepção", 1, 2, "MILHO 2025/2026 - T02 - DKB 390", "PEDRO SOUZA", "DEF4G56" },
                new object[] { salva.NumeroDoTicket, salva.PesoNaEntrada, salva.PesoNaSaida, salva.PesoLiquido, salva.TipoDeMovimentacao, salva.IdItemDeEstoque, salva.IdLavoura, salva.DescricaoDaLavoura, salva.NomeDoMotorista, salva.PrimeiraPlaca });
            // Both dialogs were opened for editing, one for the inclusion and one for the
            // alteration.
            Assert.Equal(new[] { false, false }, tela.Modos);
            Assert.Empty(tela.Mensagens);
        }

        [Fact]
        public void OTicketEmitidoAbreSomenteParaConsulta()
        {
            // Ticket 1 is issued, so opening it must give the read-only dialog.
            var viewModel = Lista();
            PesagemView aberto = null;
            tela.Preenche = (dialogo, balanca) =>
            {
                aberto = dialogo;
                Assert.Null(balanca);
                Assert.True(TelaDeTeste.Campo<TextBox>(dialogo, "tbMotorista").ReadOnly);
                Assert.False(TelaDeTeste.Campo<ComboBox>(dialogo, "cbLavoura").Enabled);
                Assert.False(TelaDeTeste.Campo<Button>(dialogo, "btLerPesoDeSaida").Visible);
                Assert.Equal("JOÃO DA SILVA", TelaDeTeste.Campo<TextBox>(dialogo, "tbMotorista").Text);
            };

            // Opening a weighing goes through AlteraPesagem, and the view model chooses
            // consultation mode from the ticket's state.
            viewModel.AlteraPesagem(Indice(viewModel, 1));

            Assert.NotNull(aberto);
            Assert.Equal(new[] { true }, tela.Modos);
            Assert.Empty(tela.Mensagens);
        }

        [Fact]
        public void EmiteOTicketEmPdf()
        {
            var viewModel = Lista();
            // Ticket 5 starts as "Ticket não emitido".
            var indice = Indice(viewModel, 5);

            viewModel.EmiteTicket(indice, PesagensViewModel.TipoDeSaida.Pdf);

            Assert.NotNull(viewModel.Pesagens[indice].DataEHoraDaEmissaoDoTicket);
            // Once issued, ticket 5 shows the next pending state, an unlinked difference.
            Assert.Equal("Diferença", viewModel.Pesagens[indice].Mensagem);
            Assert.NotNull(PesagemSalva(5).DataEHoraDaEmissaoDoTicket);
            // The ticket is expected as the only PDF in the test's folder.
            var leitor = new PdfReader(Directory.GetFiles(Pasta, "*.pdf").Single());
            // Decodes the first page's content stream as code page 1252 and collects the literal
            // strings drawn by the PDF Tj text operator. Each printed text then appears as one
            // list entry, leading spaces included.
            var textos = Regex.Matches(Encoding.GetEncoding(1252).GetString(leitor.GetPageContent(1)), @"\((.*?)\)\s*Tj").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            Assert.Contains("TICKET DE PESAGEM", textos);
            Assert.Contains("      Número: 5", textos);
            Assert.Contains("ADUBO NPK 04-14-08", textos);
            // Uses the #,### format with the current culture so the asserted weight text matches
            // however the machine groups thousands.
            Assert.Contains($"{18400:#,###}", textos);
            Assert.Empty(tela.Mensagens);
        }

        [Fact]
        public void ImprimeOTicketEmitidoNaImpressora()
        {
            // The printer stub writes into this folder, taken from the PASTA_DA_IMPRESSORA
            // environment variable.
            var impressos = Path.Combine(Pasta, "impressora");
            Environment.SetEnvironmentVariable("PASTA_DA_IMPRESSORA", impressos);
            // The stub command sits five directory levels above the test binaries' folder and is
            // turned into a full path, so the printer call does not depend on the working
            // directory.
            ImpressorDeArquivo.Comando = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/Impressora/imprime"));
            tela.Resposta = false;
            var viewModel = Lista();

            viewModel.EmiteTicket(Indice(viewModel, 2), PesagensViewModel.TipoDeSaida.Impressa);

            // A printed ticket is expected to be one file starting with the %PDF header, so the
            // same PDF output is sent to the printer.
            Assert.StartsWith("%PDF", File.ReadAllText(Directory.GetFiles(impressos).Single()));
            Assert.Empty(tela.Mensagens);
        }

        [Fact]
        public void ReabreOTicketEmitido()
        {
            var viewModel = Lista();
            var indice = Indice(viewModel, 2);

            // Reopening ticket 2 clears its issue date both in the grid row and on the server.
            viewModel.ReabrePesagem(indice);

            Assert.Equal("Ticket não emitido", viewModel.Pesagens[indice].Mensagem);
            Assert.Null(PesagemSalva(2).DataEHoraDaEmissaoDoTicket);
            Assert.Empty(tela.Mensagens);
        }

        [Fact]
        public void CancelaAPesagemComAJustificativa()
        {
            // Must be set before CancelaPesagem, because the cancellation dialog reads it when it
            // opens.
            tela.Justificativa = "Motorista desistiu da carga";
            var viewModel = Lista();
            var indice = Indice(viewModel, 5);

            viewModel.CancelaPesagem(indice);

            Assert.Equal("Cancelado", viewModel.Pesagens[indice].Mensagem);
            var salva = PesagemSalva(5);
            Assert.NotNull(salva.DataEHoraDoCancelamento);
            // The justification is appended to the existing observations after " - JUSTIFICATIVA
            // CANCELAMENTO: ".
            Assert.Equal("Carga de adubo - JUSTIFICATIVA CANCELAMENTO: Motorista desistiu da carga", salva.Observacoes);
            Assert.Empty(tela.Mensagens);
        }

        [Fact]
        public void AJustificativaDoCancelamentoTemAoMenos15Caracteres()
        {
            // The raw text has 15 characters (2 spaces, 8 letters, 5 spaces), but only 8 once the
            // spaces are trimmed, so it is refused.
            var viewModel = new JustificativaDeCancelamentoDePesagemViewModel(tela) { Justificativa = "  desistiu     " };

            viewModel.Finaliza();

            Assert.Equal("A justificativa deve conter pelo menos 15 caracteres!", tela.Mensagens.Single().Trim());
            // Fechada stays null because the view model did not close the view after the refusal.
            Assert.Null(tela.Fechada);
        }

        [Fact]
        public void APesagemComDocumentosVinculadosNaoECancelada()
        {
            var viewModel = Lista();

            // Ticket 1 carries an NF DE FORNECEDOR link, so the view model refuses before any
            // dialog opens.
            viewModel.CancelaPesagem(Indice(viewModel, 1));

            var mensagem = "Operação não permitida para tickets já vinculados a outros documentos. Para cancelar, é necessário primeiro desvincular!";
            Assert.Equal(new[] { mensagem }, tela.Mensagens);
            var pesagem = PesagemSalva(1);
            // Sets the cancellation date on a fresh copy and saves directly, to show the server
            // applies the same refusal on its own.
            pesagem.DataEHoraDoCancelamento = DateTime.Now;
            Assert.Equal(mensagem, Assert.Throws<Exception>(() => Estoques2.SalvaPesagem(Login.SessionId, pesagem)).Message);
            // The refused save left the stored weighing uncancelled.
            Assert.Null(PesagemSalva(1).DataEHoraDoCancelamento);
        }

        [Fact]
        public void NaBalancaBloqueadaNaoSePesa()
        {
            // Scale 3 is the blocked one in these tests.
            var viewModel = new PesagensViewModel(tela) { IdBalanca = 3 };

            Assert.False(viewModel.IncluiPesagem());

            Assert.Equal(new[] { "Balança bloqueada!" }, tela.Mensagens);
            // No weighing dialog was opened after the refusal.
            Assert.Empty(tela.Modos);
            // A minimal weighing saved straight to the server gets the same message, so the block
            // holds without the view model.
            var pesagem = new PesagemDTO { IdBalanca = 3, TipoDeMovimentacao = "Recepção", PesoNaEntrada = 1000, DataEHoraDaEntrada = DateTime.Now };
            Assert.Equal("Balança bloqueada!", Assert.Throws<Exception>(() => Estoques2.SalvaPesagem(Login.SessionId, pesagem)).Message);
        }

        [Fact]
        public void AEstacaoOfflineBloqueiaABalancaPesaEEnviaAsPesagens()
        {
            // Swaps the static link for a local JSON file in the test folder; Dispose puts the
            // remote link back.
            DataLinkProxy.DataLink = new LocalDataLink(Path.Combine(Directory.CreateDirectory(Pasta).FullName, "PesagensOffline.json"));
            var viewModel = new PesagensViewModel(tela);
            // Building the view model with the local link puts it offline and blocks scale 1 on
            // the server under the logged user's name.
            Assert.True(viewModel.IsOffLine);
            Assert.Equal("Administrador", Estoques2.ConsultaBalanca(Login.SessionId, 1).NomeDoUsuarioBloqueador);

            // Copies the server's master data into the station before weighing, so the dialog's
            // item, farm and crop lists are filled.
            viewModel.DownloadCadastros();
            // The station knows only the drivers of its own weighings.
            tela.Preenche = (dialogo, balanca) =>
            {
                TelaDeTeste.Campo<TextBox>(dialogo, "tbPrimeiraPlaca").Text = "DEF4G56";
                PreencheAEntrada(dialogo);
            };
            Assert.True(viewModel.IncluiPesagem());

            // The local station numbers its weighing 6, following the last ticket it downloaded.
            Assert.Equal(6, viewModel.Pesagens.Single().NumeroDoTicket);
            Assert.Equal(1, PesagensUploader.NumeroDePesagensParaUpload);
            var servidor = new RemoteDataLink();
            // The server has nothing for today until the queue is sent, which shows the weighing
            // stayed local.
            Assert.Empty(servidor.ListaPesagens(1, DateTime.Today, DateTime.Today));
            viewModel.UploadPesagens();
            // Uploading empties the queue, and the weighing then exists on the server with the
            // same ticket, weight and driver.
            Assert.Equal(0, PesagensUploader.NumeroDePesagensParaUpload);
            var enviada = servidor.ListaPesagens(1, DateTime.Today, DateTime.Today).Single();
            Assert.Equal(new object[] { 6, 42084, "PEDRO SOUZA" }, new object[] { enviada.NumeroDoTicket, enviada.PesoNaEntrada, enviada.NomeDoMotorista });
            Assert.Equal(new[] { "Concluído!" }, tela.Mensagens);
        }

        [Fact]
        public void AEstacaoOfflineSoEncerraComAFilaVazia()
        {
            DataLinkProxy.DataLink = new LocalDataLink(Path.Combine(Directory.CreateDirectory(Pasta).FullName, "PesagensOffline.json"));
            var viewModel = new PesagensViewModel(tela);
            var pesagem = DataLinkProxy.DataLink.SalvaPesagem(new PesagemDTO { IdBalanca = 1, TipoDeMovimentacao = "Pesagem avulsa", PesoNaEntrada = 9800, DataEHoraDaEntrada = DateTime.Now, NomeDoMotorista = "CARLOS LIMA", PrimeiraPlaca = "GHI7J89" });
            // Queues a locally saved weighing by hand, so the station has one pending upload.
            PesagensUploader.IncluiPesagemNaFila(pesagem);

            viewModel.EncerraPesagemOffLine();

            // With one pending upload the station refuses to close, and scale 1 stays blocked on
            // the server.
            Assert.Equal(new[] { "Operação não permitida enquanto houver pesagens para upload!" }, tela.Mensagens);
            Assert.NotNull(Estoques2.ConsultaBalanca(Login.SessionId, 1).DataEHoraDoBloqueio);
            viewModel.UploadPesagens();
            // After the upload the queue is empty, so closing succeeds and the server clears the
            // block date.
            viewModel.EncerraPesagemOffLine();
            Assert.Equal("Encerrado!", tela.Mensagens.Last());
            Assert.Null(Estoques2.ConsultaBalanca(Login.SessionId, 1).DataEHoraDoBloqueio);
        }

        [Fact]
        public void ClassificaEFazORomaneioDaRecepcaoCujaDiferencaCai()
        {
            var ticket = Pesa("Recepção", Soja, 45200, 15200);
            var viewModel = ListaDeAbril();
            var indice = Indice(viewModel, ticket);
            // The difference starts at the whole net weight, 45200 − 15200 = 30000, since nothing
            // is linked yet.
            Assert.Equal(30000, viewModel.Pesagens[indice].Diferenca);
            tela.PreencheDocumento = dialogo =>
            {
                // The classification dialog offers the soy table's three variables in this row
                // order.
                Assert.Equal(new[] { "Umidade (%)", "Impureza (%)", "Avariados (%)" }, Enumerable.Range(0, 3).Select(l => Celula(dialogo, l, "NomeDaVariavel").Value));
                Celula(dialogo, 0, "Valor").Value = 13.5m;
                Celula(dialogo, 1, "Valor").Value = 1m;
                Celula(dialogo, 2, "Valor").Value = 0.5m;
            };

            viewModel.IncluiClassificacaoDeProduto(indice);

            // Saving the classification gives the row a classification id, which the romaneio
            // dialog can then use.
            Assert.NotNull(viewModel.Pesagens[indice].IdClassificacao);
            tela.PreencheDocumento = dialogo =>
            {
                // The dialog preselects crop T01, the crop Pesa saved on soy weighings.
                Assert.Equal(LavouraProxy.Descreve("SOJA", "2025/2026", "T01", "M8349 IPRO"), ((LavouraProxy)TelaDeTeste.Campo<ComboBox>(dialogo, "cbLavoura").SelectedItem).Descricao);
                TelaDeTeste.Campo<TextBox>(dialogo, "tbNumeroRomaneioOrigem").Text = "778";
                Escolhe<LocalDeArmazenagemDTO>(dialogo, "cbLocalDeArmazenagem", l => l.Nome == "ARMAZÉM DE GRÃOS");
                // Types the weight with group separators, as a user would, and the dialog must
                // parse it back to 28000.
                TelaDeTeste.Campo<TextBox>(dialogo, "tbPesoLiquido").Text = 28000.ToString("#,##0");
            };

            viewModel.IncluiRomaneioDeEntrada(indice);

            var linha = viewModel.Pesagens[indice];
            Assert.Equal($"ROMANEIO DE ENTRADA 778: {28000:#,##0} Kg", linha.DocumentosVinculados);
            // Linking 28000 of the 30000 leaves a difference of 2000, which the server also stores
            // as the entry balance still to link.
            Assert.Equal(2000, linha.Diferenca);
            Assert.Equal(2000, PesagemSalva(linha.Pesagem.Id).SaldoAVincularEntrada);
            var romaneio = Graos.ConsultaRomaneioDeEntrada(Login.SessionId, linha.Pesagem.DocumentosVinculados.Single().Id);
            // The romaneio keeps the typed origin number 778, crop 1, storage place 3 (ARMAZÉM DE
            // GRÃOS) and 28000 Kg.
            Assert.Equal(new object[] { 778, 1, 3, 28000m }, new object[] { romaneio.NumeroRomaneioOrigem, romaneio.IdLavoura, romaneio.IdLocalDeArmazenagem, romaneio.PesoLiquido });
            // A fresh list reads the same classification id, so it was stored and not only set on
            // the grid row.
            Assert.Equal(linha.IdClassificacao, ListaDeAbril().Pesagens[indice].IdClassificacao);
            Assert.Empty(tela.Mensagens);
        }

        [Fact]
        public void ATabelaPreferidaDeOutraCulturaNaoDaAsVariaveisDaClassificacao()
        {
            // The corn table is the preferred one; the soy is weighed.
            Login.SetPreferencia("ClassificacoesDeProdutosIdTabela", 2);
            var ticket = Pesa("Recepção", Soja, 45200, 15200);
            var viewModel = ListaDeAbril();
            var indice = Indice(viewModel, ticket);
            // Starts non-empty, so an empty list at the end proves the dialog was opened and its
            // grid really had no rows.
            var variaveis = new List<string> { "não aberta" };
            tela.PreencheDocumento = dialogo =>
            {
                // Read before any table is chosen: the preferred corn table gives no soy
                // variables, so the grid starts empty.
                variaveis = ((IEnumerable<ClassificacaoDeProdutoDTO.Item>)TelaDeTeste.Campo<DataGridView>(dialogo, "gridItens").DataSource).Select(i => i.NomeDaVariavel).ToList();
                // Choosing the soy table fills the three rows that are then given values.
                Escolhe<TabelaDeClassificacaoDeGraosDTO>(dialogo, "cbTabela", t => t.Nome == "SOJA - PADRÃO MAPA");
                foreach (var linha in Enumerable.Range(0, 3))
                    Celula(dialogo, linha, "Valor").Value = 1m;
            };

            viewModel.IncluiClassificacaoDeProduto(indice);

            Assert.Empty(variaveis);
            Assert.NotNull(viewModel.Pesagens[indice].IdClassificacao);
            Assert.Empty(tela.Mensagens);
        }

        [Fact]
        public void EmiteANotaFiscalDeSaidaDaExpedicao()
        {
            // An Expedição weighing: the truck leaves heavier, so the net is 38900 − 14900 =
            // 24000.
            var ticket = Pesa("Expedição", Soja, 14900, 38900);
            var viewModel = ListaDeAbril();
            var indice = Indice(viewModel, ticket);
            tela.PreencheDocumento = dialogo =>
            {
                Escolhe<InscricaoEstadualDTO>(dialogo, "cbInscricaoEstadual", i => i.Descricao == "Fazenda Boa Vista - Sede");
                // 24000 Kg at 2.1 gives the 50400 total asserted below.
                Celula(dialogo, 0, "ValorUnitario").Value = 2.1m;
            };

            viewModel.IncluiNotaFiscalDeSaida(indice, TipoDeNotaFiscalDeSaidaVO.Venda);

            var linha = viewModel.Pesagens[indice];
            Assert.Equal($"NF DE SAÍDA 1/1: {24000:#,##0} Kg", linha.DocumentosVinculados);
            // With the full 24000 invoiced the row has no pending message, and the exit balance to
            // link is 0.
            Assert.Null(linha.Mensagem);
            Assert.Equal(0, PesagemSalva(linha.Pesagem.Id).SaldoAVincularSaida);
            var nota = RestClient.Get<NotaFiscalDeSaidaDTO>("VendasAPI/NotasFiscaisDeSaida/Nota", linha.Pesagem.DocumentosVinculados.Single().Id);
            // The invoice item carries the weighing's crop as its only origin crop.
            Assert.Equal(new object[] { "Venda", 24000m, 50400m, 1 }, new object[] { nota.Tipo.Nome, nota.Itens[0].Quantidade, nota.Itens[0].ValorTotal, nota.Itens[0].LavourasDeOrigem.Single().IdLavoura });
            Assert.Empty(tela.Mensagens);
        }

        [Fact]
        public void LancaANotaDoFornecedorDaRecepcaoEmSacas()
        {
            var ticket = Pesa("Recepção", Adubo, 40100, 14100);
            var viewModel = ListaDeAbril();
            var indice = Indice(viewModel, ticket);
            tela.PreencheDocumento = dialogo =>
            {
                // The 26,000 Kg weighed, in sacks of 60 Kg.
                Assert.Equal(433.33m, Math.Round((decimal)Celula(dialogo, 0, "Quantidade").Value, 2));
                // Invoices 400 sacks of 60 Kg, i.e. 24000 Kg, leaving 26000 − 24000 = 2000 Kg of
                // difference.
                Celula(dialogo, 0, "Quantidade").Value = 400m;
                TelaDeTeste.Campo<TextBox>(dialogo, "tbNumeroNotaFiscal").Text = "5566";
                TelaDeTeste.Campo<TextBox>(dialogo, "tbSerieNotaFiscal").Text = "1";
            };

            viewModel.IncluiNotaFiscalDeEntrada(indice);

            var linha = viewModel.Pesagens[indice];
            Assert.Equal($"NF DE FORNECEDOR 5566/1: {24000:#,##0} Kg", linha.DocumentosVinculados);
            Assert.Equal(2000, linha.Diferenca);
            Assert.Equal(2000, PesagemSalva(linha.Pesagem.Id).SaldoAVincularEntrada);
            var nota = Compras.ConsultaNotaFiscalDeCompra(Login.SessionId, linha.Pesagem.DocumentosVinculados.Single().Id);
            Assert.Equal(new object[] { "Cooperativa Agroindustrial do Cerrado", 1 }, new object[] { nota.NomeDoFornecedor, nota.IdInscricaoEstadual });
            // Resubmits the same number and series as a new invoice with another quantity; it is
            // refused as a duplicate for this supplier.
            nota.Id = 0;
            nota.Itens[0].Quantidade = 1;
            Assert.Equal("Nota fiscal já lançada para este fornecedor!", Assert.Throws<Exception>(() => Compras.SalvaNotaFiscalDeCompra(Login.SessionId, nota)).Message);
            Assert.Empty(tela.Mensagens);
        }

        [Fact]
        public void JustificaORestoDaDiferencaEAExcluiNaConsulta()
        {
            var ticket = Pesa("Recepção", Adubo, 40100, 14100);
            var id = ListaDeAbril().Pesagens.Single(p => p.NumeroDoTicket == ticket).Pesagem.Id;
            var item = new NotaFiscalDeCompraDTO.ItemDTO { IdItem = Adubo, Quantidade = 400 };
            // Links the invoice straight through Compras, without a dialog, so the test starts
            // from a 2000 Kg difference.
            Compras.SalvaNotaFiscalDeCompra(Login.SessionId, new NotaFiscalDeCompraDTO { IdPesagem = id, IdFornecedor = 2, NumeroNotaFiscal = 5566, SerieNotaFiscal = "1", Itens = new Infra.Type.ExtendedBindingList<NotaFiscalDeCompraDTO.ItemDTO> { item } });
            var viewModel = ListaDeAbril();
            var indice = Indice(viewModel, ticket);
            Assert.Equal(2000, viewModel.Pesagens[indice].Diferenca);
            // Only the text is typed; the justified weight asserted below is the full 2000 Kg left
            // open.
            tela.PreencheDocumento = dialogo => TelaDeTeste.Campo<TextBox>(dialogo, "tbTexto").Text = "Quebra de peso no transporte do adubo";

            viewModel.JustificaDiferenca(indice);

            // Once justified, the difference becomes null, the row lists two documents and the
            // entry balance drops to 0.
            Assert.Null(viewModel.Pesagens[indice].Diferenca);
            Assert.Equal((2, $"NF DE FORNECEDOR 5566/1: {24000:#,##0} Kg{Environment.NewLine}JUSTIFICATIVA DE DIFERENÇA {2000:#,##0} Kg"), (viewModel.Pesagens[indice].Pesagem.NumeroDeDocumentosVinculados, viewModel.Pesagens[indice].DocumentosVinculados));
            Assert.Equal(0, PesagemSalva(id).SaldoAVincularEntrada);
            // Chooses the justification among the linked documents, since the invoice is also
            // offered.
            tela.Escolhe = opcoes => opcoes.Single(o => o.Caption.StartsWith("JUSTIFICATIVA DE DIFERENÇA - ENTRADA"));
            tela.PreencheDocumento = dialogo =>
            {
                // Opened for consultation, the dialog shows Excluir but not Ok.
                Assert.Equal(new[] { false, true }, new[] { TelaDeTeste.Campo<Button>(dialogo, "btOk").Visible, TelaDeTeste.Campo<Button>(dialogo, "btExcluir").Visible });
                Assert.Equal("Quebra de peso no transporte do adubo", TelaDeTeste.Campo<TextBox>(dialogo, "tbTexto").Text);
                TelaDeTeste.Clica(dialogo, "btExcluir");
                // Excluir leaves DialogResult.OK, which is what makes abre report the deletion to
                // the view model.
                Assert.Equal(DialogResult.OK, dialogo.DialogResult);
            };

            viewModel.ConsultaDocumentosVinculados(indice);

            // Deleting the justification brings the balance back to 2000 and leaves only the
            // invoice linked.
            Assert.Equal(2000, PesagemSalva(id).SaldoAVincularEntrada);
            Assert.Equal((2000, 1), (viewModel.Pesagens[indice].Diferenca, viewModel.Pesagens[indice].Pesagem.NumeroDeDocumentosVinculados));
            Assert.Equal(new[] { "NF DE FORNECEDOR" }, Estoques2.ListaVinculosDePesagem(Login.SessionId, id).Select(v => v.TipoDeDocumento));
            Assert.Empty(tela.Mensagens);
        }

        [Fact]
        public void SemOsPrivilegios1080E1081NaoSeJustificaNemExclui()
        {
            // The almox user is expected to lack the privileges the justification checks.
            Entra("almox", "almox");
            var justificativa = new JustificativaDeDiferencaDePesagemDTO { IdPesagem = 2, PesoJustificadoSaida = 12000, Texto = "Sobra de adubo devolvida", Usuario = new JustificativaDeDiferencaDePesagemDTO.UsuarioDTO() };

            // Opened read-only as almox, the view model hides the delete button.
            Assert.Equal("Collapsed", new JustificativaDeDiferencaDePesagemViewModel(tela, justificativa, true).VisibilidadeBotaoExcluir);
            // The server refuses both saving and deleting for this user, independently of the
            // hidden button.
            Assert.Equal("Sem permissão!", Assert.Throws<Exception>(() => Estoques2.SalvaJustificativaDeDiferencaDePesagem(Login.SessionId, justificativa)).Message);
            Assert.Equal("Sem permissão!", Assert.Throws<Exception>(() => Estoques2.ExcluiJustificativaDeDiferencaDePesagem(Login.SessionId, 2)).Message);
        }

        [Fact]
        public void ConsultaUmDosDocumentosVinculadosEARequisicaoDaRetirada()
        {
            var oferecidos = new List<string>();
            // Records the captions offered and picks service order 103 when it is among them.
            tela.Escolhe = opcoes =>
            {
                oferecidos = opcoes.Select(o => o.Caption).ToList();
                return opcoes.Single(o => o.Caption == "ORDEM DE SERVIÇO 103");
            };
            // The seed weighed for two service orders.
            var viewModel = Lista(2, "01/12/2026", "31/12/2026");

            // Ticket 1 on scale 2 in December has two service orders, so the user must choose one.
            viewModel.ConsultaDocumentosVinculados(Indice(viewModel, 1));

            Assert.Equal(new[] { "ORDEM DE SERVIÇO 101", "ORDEM DE SERVIÇO 103" }, oferecidos);
            // A withdrawal of request 15 that took 30 sacks from the fertiliser of ticket 2.
            var requisicao = Estoques.ConsultaRequisicaoDeMaterial(Login.SessionId, 15);
            // Saves a withdrawal that links 30 sacks, 1800 Kg, to ticket 2, so that ticket now has
            // request 15 among its documents.
            RestClient.Post("EstoquesAPI/RequisicoesDeMateriais/SalvaRetirada", new RetiradaDeMaterialDTO
            {
                IdRequisicaoDeMaterial = 15, TimeStampDaRequisicao = requisicao.TimeStamp, IdLocalDeArmazenagem = requisicao.IdLocalDeArmazenagem, Data = DateTime.Today,
                Movimentos = { new RetiradaDeMaterialDTO.Movimento { IdItem = Adubo, NomeDoItem = "ADUBO NPK 04-14-08", Quantidade = 30, IdPesagem = 2, PesoLiquido = 1800 } }
            });
            viewModel = Lista();

            // Documentos keeps the title of the service order opened in the first consultation,
            // then gets the request from this one.
            viewModel.ConsultaDocumentosVinculados(Indice(viewModel, 2));

            Assert.Equal(new[] { "Ordem de serviço 103", "Requisição 015" }, tela.Documentos);
            Assert.Empty(tela.Mensagens);
        }

        [Fact]
        public void ORomaneioERecusadoNaPesagemCanceladaOuSemSaldo()
        {
            // Both are soy receptions: the first, of 25000 Kg, gets cancelled; the second, of
            // 30000 Kg, is fully linked by a romaneio of 30000.
            var (cancelado, semSaldo) = (Pesa("Recepção", Soja, 38000, 13000), Pesa("Recepção", Soja, 45200, 15200));
            var viewModel = ListaDeAbril();
            var pesagem = PesagemSalva(viewModel.Pesagens[Indice(viewModel, cancelado)].Pesagem.Id);
            pesagem.DataEHoraDoCancelamento = DateTime.Now;
            Estoques2.SalvaPesagem(Login.SessionId, pesagem);
            var romaneio = new RomaneioDeEntradaDTO { IdPesagem = viewModel.Pesagens[Indice(viewModel, semSaldo)].Pesagem.Id, IdItemDeEstoque = Soja, IdLavoura = 1, IdLocalDeArmazenagem = 3, PesoLiquido = 30000, DataDaEntrada = new DateTime(2026, 4, 6) };
            // Uses up the whole 30000 Kg balance of the second weighing.
            Graos.SalvaRomaneioDeEntrada(Login.SessionId, romaneio);

            viewModel.IncluiRomaneioDeEntrada(Indice(viewModel, cancelado));
            viewModel.IncluiRomaneioDeEntrada(Indice(viewModel, semSaldo));

            // Both refusals come before any dialog opens, so Documentos stays empty.
            Assert.Equal(new[] { "Operação não permitida para pesagem cancelada!", "Pesagem sem saldo a vincular!" }, tela.Mensagens);
            Assert.Empty(tela.Documentos);
            // With Id 0 the same romaneio counts as a new one and is refused, the message giving
            // the remaining balance of 0 Kg.
            romaneio.Id = 0;
            Assert.Equal("Pesagem sem saldo a vincular! Saldo: 0 Kg", Assert.Throws<Exception>(() => Graos.SalvaRomaneioDeEntrada(Login.SessionId, romaneio)).Message);
            // Pointing the romaneio at the cancelled weighing gets the cancellation refusal
            // instead.
            romaneio.IdPesagem = pesagem.Id;
            Assert.Equal("Operação não permitida para pesagem cancelada!", Assert.Throws<Exception>(() => Graos.SalvaRomaneioDeEntrada(Login.SessionId, romaneio)).Message);
        }

        [Fact]
        public void AClassificacaoEUmaPorTicketComOsValoresDe0A100()
        {
            var ticket = Pesa("Recepção", Soja, 45200, 15200);
            var classificacao = new ClassificacaoDeProdutoDTO
            {
                IdPesagem = ListaDeAbril().Pesagens.Single(p => p.NumeroDoTicket == ticket).Pesagem.Id,
                IdCultura = 1,
                IdTabela = 1,
                Itens = new List<ClassificacaoDeProdutoDTO.Item> { new ClassificacaoDeProdutoDTO.Item { IdVariavel = 1, Valor = 14 }, new ClassificacaoDeProdutoDTO.Item { IdVariavel = 2, Valor = 120 }, new ClassificacaoDeProdutoDTO.Item { IdVariavel = 3, Valor = 0 } }
            };

            // Variable 2 is given 120, out of the 0 to 100 range, and the message names that
            // variable.
            Assert.Equal("Informe Impureza (%) de 0 a 100!", Assert.Throws<Exception>(() => Graos.SalvaClassificacaoDeProduto(Login.SessionId, classificacao)).Message);
            // With the impurity set to 1 the classification saves.
            classificacao.Itens[1].Valor = 1;
            Graos.SalvaClassificacaoDeProduto(Login.SessionId, classificacao);
            // With Id 0 the save is treated as a second classification for the same weighing,
            // which is refused.
            classificacao.Id = 0;
            Assert.Equal("Classificação já incluída para este ticket!", Assert.Throws<Exception>(() => Graos.SalvaClassificacaoDeProduto(Login.SessionId, classificacao)).Message);
        }
    }
}
