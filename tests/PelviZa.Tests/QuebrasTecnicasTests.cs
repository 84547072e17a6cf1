/*
 * Tests technical losses, which are entered as a percentage of one item's stock at each storage
 * place and lower the balance through a stock movement and an accounting entry. Tela opens the
 * real entry dialog, Dialogo, which the test fills through its controls and pickers; Tela then
 * copies the rows and confirms. The list ViewModel then reloads its details, ending with a total
 * row. Other tests call the entry ViewModel or the server's Estoques directly to check the
 * percentage arithmetic and the server's validation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataTransfer.DTO;
using Domain.selectable;
using GRBase.components;
using Infra.Type;
using PelviZa.Interfaces;
using PelviZa.ViewModels;
using PelviZa.Views;
using Servidor;
using WebserviceClients.Services;
using Xunit;

namespace PelviZa.Tests
{
    public class QuebrasTecnicasTests : ComServidor
    {
        /// <summary>
        /// Record ids in the server's test data. CustoDeProducao is the debit account, and Soja and
        /// Milho are the cost centres chosen in the dialog.
        /// </summary>
        private const int Adubo = 1, Herbicida = 4, Almoxarifado = 1, Armazem = 3, CustoDeProducao = 14, Soja = 1, Milho = 2;

        /// <summary>
        /// The real dialog, shown (Mono's bindings write back only on a shown form), whose pickers
        /// answer the option of Escolha and whose messages are kept.
        /// </summary>
        private class Dialogo : LancamentoDeQuebrasTecnicasView, ILancamentoDeQuebrasTecnicasView
        {
            public readonly List<string> Mensagens = new List<string>();
            public int Escolha;

            public Dialogo(LancamentoDeQuebrasTecnicasDTO lancamento) : base(lancamento) => Show();

            /// <summary>
            /// Because the class lists ILancamentoDeQuebrasTecnicasView again, interface calls
            /// reach these new methods instead of the base ones. The dialog's messages are
            /// therefore collected rather than shown, with surrounding whitespace trimmed.
            /// </summary>
            public new void showMessage(Exception ex) => Mensagens.Add(ex.Message.Trim());
            public new void showInfo(string mensagem) => Mensagens.Add(mensagem);
            /// <summary>
            /// Answers every picker with the option whose Id is Escolha, so Escolha must be set
            /// before the button or row action that opens the picker. Single throws if no option
            /// has that Id.
            /// </summary>
            public override SelectableItem SelecionaItem(string titulo, ExtendedSelectableList opcoes) => opcoes.Single(o => o.Id == Escolha);

            /// <summary>
            /// The grid's data source is the ViewModel's own row list, so a change made to a row
            /// here reaches the same objects that the dialog checks.
            /// </summary>
            public ExtendedBindingList<LancamentoDeQuebrasTecnicasViewModel.ItemVM> Itens => (ExtendedBindingList<LancamentoDeQuebrasTecnicasViewModel.ItemVM>)TelaDeTeste.Campo<DataGridView>(this, "gridItens").DataSource;

            /// <summary>
            /// The agricultural item, 2 % and the debit account, as the user fills them.
            /// </summary>
            public void Preenche()
            {
                var item = TelaDeTeste.Campo<LookupTextBox>(this, "tbItemDeEstoque");
                item.Escolhe(item.DataSource.Todos.Single(o => o.Id == Adubo));
                var percentagem = TelaDeTeste.Campo<NumericTextBox>(this, "tbPercentagem");
                // Setting Text in code does not push the value into the bound property, so
                // WriteValue does it explicitly.
                percentagem.Text = "2";
                percentagem.DataBindings["Text"].WriteValue();
                Escolha = CustoDeProducao;
                // The button opens the account picker, which answers CustoDeProducao through
                // SelecionaItem.
                TelaDeTeste.Clica(this, "btSelecionarContaContabil");
            }

            public void EscolheCentroDeCusto(int linha, int centro)
            {
                Escolha = centro;
                // linha counts grid rows from 0. For the fertiliser, row 0 is ALMOXARIFADO CENTRAL
                // and row 1 is ARMAZÉM DE GRÃOS.
                Itens[linha].SelecionaCentroDeCusto();
            }
        }

        private class Tela : TelaDeTeste, IQuebrasTecnicasView
        {
            public Action<Dialogo> Preenche = dialogo => { };
            public Dialogo Aberto;
            public List<LancamentoDeQuebrasTecnicasViewModel.ItemVM> Linhas;

            public bool EditaLancamentoDeQuebraTecnica(LancamentoDeQuebrasTecnicasDTO lancamento)
            {
                // Only one dialog is kept: the previous one is disposed before a new one replaces
                // it. The last one stays available so a test can read its Mensagens afterwards.
                Aberto?.Dispose();
                Aberto = new Dialogo(lancamento);
                Preenche(Aberto);
                // The rows are copied before the dialog is confirmed, so the test can still check
                // them after confirmation.
                Linhas = Aberto.Itens.ToList();
                return ConfirmaDialogo(Aberto);
            }
        }

        private readonly Tela tela = new Tela();

        private QuebrasTecnicasViewModel Lista()
        {
            var viewModel = new QuebrasTecnicasViewModel(tela);
            viewModel.AtualizaView();
            return viewModel;
        }

        /// <summary>
        /// 2 % of the fertiliser, 30 SC at the warehouse and 30 SC at the grain store.
        /// </summary>
        private QuebrasTecnicasViewModel Inclui()
        {
            tela.Preenche = dialogo =>
            {
                dialogo.Preenche();
                dialogo.EscolheCentroDeCusto(0, Soja);
                dialogo.EscolheCentroDeCusto(1, Milho);
            };
            var viewModel = Lista();
            viewModel.IncluiQuebrasTecnicas();
            return viewModel;
        }

        /// <summary>
        /// Invariant culture keeps the decimal point, and Trim cuts the blanks left by empty
        /// fields. The total row carries only TOTAL in the place column plus its quantity, so it
        /// gives "TOTAL 1.20".
        /// </summary>
        private static string Linha(QuebrasTecnicasViewModel.Detalhe d) => FormattableString.Invariant($"{d.Data} {d.NomeDoItemDeEstoque} {d.NomeDoLocalDeArmazenagem} {d.Quantidade:0.00} {d.AbreviaturaDaUnidade}").Trim();

        /// <summary>
        /// The fertiliser's quantity at the place on today's date, with no lot given.
        /// </summary>
        private decimal Saldo(int local) => Estoque.Saldo(Dados, Adubo, local, null, DateTime.Today).quantidade;

        [Fact]
        public void LancaAsQuebrasDeCadaLocalQueBaixamOEstoque()
        {
            // Each place holds 30 SC, and 2 % of 30 is 0.6. Each loss is therefore 0.60, the total
            // is 1.20, and each balance drops from 30 to 29.4.
            var viewModel = Inclui();

            Assert.Equal(new[] { "ALMOXARIFADO CENTRAL 30 2 0.6 LAVOURAS DE SOJA", "ARMAZÉM DE GRÃOS 30 2 0.6 LAVOURAS DE MILHO" },
                tela.Linhas.Select(i => FormattableString.Invariant($"{i.NomeDoLocalDeArmazenagem} {i.QuantidadeEmEstoque:0.##} {i.PercentagemQuebra:0.##} {i.QuantidadeQuebra:0.##} {i.NomeDoCentroDeCusto}")));
            var hoje = DateTime.Today.ToString("dd/MM/yyyy");
            Assert.Equal(new[] { $"{hoje} ADUBO NPK 04-14-08 ALMOXARIFADO CENTRAL 0.60 SC60", $"{hoje} ADUBO NPK 04-14-08 ARMAZÉM DE GRÃOS 0.60 SC60", "TOTAL 1.20" },
                viewModel.Detalhes.Select(Linha));
            Assert.Equal((29.4m, 29.4m), (Saldo(Almoxarifado), Saldo(Armazem)));
            // There is one QUEBRA_TECNICA movement per place, both on the cost-of-production
            // account, valued at 92.00 and 96.00.
            Assert.Equal(new[] { "1 92.00 14", "3 96.00 14" }, Dados.MovimentosDeEstoque.Where(m => m.Origem == "QUEBRA_TECNICA").Select(m => FormattableString.Invariant($"{m.IdLocal} {m.Valor:0.00} {m.IdContaContabil}")));
            var quebra = Dados.QuebrasTecnicas.First();
            // The first saved loss keeps its row's cost centre and the dialog's account, together
            // with business unit 2 and agricultural year 3.
            Assert.Equal((Soja, 2, CustoDeProducao, 3), (quebra.IdCentroDeCusto, quebra.IdUnidadeDeNegocio, quebra.IdContaContabil, quebra.IdAnoAgricola));
            Assert.Empty(tela.Mensagens);
            Assert.Empty(tela.Aberto.Mensagens);
        }

        [Fact]
        public void UmaLinhaSemCentroDeCustosOuComPercentagemNegativaERecusada()
        {
            tela.Preenche = dialogo =>
            {
                dialogo.Preenche();
                dialogo.EscolheCentroDeCusto(0, Soja);
                // Row 0 gets a negative percentage after its centre is chosen, while row 1 gets no
                // centre at all.
                dialogo.Itens[0].PercentagemQuebra = -2;
            };
            var viewModel = Lista();

            viewModel.IncluiQuebrasTecnicas();

            // Both faults come back in one message, one line per place. Nothing is saved, so the
            // list holds only the total row at 0.00.
            Assert.Equal(new[] { "Percentagem inválida para ALMOXARIFADO CENTRAL", "Centro de custos não informado para ARMAZÉM DE GRÃOS" }, tela.Aberto.Mensagens.Single().Split('\n').Select(l => l.Trim()));
            Assert.Equal(new[] { "TOTAL 0.00" }, viewModel.Detalhes.Select(Linha));
            Assert.Empty(Dados.QuebrasTecnicas);
        }

        [Theory]
        [InlineData(1, 0, 2, "Data inválida!")]
        [InlineData(0, 0, 0, "Percentagem inválida para ALMOXARIFADO CENTRAL")]
        [InlineData(0, 0, 101, "Percentagem inválida para ALMOXARIFADO CENTRAL")]
        [InlineData(0, 0, -2, "Percentagem inválida para ALMOXARIFADO CENTRAL")]
        [InlineData(0, -1, 2, "Centro de custos não informado para ALMOXARIFADO CENTRAL")]
        public void OServidorConfereOLancamento(int dias, int centro, decimal percentagem, string mensagem)
        {
            // One row of 30 at 2 %, giving 0.6, passes the checks. Each case spoils a single
            // field: a date one day ahead, a percentage of 0, 101 or −2, or a centre id of Soja −
            // 1, which is 0 and counts as not given.
            var lancamento = new LancamentoDeQuebrasTecnicasDTO { Data = DateTime.Today.AddDays(dias), IdItemDeEstoque = Adubo, IdContaContabil = CustoDeProducao, IdAnoAgricola = 3 };
            lancamento.Itens.Add(new LancamentoDeQuebrasTecnicasDTO.Item { IdLocalDeArmazenagem = Almoxarifado, NomeDoLocalDeArmazenagem = "ALMOXARIFADO CENTRAL", QuantidadeEmEstoque = 30, PercentagemQuebra = percentagem, QuantidadeQuebra = 0.6m, IdCentroDeCusto = Soja + centro });

            // The server's method is called directly with no session id, so the check is the
            // server's own and not the dialog's.
            var ex = Assert.Throws<Exception>(() => Estoques.SalvaLancamentoDeQuebrasTecnicas(null, lancamento));

            Assert.Equal(mensagem, ex.Message);
            Assert.Empty(Dados.QuebrasTecnicas);
        }

        [Fact]
        public void CalculaAQuebraDeCadaLotePelaPercentagem()
        {
            var telaDeLancamento = new TelaDeLancamento();
            var viewModel = new LancamentoDeQuebrasTecnicasViewModel(telaDeLancamento, new LancamentoDeQuebrasTecnicasDTO { Data = DateTime.Today }) { IdItemDeEstoque = Herbicida };

            // Setting Percentagem applies 1.5 to every row, and 150 × 1.5 % = 2.25. Row 1 is then
            // given its own 0.125.
            viewModel.Percentagem = 1.5m;
            viewModel.Itens[1].PercentagemQuebra = 0.125m;

            // Rounded to cents, halves to even: 100 × 0,125 % = 0,125 gives 0,12.
            Assert.Equal(new[] { "ALMOXARIFADO CENTRAL GLI-2026-01 150 1.5 2.25", "ALMOXARIFADO CENTRAL GLI-2026-02 100 0.125 0.12", "ARMAZÉM DE GRÃOS GLI-2026-02 150 1.5 2.25" },
                viewModel.Itens.Select(i => FormattableString.Invariant($"{i.NomeDoLocalDeArmazenagem} {i.NumeroDoLote} {i.QuantidadeEmEstoque:0.##} {i.PercentagemQuebra:0.###} {i.QuantidadeQuebra:0.##}")));
            // Removing row 0 drops the GLI-2026-01 lot and leaves both GLI-2026-02 rows.
            viewModel.ExcluiItem(0);
            Assert.Equal(new[] { "GLI-2026-02", "GLI-2026-02" }, viewModel.Itens.Select(i => i.NumeroDoLote));
            Assert.Empty(telaDeLancamento.Mensagens);
        }

        private class TelaDeLancamento : TelaDeTeste, ILancamentoDeQuebrasTecnicasView
        {
            public LoteDeEstoqueDTO SelecionaLoteDeEstoque(ItemDeEstoqueDTO itemDeEstoque) => null;
        }

        [Fact]
        public void OrdenaEBuscaComALinhaDeTotal()
        {
            var viewModel = Inclui();

            // Once the list is sorted, the total row is placed first instead of last; both losses
            // are 0.60, so quantity alone does not separate them.
            viewModel.OrdenaItens("Quantidade");
            viewModel.OrdenaItens("Quantidade");
            Assert.Equal(new[] { "TOTAL 1.20", "ALMOXARIFADO CENTRAL", "ARMAZÉM DE GRÃOS" }, viewModel.Detalhes.Select(d => d.Id == 0 ? Linha(d) : d.NomeDoLocalDeArmazenagem));
            viewModel.OrdenaItens("NomeDoLocalDeArmazenagem");
            Assert.Equal(new[] { "TOTAL", "ARMAZÉM DE GRÃOS", "ALMOXARIFADO CENTRAL" }, viewModel.Detalhes.Select(d => d.NomeDoLocalDeArmazenagem));

            // The search matches the place name regardless of case, and the total row is left out
            // of the filtered list.
            viewModel.TextoBusca = "armaz";
            Assert.Equal(new[] { "ARMAZÉM DE GRÃOS" }, viewModel.Detalhes.Select(d => d.NomeDoLocalDeArmazenagem));
            Assert.Empty(tela.Mensagens);
        }

        [Fact]
        public void ExcluiAsQuebrasSelecionadasEOEstoqueVolta()
        {
            var viewModel = Inclui();
            var ultima = Dados.QuebrasTecnicas.Max(q => q.Id);

            // Indexes 0 and 1 are the two losses, and 2 is the total row, which is ignored.
            // Deleting returns both balances to 30, removes the accounting entries and logs one
            // Exclusão per loss.
            viewModel.ExcluiQuebrasTecnicas(new[] { 0, 1, 2 });

            Assert.Equal(new[] { "TOTAL 0.00" }, viewModel.Detalhes.Select(Linha));
            Assert.Equal((30m, 30m), (Saldo(Almoxarifado), Saldo(Armazem)));
            Assert.DoesNotContain(Dados.LancamentosContabeis, l => l.Origem == "Quebra técnica");
            Assert.Equal(new[] { "Inclusão", "Inclusão", "Exclusão", "Exclusão" }, Dados.HistoricoDeTransacoes.Where(t => t.Tabela == "QUEBRAS TÉCNICAS").Select(t => t.Operacao));
            // Only the total row remains, so no loss is selected and nothing is deleted.
            viewModel.ExcluiQuebrasTecnicas(new[] { 0 });
            Assert.Equal(new[] { "Nenhuma quebra técnica selecionada!" }, tela.Mensagens);
            // The numbers of the deleted losses are not given again.
            Inclui();
            // New losses continue after the highest id ever given, ultima, even though those rows
            // were deleted.
            Assert.Equal(new[] { ultima + 1, ultima + 2 }, Dados.QuebrasTecnicas.Select(q => q.Id));
        }

        [Fact]
        public void ConsultaOLogEOLancamentoContabil()
        {
            var viewModel = Inclui();
            // Row 1 is the grain-store loss, and row 2 is the total.
            var id = viewModel.Detalhes[1].Id;

            viewModel.ConsultaLog(1);
            viewModel.ConsultaLancamentoContabil(1);
            // The total row has no log or accounting entry, so it yields the message. Row 1's
            // entry debits cost of production and credits the input stock by the same 96.00.
            viewModel.ConsultaLancamentoContabil(2);

            Assert.Equal(new[] { $"QUEBRAS TÉCNICAS {id} Quebra técnica {id}" }, tela.Historicos);
            Assert.Equal(new[] { "4.1.01 - CUSTO DE PRODUÇÃO AGRÍCOLA D 96.00", "1.1.3.01 - ESTOQUE DE INSUMOS C 96.00" },
                tela.Lancamentos.Single().Partidas.Select(p => FormattableString.Invariant($"{p.NomeDaContaContabil} {(p.ValorDebito != null ? "D" : "C")} {p.ValorDebito ?? p.ValorCredito:0.00}")));
            Assert.Equal(new[] { "Nenhuma quebra técnica selecionada!" }, tela.Mensagens);
        }
    }
}
