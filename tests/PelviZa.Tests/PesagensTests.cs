using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Balanca;
using DataTransfer.DTO;
using DataTransfer.Proxy;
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
    public class PesagensTests : ComServidor, IDisposable
    {
        /// <summary>
        /// Opens the real weighing and cancellation dialogs, lets the test fill them and confirms
        /// them unless in view-only mode; the documents of a weighing are not made here.
        /// </summary>
        private class Tela : TelaDeTeste, IPesagensView
        {
            public Action<PesagemView, BalancaDTO> Preenche = (dialogo, balanca) => { };
            public readonly List<bool> Modos = new List<bool>();
            public string Justificativa;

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
                    return ConfirmaDialogo(dialogo) ? dialogo.Justificativa : null;
                }
            }

            public bool EditaClassificacaoDeProduto(ClassificacaoDeProdutoDTO classificacao, bool isModoConsulta) => false;
            public bool EditaRomaneio(RomaneioDeEntradaDTO romaneio, LavourasDoAnoSafraECulturaDTO lavouras, bool isModoConsulta) => false;
            public bool EditaNotaFiscalDeSaida(NotaFiscalDeSaidaDTO nota, bool isModoConsulta) => false;
            public bool EditaNotaFiscalDeFornecedor(NotaFiscalDeCompraDTO nota, bool isModoConsulta) => false;
            public bool EditaRequisicaoDeMaterial(int idRequisicao) => false;
            public void ConsultaOrdemDeCarregamentoDeRacao(OrdemDeCarregamentoDeRacaoDTO ordem) { }
            public bool EditaJustificativaDeDiferenca(JustificativaDeDiferencaDePesagemDTO justificativa, bool isModoConsulta) => false;
            public bool RealizaLogin() => false;
        }

        private readonly Tela tela = new Tela();
        private readonly string pasta = Path.Combine(Path.GetTempPath(), "PelviZa.Tests." + Guid.NewGuid().ToString("N"));
        // The loaded truck on the scale, then the empty one; the scale corrects by 1.002.
        private readonly BalancaTcp carregado = new BalancaTcp(42000m, 0);
        private readonly BalancaTcp vazio = new BalancaTcp(15000m, 0);

        public PesagensTests()
        {
            FileWriter.Pasta = pasta;
            DataLinkProxy.DataLink = new RemoteDataLink();
            carregado.Inicia();
            vazio.Inicia();
            var balanca = Estoques2.ConsultaBalanca(Login.SessionId, 1);
            balanca.NumeroDaPorta = carregado.Porta;
            RestClient.Post<IdentificadorDTO>("EstoquesAPI/Balancas/Salva", balanca);
        }

        public new void Dispose()
        {
            DataLinkProxy.DataLink = new RemoteDataLink();
            carregado.Dispose();
            vazio.Dispose();
            if (Directory.Exists(pasta))
                Directory.Delete(pasta, true);
            base.Dispose();
        }

        /// <summary>
        /// The weighings of March 2026 on the first scale.
        /// </summary>
        private PesagensViewModel Lista()
        {
            var viewModel = new PesagensViewModel(tela) { DataInicial = "01/03/2026", DataFinal = "31/03/2026" };
            viewModel.AplicaFiltro();
            return viewModel;
        }

        private static int Indice(PesagensViewModel viewModel, int ticket) => viewModel.Pesagens.ToList().FindIndex(p => p.NumeroDoTicket == ticket);

        private static PesagemDTO Salva(int id) => Estoques2.ConsultaPesagem(Login.SessionId, id);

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
            TelaDeTeste.Clica(dialogo, "btLerPesoDeEntrada");
        }

        private static void Escolhe<T>(Form dialogo, string nome, Func<T, bool> opcao)
        {
            var lista = TelaDeTeste.Campo<ComboBox>(dialogo, nome);
            lista.SelectedItem = lista.Items.Cast<T>().Single(opcao);
        }

        [Fact]
        public void ListaAsPesagensDaBalancaFiltraBuscaEOrdena()
        {
            var viewModel = Lista();

            Assert.Equal(new[] { 5, 4, 3, 2, 1 }, viewModel.Pesagens.Select(p => p.NumeroDoTicket));
            Assert.Equal(new[] { "Ticket não emitido", "Cancelado", "Ticket não emitido", "Diferença", null }, viewModel.Pesagens.Select(p => p.Mensagem));
            Assert.Equal($"NF DE FORNECEDOR 1234/1: {27200:#,##0} Kg", viewModel.Pesagens[4].DocumentosVinculados);
            viewModel.TextoBusca = "pedro";
            Assert.Equal(new[] { 5, 2 }, viewModel.Pesagens.Select(p => p.NumeroDoTicket));
            viewModel.OrdenaPesagens("NumeroDoTicket");
            Assert.Equal(new[] { 2, 5 }, viewModel.Pesagens.Select(p => p.NumeroDoTicket));
            viewModel.IdBalanca = 2;
            Assert.Empty(viewModel.Pesagens);
            viewModel.IdBalanca = 1;
            viewModel.AtualizaPesagens();
            Assert.Equal(new[] { 5, 2 }, viewModel.Pesagens.Select(p => p.NumeroDoTicket));
            Assert.Empty(tela.Mensagens);
        }

        [Fact]
        public void IncluiAPesagemComOPesoDeEntradaEAlteraComOPesoDeSaida()
        {
            var viewModel = new PesagensViewModel(tela);
            tela.Preenche = (dialogo, balanca) => PreencheAEntrada(dialogo);

            Assert.True(viewModel.IncluiPesagem());

            var linha = viewModel.Pesagens[0];
            Assert.Equal(new object[] { 6, 42084, null, "DEF4G56", "Ticket não emitido" }, new object[] { linha.NumeroDoTicket, linha.PesoNaEntrada, linha.PesoLiquido, linha.PrimeiraPlaca, linha.Mensagem });
            tela.Preenche = (dialogo, balanca) =>
            {
                balanca.NumeroDaPorta = vazio.Porta;
                TelaDeTeste.Clica(dialogo, "btLerPesoDeSaida");
            };

            viewModel.AlteraPesagem(0);

            Assert.Equal(new int?[] { 15030, 27054 }, new[] { linha.PesoNaSaida, linha.PesoLiquido });
            var salva = Salva(linha.Pesagem.Id);
            Assert.Equal(new object[] { 6, 42084, 15030, 27054, "Recepção", 1, 2, "MILHO 2025/2026 - T02 - DKB 390", "PEDRO SOUZA", "DEF4G56" },
                new object[] { salva.NumeroDoTicket, salva.PesoNaEntrada, salva.PesoNaSaida, salva.PesoLiquido, salva.TipoDeMovimentacao, salva.IdItemDeEstoque, salva.IdLavoura, salva.DescricaoDaLavoura, salva.NomeDoMotorista, salva.PrimeiraPlaca });
            Assert.Equal(new[] { false, false }, tela.Modos);
            Assert.Empty(tela.Mensagens);
        }

        [Fact]
        public void OTicketEmitidoAbreSomenteParaConsulta()
        {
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

            viewModel.AlteraPesagem(Indice(viewModel, 1));

            Assert.NotNull(aberto);
            Assert.Equal(new[] { true }, tela.Modos);
            Assert.Empty(tela.Mensagens);
        }

        [Fact]
        public void EmiteOTicketEmPdf()
        {
            var viewModel = Lista();
            var indice = Indice(viewModel, 5);

            viewModel.EmiteTicket(indice, PesagensViewModel.TipoDeSaida.Pdf);

            Assert.NotNull(viewModel.Pesagens[indice].DataEHoraDaEmissaoDoTicket);
            Assert.Equal("Diferença", viewModel.Pesagens[indice].Mensagem);
            Assert.NotNull(Salva(5).DataEHoraDaEmissaoDoTicket);
            var leitor = new PdfReader(Directory.GetFiles(pasta, "*.pdf").Single());
            var textos = Regex.Matches(Encoding.GetEncoding(1252).GetString(leitor.GetPageContent(1)), @"\((.*?)\)\s*Tj").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            Assert.Contains("TICKET DE PESAGEM", textos);
            Assert.Contains($"      Número: 5", textos);
            Assert.Contains("ADUBO NPK 04-14-08", textos);
            Assert.Contains($"{18400:#,###}", textos);
            Assert.Empty(tela.Mensagens);
        }

        [Fact]
        public void ImprimeOTicketEmitidoNaImpressora()
        {
            var impressos = Path.Combine(pasta, "impressora");
            Environment.SetEnvironmentVariable("PASTA_DA_IMPRESSORA", impressos);
            ImpressorDeArquivo.Comando = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/Impressora/imprime"));
            tela.Resposta = false;
            var viewModel = Lista();

            viewModel.EmiteTicket(Indice(viewModel, 2), PesagensViewModel.TipoDeSaida.Impressa);

            Assert.StartsWith("%PDF", File.ReadAllText(Directory.GetFiles(impressos).Single()));
            Assert.Empty(tela.Mensagens);
        }

        [Fact]
        public void ReabreOTicketEmitido()
        {
            var viewModel = Lista();
            var indice = Indice(viewModel, 2);

            viewModel.ReabrePesagem(indice);

            Assert.Equal("Ticket não emitido", viewModel.Pesagens[indice].Mensagem);
            Assert.Null(Salva(2).DataEHoraDaEmissaoDoTicket);
            Assert.Empty(tela.Mensagens);
        }

        [Fact]
        public void CancelaAPesagemComAJustificativa()
        {
            tela.Justificativa = "Motorista desistiu da carga";
            var viewModel = Lista();
            var indice = Indice(viewModel, 5);

            viewModel.CancelaPesagem(indice);

            Assert.Equal("Cancelado", viewModel.Pesagens[indice].Mensagem);
            var salva = Salva(5);
            Assert.NotNull(salva.DataEHoraDoCancelamento);
            Assert.Equal("Carga de adubo - JUSTIFICATIVA CANCELAMENTO: Motorista desistiu da carga", salva.Observacoes);
            Assert.Empty(tela.Mensagens);
        }

        [Fact]
        public void AJustificativaDoCancelamentoTemAoMenos15Caracteres()
        {
            var viewModel = new JustificativaDeCancelamentoDePesagemViewModel(tela) { Justificativa = "  desistiu     " };

            viewModel.Finaliza();

            Assert.Equal("A justificativa deve conter pelo menos 15 caracteres!", tela.Mensagens.Single().Trim());
            Assert.Null(tela.Fechada);
        }

        [Fact]
        public void APesagemComDocumentosVinculadosNaoECancelada()
        {
            var viewModel = Lista();

            viewModel.CancelaPesagem(Indice(viewModel, 1));

            var mensagem = "Operação não permitida para tickets já vinculados a outros documentos. Para cancelar, é necessário primeiro desvincular!";
            Assert.Equal(new[] { mensagem }, tela.Mensagens);
            var pesagem = Salva(1);
            pesagem.DataEHoraDoCancelamento = DateTime.Now;
            Assert.Equal(mensagem, Assert.Throws<Exception>(() => Estoques2.SalvaPesagem(Login.SessionId, pesagem)).Message);
            Assert.Null(Salva(1).DataEHoraDoCancelamento);
        }

        [Fact]
        public void NaBalancaBloqueadaNaoSePesa()
        {
            var viewModel = new PesagensViewModel(tela) { IdBalanca = 3 };

            Assert.False(viewModel.IncluiPesagem());

            Assert.Equal(new[] { "Balança bloqueada!" }, tela.Mensagens);
            Assert.Empty(tela.Modos);
            var pesagem = new PesagemDTO { IdBalanca = 3, TipoDeMovimentacao = "Recepção", PesoNaEntrada = 1000, DataEHoraDaEntrada = DateTime.Now };
            Assert.Equal("Balança bloqueada!", Assert.Throws<Exception>(() => Estoques2.SalvaPesagem(Login.SessionId, pesagem)).Message);
        }

        [Fact]
        public void AEstacaoOfflineBloqueiaABalancaPesaEEnviaAsPesagens()
        {
            DataLinkProxy.DataLink = new LocalDataLink(Path.Combine(Directory.CreateDirectory(pasta).FullName, "PesagensOffline.json"));
            var viewModel = new PesagensViewModel(tela);
            Assert.True(viewModel.IsOffLine);
            Assert.Equal("Administrador", Estoques2.ConsultaBalanca(Login.SessionId, 1).NomeDoUsuarioBloqueador);

            viewModel.DownloadCadastros();
            // The station knows only the drivers of its own weighings.
            tela.Preenche = (dialogo, balanca) =>
            {
                TelaDeTeste.Campo<TextBox>(dialogo, "tbPrimeiraPlaca").Text = "DEF4G56";
                PreencheAEntrada(dialogo);
            };
            Assert.True(viewModel.IncluiPesagem());

            Assert.Equal(6, viewModel.Pesagens.Single().NumeroDoTicket);
            Assert.Equal(1, PesagensUploader.NumeroDePesagensParaUpload);
            var servidor = new RemoteDataLink();
            Assert.Empty(servidor.ListaPesagens(1, DateTime.Today, DateTime.Today));
            viewModel.UploadPesagens();
            Assert.Equal(0, PesagensUploader.NumeroDePesagensParaUpload);
            var enviada = servidor.ListaPesagens(1, DateTime.Today, DateTime.Today).Single();
            Assert.Equal(new object[] { 6, 42084, "PEDRO SOUZA" }, new object[] { enviada.NumeroDoTicket, enviada.PesoNaEntrada, enviada.NomeDoMotorista });
            Assert.Equal(new[] { "Concluído!" }, tela.Mensagens);
        }

        [Fact]
        public void AEstacaoOfflineSoEncerraComAFilaVazia()
        {
            DataLinkProxy.DataLink = new LocalDataLink(Path.Combine(Directory.CreateDirectory(pasta).FullName, "PesagensOffline.json"));
            var viewModel = new PesagensViewModel(tela);
            var pesagem = DataLinkProxy.DataLink.SalvaPesagem(new PesagemDTO { IdBalanca = 1, TipoDeMovimentacao = "Pesagem avulsa", PesoNaEntrada = 9800, DataEHoraDaEntrada = DateTime.Now, NomeDoMotorista = "CARLOS LIMA", PrimeiraPlaca = "GHI7J89" });
            PesagensUploader.IncluiPesagemNaFila(pesagem);

            viewModel.EncerraPesagemOffLine();

            Assert.Equal(new[] { "Operação não permitida enquanto houver pesagens para upload!" }, tela.Mensagens);
            Assert.NotNull(Estoques2.ConsultaBalanca(Login.SessionId, 1).DataEHoraDoBloqueio);
            viewModel.UploadPesagens();
            viewModel.EncerraPesagemOffLine();
            Assert.Equal("Encerrado!", tela.Mensagens.Last());
            Assert.Null(Estoques2.ConsultaBalanca(Login.SessionId, 1).DataEHoraDoBloqueio);
        }
    }
}
