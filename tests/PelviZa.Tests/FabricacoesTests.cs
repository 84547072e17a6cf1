/*
 * Exercises the list of manufacturing runs, in which raw materials leave stock and the product
 * enters at their summed value. For each include, copy, change or consult command, the fake view
 * Tela opens a real run dialog and lets the test's Preenche callback fill it. It then confirms the
 * dialog unless it is in consult mode. Dialogo hides the dialog's pickers so that they answer the
 * ids the test set beforehand. Results are checked in the list's rows and in Dados: movements with
 * origin FABRICACAO, balances, transaction history and accounting entries. Other tests import a
 * DG8000 comma-separated file, check a user's permissions, and post runs straight to the server to
 * see what it refuses.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataTransfer.DTO;
using Domain.selectable;
using Facilities.classes;
using GRBase.components;
using GRBase.generico;
using Infra.Type;
using PelviZa.Interfaces;
using PelviZa.ViewModels;
using PelviZa.Views;
using Servidor;
using WebserviceClients.Rest;
using WebserviceClients.Services;
using Xunit;

namespace PelviZa.Tests
{
    public class FabricacoesTests : ComServidor
    {
        /// <summary>
        /// Ids of stock items and storage locations in the test data.
        /// </summary>
        private const int Adubo = 1, Diesel = 2, Parafuso = 3, Herbicida = 4, MaoDeObra = 5, Almoxarifado = 1, Tanque = 2;

        /// <summary>
        /// The real run dialog, shown (Mono's bindings write back only on a shown form), whose
        /// pickers answer what the test chose and whose messages are kept.
        /// </summary>
        private class Dialogo : FabricacaoView, IFabricacaoView
        {
            public readonly List<string> Mensagens = new List<string>();
            /// <summary>
            /// Answers for the pickers: Itens for the items picker, Local for any SelecionaItem
            /// pick (locations, and the item link in one test), Lote for the lot picker.
            /// </summary>
            public int[] Itens = { };
            public int Local, Lote;

            public Dialogo(FabricacaoDTO fabricacao, bool modoConsulta) : base(fabricacao, modoConsulta) => Show();

            /// <summary>
            /// Dialogo re-declares IFabricacaoView, so calls through the interface reach these
            /// public new methods instead of the base form's. Each id in Itens must occur exactly
            /// once in the list offered, or Single throws.
            /// </summary>
            public new List<ItemDeEstoqueDTO> SelecionaItensDeEstoque(List<ItemDeEstoqueDTO> itensDeEstoque) => Itens.Select(i => itensDeEstoque.Single(o => o.Id == i)).ToList();
            /// <summary>
            /// The lot is looked up on the server among the item's lots, by the id set in Lote.
            /// </summary>
            public new LoteDeEstoqueDTO SelecionaLoteDeEstoque(ItemDeEstoqueDTO itemDeEstoque) => Estoques.ListaLotesDeEstoque(Login.SessionId, itemDeEstoque.Id).Single(l => l.Id == Lote);
            public new void showMessage(Exception ex) => Mensagens.Add(ex.Message.Trim());
            public override SelectableItem SelecionaItem(string titulo, ExtendedSelectableList opcoes) => opcoes.Single(o => o.Id == Local);

            /// <summary>
            /// The raw material grid's data source, whose rows are edited directly as the user
            /// would.
            /// </summary>
            public ExtendedBindingList<FabricacaoViewModel.MateriaPrimaVM> MateriasPrimas => (ExtendedBindingList<FabricacaoViewModel.MateriaPrimaVM>)TelaDeTeste.Campo<DataGridView>(this, "gridMateriasPrimas").DataSource;

            /// <summary>
            /// Picks the option of a lookup field as the user does.
            /// </summary>
            public void Escolhe(string campo, int id)
            {
                // Calls the lookup's Escolhe with the option matching the id among all its
                // options.
                var lookup = TelaDeTeste.Campo<LookupTextBox>(this, campo);
                lookup.Escolhe(lookup.DataSource.Todos.Single(o => o.Id == id));
            }

            /// <summary>
            /// OnClick on Label is protected; invoking it raises the Click event just as a user's
            /// click would.
            /// </summary>
            public void Clica(string rotulo) => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(TelaDeTeste.Campo<Label>(this, rotulo), new object[] { EventArgs.Empty });
        }

        private class Tela : TelaDeTeste, IFabricacoesView
        {
            public Action<Dialogo> Preenche = dialogo => { };
            public Dialogo Aberto;
            public string Arquivo, TipoDeArquivo;

            public bool EditaFabricacao(FabricacaoDTO fabricacao, bool modoConsulta)
            {
                // Only one dialog is kept open: the previous one is disposed before the new one is
                // built. The last one stays in Aberto so it can be checked after the command.
                Aberto?.Dispose();
                Aberto = new Dialogo(fabricacao, modoConsulta);
                Preenche(Aberto);
                // In consult mode the dialog is not confirmed and the answer is false.
                return !modoConsulta && ConfirmaDialogo(Aberto);
            }

            public string SelecionaArquivoParaImportacao(string tipoDeArquivo)
            {
                TipoDeArquivo = tipoDeArquivo;
                return Arquivo;
            }
        }

        private readonly Tela tela = new Tela();

        private FabricacoesViewModel Lista()
        {
            // AtualizaView loads the rows of the current period.
            var viewModel = new FabricacoesViewModel(tela);
            viewModel.AtualizaView();
            return viewModel;
        }

        /// <summary>
        /// 10 SC of fertiliser at the warehouse from 100 bolts there (1,50 each) and 20 L of diesel
        /// from the tank (5,975 each).
        /// </summary>
        private static void PreencheFabricacao(Dialogo dialogo)
        {
            // DateTextBox wraps a TextBox, which is where the date is typed.
            TelaDeTeste.Campo<DateTextBox>(dialogo, "tbDataReferencia").TextBox.Text = "20/03/2026";
            // Padded and lower case; the list shows OP-7, so the number is trimmed and
            // upper-cased.
            TelaDeTeste.Campo<TextBox>(dialogo, "tbNumeroProducao").Text = " op-7 ";
            dialogo.Escolhe("tbNomeDoProduto", Adubo);
            dialogo.Escolhe("tbNomeDoLocalDeArmazenagemDoProduto", Almoxarifado);
            var quantidade = TelaDeTeste.Campo<NumericTextBox>(dialogo, "tbQuantidadeDeProduto");
            quantidade.Text = "10";
            // WriteValue pushes the typed text into the bound source at once, without waiting for
            // the field to lose focus.
            quantidade.DataBindings["Text"].WriteValue();
        }

        private static void IncluiMateriasPrimas(Dialogo dialogo)
        {
            // Adds two rows through the picker, bolts first and then diesel. Each row's location
            // picker answers the id set in Local just before it.
            dialogo.Itens = new[] { Parafuso, Diesel };
            dialogo.Clica("lbIncluir");
            dialogo.Local = Almoxarifado;
            dialogo.MateriasPrimas[0].SelecionaLocalDeArmazenagem();
            dialogo.MateriasPrimas[0].Quantidade = 100;
            dialogo.Local = Tanque;
            dialogo.MateriasPrimas[1].SelecionaLocalDeArmazenagem();
            dialogo.MateriasPrimas[1].Quantidade = 20;
        }

        private FabricacoesViewModel Inclui()
        {
            tela.Preenche = dialogo =>
            {
                PreencheFabricacao(dialogo);
                IncluiMateriasPrimas(dialogo);
            };
            var viewModel = Lista();
            viewModel.IncluiFabricacao();
            return viewModel;
        }

        /// <summary>
        /// Movements posted for one run, found by origin and the run's id.
        /// </summary>
        private List<MovimentoDeEstoque> Movimentos(int id) => Dados.MovimentosDeEstoque.Where(m => m.Origem == "FABRICACAO" && m.IdOrigem == id).ToList();

        [Fact]
        public void IncluiUmaFabricacaoQueMovimentaOEstoque()
        {
            tela.Preenche = dialogo =>
            {
                PreencheFabricacao(dialogo);
                // Confirming before any raw material is added shows the message and keeps the
                // dialog open. The callback then adds them, and Tela confirms again.
                TelaDeTeste.ConfirmaDialogo(dialogo);
                Assert.Equal(new[] { "Nenhuma matéria prima informada!" }, dialogo.Mensagens);
                IncluiMateriasPrimas(dialogo);
            };
            var viewModel = Lista();

            viewModel.IncluiFabricacao();

            var linha = viewModel.Itens.Single();
            Assert.Equal(new object[] { new DateTime(2026, 3, 20), "OP-7", "ADUBO NPK 04-14-08", "ALMOXARIFADO CENTRAL", 10m, "SC60" }, new object[] { linha.Data, linha.NumeroProducao, linha.NomeDoItemDeEstoque, linha.NomeDoLocalDeArmazenagem, linha.Quantidade, linha.AbreviaturaDaUnidade });
            // Two exits and one entry: bolts 100 × 1.50 = 150.00, diesel 20 × 5.975 = 119.50, and
            // the 10 SC of product entered at their sum, 269.50.
            Assert.Equal(new[] { "SAIDA 3 1 100 150.00", "SAIDA 2 2 20 119.50", "ENTRADA 1 1 10 269.50" }, Movimentos(linha.Id).Select(m => FormattableString.Invariant($"{m.Natureza} {m.IdItem} {m.IdLocal} {m.Quantidade:0.##} {m.Valor:0.00}")));
            // Adubo at the warehouse that day is 40 worth 4869.50, so it held 30 worth 4600 before
            // the run.
            Assert.Equal((40m, 4869.5m), Estoque.Saldo(Dados, Adubo, Almoxarifado, null, new DateTime(2026, 3, 20)));
            Assert.Equal(new[] { "Inclusão" }, Dados.HistoricoDeTransacoes.Where(t => t.Tabela == "FABRICAÇÃO").Select(t => t.Operacao));
            Assert.Empty(tela.Mensagens);
        }

        [Fact]
        public void AMateriaPrimaPorLoteSaiDoLoteEscolhidoQueOutroItemNaLinhaDescarta()
        {
            var lote = string.Empty;
            tela.Preenche = dialogo =>
            {
                PreencheFabricacao(dialogo);
                // Both rows start as herbicide, 10 units each from lot 2.
                dialogo.Itens = new[] { Herbicida, Herbicida };
                dialogo.Clica("lbIncluir");
                dialogo.Local = Almoxarifado;
                dialogo.MateriasPrimas[0].SelecionaLocalDeArmazenagem();
                dialogo.Lote = 2;
                foreach (var materiaPrima in dialogo.MateriasPrimas)
                {
                    materiaPrima.Quantidade = 10;
                    materiaPrima.SelecionaLoteDeEstoque();
                }
                // The second row's item link, whose picker answers the bolts.
                dialogo.Local = Parafuso;
                dialogo.MateriasPrimas[1].SelecionaItemDeEstoque();
                lote = dialogo.MateriasPrimas[1].NumeroDoLote;
            };
            var viewModel = Lista();

            viewModel.IncluiFabricacao();

            Assert.Empty(tela.Aberto.Mensagens);
            // Changing the row's item cleared its lot number.
            Assert.Null(lote);
            var saidas = Movimentos(viewModel.Itens.Single().Id).Where(m => m.Natureza == Estoque.Saida);
            // The herbicide leaves lot 2 worth 460, and the bolts leave with no lot at 10 × 1.50 =
            // 15.
            Assert.Equal(new[] { (Herbicida, (int?)2, 460m), (Parafuso, (int?)null, 15m) }, saidas.Select(m => (m.IdItem, m.IdLote, m.Valor)));
            Assert.Empty(tela.Mensagens);
        }

        [Fact]
        public void OValorDoProdutoAcompanhaORecalculoDasMateriasPrimas()
        {
            var id = Inclui().Itens.Single().Id;

            // A purchase dated before the run raises the bolts' average cost from 1,50 to 2,25.
            Estoque.Lanca(Dados, new[] { new MovimentoDeEstoque { Data = new DateTime(2026, 3, 1), Natureza = Estoque.Entrada, IdItem = Parafuso, IdLocal = Almoxarifado, Quantidade = 460, Valor = 1380, Origem = "COMPRA" } });

            var movimentos = Movimentos(id);
            Assert.Equal(225m, movimentos.Single(m => m.IdItem == Parafuso).Valor);
            // The product follows: 100 × 2.25 = 225, plus 119.50 for the diesel, is 344.50.
            Assert.Equal(344.5m, movimentos.Single(m => m.Natureza == Estoque.Entrada).Valor);
        }

        [Fact]
        public void ListaOPeriodoBuscaEOrdena()
        {
            var viewModel = Inclui();
            tela.Preenche = dialogo => dialogo.Escolhe("tbNomeDoProduto", Parafuso);
            // Copies row 0 with the product changed to bolts, which gives a second run on the same
            // date.
            viewModel.CopiaFabricacao(0);

            // The search and the order take in the rows just added as well.
            viewModel.TextoBusca = "sextavado";
            Assert.Equal(new[] { "PARAFUSO SEXTAVADO 1/2" }, viewModel.Itens.Select(i => i.NomeDoItemDeEstoque));
            viewModel.TextoBusca = string.Empty;
            viewModel.OrdenaItens("NomeDoItemDeEstoque");
            Assert.Equal(new[] { "ADUBO NPK 04-14-08", "PARAFUSO SEXTAVADO 1/2" }, viewModel.Itens.Select(i => i.NomeDoItemDeEstoque));

            viewModel.DataInicial = new DateTime(2026, 3, 20);
            viewModel.DataFinal = new DateTime(2026, 3, 20);
            Assert.Equal("De 20/03/2026 a 20/03/2026", viewModel.DescricaoDoPeriodo);
            // A new list built afterwards shows the runs of the period just set: two on 20/03,
            // none from 21/03 on. So the dates outlast the view model that set them.
            Assert.Equal(2, Lista().Itens.Count);
            viewModel.DataInicial = new DateTime(2026, 3, 21);
            Assert.Empty(Lista().Itens);
            Assert.Empty(tela.Mensagens);
        }

        [Fact]
        public void CopiaAlteraConsultaEExclui()
        {
            var viewModel = Inclui();
            var original = viewModel.Itens.Single().Id;

            tela.Preenche = dialogo => { };
            // With an empty callback, the copy is confirmed as it opened: the same run under a new
            // id.
            viewModel.CopiaFabricacao(0);
            var copia = viewModel.Itens[1].Id;
            Assert.NotEqual(original, copia);
            var materiasPrimas = Dados.Fabricacoes.SelectMany(f => f.MateriasPrimas).Select(m => m.Id);
            // The copy's raw materials get ids of their own, so the list of all ids has no
            // duplicates.
            Assert.Equal(materiasPrimas.Distinct(), materiasPrimas);
            // Each run has three movements: two exits and one entry.
            Assert.Equal(6, Movimentos(original).Count + Movimentos(copia).Count);

            tela.Preenche = dialogo =>
            {
                var quantidade = TelaDeTeste.Campo<NumericTextBox>(dialogo, "tbQuantidadeDeProduto");
                quantidade.Text = "12";
                quantidade.DataBindings["Text"].WriteValue();
            };
            viewModel.AlteraFabricacao(1);
            Assert.Equal(12m, viewModel.Itens[1].Quantidade);
            // Changing the product quantity rewrites the run's entry movement.
            Assert.Equal(12m, Movimentos(copia).Single(m => m.Natureza == Estoque.Entrada).Quantidade);

            viewModel.ConsultaFabricacao(1);
            // In consult mode the cancel button reads Fechar and the fields are read-only.
            Assert.Equal("Fechar", TelaDeTeste.Campo<Button>(tela.Aberto, "btCancelar").Text);
            Assert.True(TelaDeTeste.Campo<TextBox>(tela.Aberto, "tbNumeroProducao").ReadOnly);

            viewModel.ExcluiFabricacao(1);
            Assert.Equal(new[] { original }, viewModel.Itens.Select(i => i.Id));
            // Deleting a run removes its movements. The history records both inclusions, the
            // change and the deletion, in that order.
            Assert.Empty(Movimentos(copia));
            Assert.Equal(new[] { "Inclusão", "Inclusão", "Alteração", "Exclusão" }, Dados.HistoricoDeTransacoes.Where(t => t.Tabela == "FABRICAÇÃO").Select(t => t.Operacao));
            Assert.Empty(tela.Mensagens);
        }

        [Fact]
        public void OAlmoxarifeIncluiMasNaoAlteraNemExclui()
        {
            // Entra signs in as that user before the view is built, so the view's buttons reflect
            // that user's rights.
            Entra("almox", "almox");

            using (var view = new FabricacoesView())
            {
                view.Show();
                Assert.Equal(new[] { true, true, true, false, false }, new[] { "btIncluir", "btCopiar", "btImportar", "btAlterar", "btExcluir" }.Select(b => TelaDeTeste.Campo<Button>(view, b).Enabled));
            }
        }

        [Fact]
        public void ApresentaOLancamentoContabil()
        {
            var viewModel = Inclui();
            // Labour has no cost, so a run of labour alone records no accounting entry.
            tela.Preenche = dialogo =>
            {
                PreencheFabricacao(dialogo);
                dialogo.Itens = new[] { MaoDeObra };
                dialogo.Clica("lbIncluir");
                dialogo.Local = Almoxarifado;
                dialogo.MateriasPrimas[0].SelecionaLocalDeArmazenagem();
                dialogo.MateriasPrimas[0].Quantidade = 1;
            };
            viewModel.IncluiFabricacao();

            viewModel.ConsultaLancamentoContabil(0);
            // Row 0 has an entry. Row 1, the labour run, has none and yields the message, so
            // Lancamentos holds only the first entry.
            viewModel.ConsultaLancamentoContabil(1);

            var lancamento = tela.Lancamentos.Single();
            Assert.Equal(new DateTime(2026, 3, 20), lancamento.Data);
            // The inputs stock is debited the product's 269.50, and the parts and fuel stocks are
            // credited 150.00 and 119.50.
            Assert.Equal(new[] { "1.1.3.01 - ESTOQUE DE INSUMOS D 269.50", "1.1.3.03 - ESTOQUE DE PEÇAS C 150.00", "1.1.3.02 - ESTOQUE DE COMBUSTÍVEIS C 119.50" },
                lancamento.Partidas.Select(p => FormattableString.Invariant($"{p.NomeDaContaContabil} {(p.ValorDebito != null ? "D" : "C")} {p.ValorDebito ?? p.ValorCredito:0.00}")));
            using (var dialogo = new LancamentoContabilView(lancamento))
                Assert.Same(lancamento.Partidas, TelaDeTeste.Campo<DataGridView>(dialogo, "gridPartidas").DataSource);
            Assert.Equal(new[] { "Lançamento não encontrado!" }, tela.Mensagens);
        }

        /// <summary>
        /// A DG8000 file: a header, then per line the date, note, lot, product, remarks, ten pairs
        /// of raw material and quantity, and the product's quantity.
        /// </summary>
        private string Arquivo(params string[] linhas)
        {
            // A fresh temporary file, with the header line written before the given lines.
            var arquivo = Path.GetTempFileName();
            File.WriteAllLines(arquivo, new[] { "Data,Nota,LF,Produto,Observações,MP1,Qtd1,MP2,Qtd2,MP3,Qtd3,MP4,Qtd4,MP5,Qtd5,MP6,Qtd6,MP7,Qtd7,MP8,Qtd8,MP9,Qtd9,MP10,Qtd10,Qtd" }.Concat(linhas));
            return arquivo;
        }

        /// <summary>
        /// Fills only the first raw material pair; the note is 1 and the lot field is LF1.
        /// </summary>
        private static string Linha(string data, string produto, string materiaPrima, string quantidade, string quantidadeDoProduto) => $"{data},1,LF1,{produto},,{materiaPrima},{quantidade},,,,,,,,,,,,,,,,,,,{quantidadeDoProduto}";

        [Fact]
        public void ImportaUmArquivoDG8000()
        {
            // 10.5 bolts at 1.50 gives 15.75 for the first product. The second line's product is
            // in lower case and still matches, and the two-digit year reads as 2026.
            tela.Arquivo = Arquivo(Linha("21/03/26", "ADUBO NPK 04-14-08", "PARAFUSO SEXTAVADO 1/2", "10.5", "2"), Linha("22/03/26", "adubo npk 04-14-08", "MAO DE OBRA MECANICA", "1", "1"));
            var viewModel = Lista();

            viewModel.ImportaArquivoLayoutDG8000();

            // The open dialog asks for the comma-separated file that is read.
            Assert.Equal("Separado por vírgula|*.csv", tela.TipoDeArquivo);
            Assert.Equal(new[] { "21/03/2026 ADUBO NPK 04-14-08 ALMOXARIFADO CENTRAL 2", "22/03/2026 ADUBO NPK 04-14-08 ALMOXARIFADO CENTRAL 1" },
                viewModel.Itens.Select(i => $"{i.Data:dd/MM/yyyy} {i.NomeDoItemDeEstoque} {i.NomeDoLocalDeArmazenagem} {i.Quantidade:0.##}"));
            Assert.Equal(15.75m, Movimentos(viewModel.Itens[0].Id).Single(m => m.Natureza == Estoque.Entrada).Valor);
            Assert.Empty(tela.Mensagens);
        }

        [Theory]
        [InlineData("PARAFUSO INEXISTENTE", "Item de estoque PARAFUSO INEXISTENTE não encontrado!")]
        [InlineData("HERBICIDA GLIFOSATO 480", "Lote de HERBICIDA GLIFOSATO 480 não informado!")]
        public void UmArquivoComUmaLinhaRecusadaNaoImportaNada(string materiaPrima, string mensagem)
        {
            // The first line is valid and the second is refused. Nothing is kept from either line,
            // so the list, the runs and the FABRICACAO movements stay empty.
            tela.Arquivo = Arquivo(Linha("21/03/26", "ADUBO NPK 04-14-08", "PARAFUSO SEXTAVADO 1/2", "10", "2"), Linha("22/03/26", "ADUBO NPK 04-14-08", materiaPrima, "1", "1"));
            var viewModel = Lista();

            viewModel.ImportaArquivoLayoutDG8000();

            Assert.Equal(new[] { mensagem }, tela.Mensagens);
            Assert.Empty(viewModel.Itens);
            Assert.Empty(Dados.Fabricacoes);
            Assert.DoesNotContain(Dados.MovimentosDeEstoque, m => m.Origem == "FABRICACAO");
        }

        [Theory]
        [InlineData(0, "Nenhuma matéria prima informada!")]
        [InlineData(1, "Quantidade do produto não informada!")]
        [InlineData(2, "Lote de HERBICIDA GLIFOSATO 480 não informado!")]
        public void OServidorConfereAFabricacao(int caso, string mensagem)
        {
            var fabricacao = new FabricacaoDTO
            {
                Data = new DateTime(2026, 3, 20),
                Produto = new FabricacaoDTO.ProdutoDTO { ItemDeEstoque = new FabricacaoDTO.ItemDeEstoqueDTO { Id = Adubo }, LocalDeArmazenagem = new FabricacaoDTO.LocalDeArmazenagemDTO { Id = Almoxarifado }, Quantidade = caso == 1 ? 0 : 1 },
                MateriasPrimas = new List<FabricacaoDTO.MateriaPrimaDTO>()
            };
            // Case 0 has no raw material, case 1 has bolts with a product quantity of zero, and
            // case 2 has herbicide without a lot. The name given is the herbicide's in every case.
            if (caso > 0)
                fabricacao.MateriasPrimas.Add(new FabricacaoDTO.MateriaPrimaDTO { ItemDeEstoque = new FabricacaoDTO.ItemDeEstoqueDTO { Id = caso == 2 ? Herbicida : Parafuso, Nome = "HERBICIDA GLIFOSATO 480" }, LocalDeArmazenagem = new FabricacaoDTO.LocalDeArmazenagemDTO { Id = Almoxarifado }, Quantidade = 1 });

            // Posted straight to the REST endpoint, so only the server's checks answer, and their
            // message comes back as the exception's.
            var ex = Assert.Throws<Exception>(() => RestClient.Post<IdentificadorDTO>("EstoquesAPI/Fabricacoes/SalvaFabricacao", fabricacao));

            Assert.Equal(mensagem, ex.Message);
        }
    }
}
