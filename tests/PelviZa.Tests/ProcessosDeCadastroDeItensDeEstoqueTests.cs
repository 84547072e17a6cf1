/*
 * Drives the stock-item approval screen through its ViewModel against the test server. The
 * constructor switches the approval parameter on for each test. Tela stands in for the editor and
 * the justification dialog, and Servicos collects every message and answers every question yes.
 * Abre builds the ViewModel, injects Servicos and loads the list. Each test first creates
 * processes, through Inclui, a plain save or the server API, then opens the screen, acts, and
 * checks both the ViewModel and the items the server stores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DataTransfer.DTO;
using Facilities.Caches;
using GRBase.cadastro;
using GRBase.Interfaces;
using PelviZa.Interfaces;
using PelviZa.ViewModels;
using WebserviceClients.Rest;
using Xunit;

namespace PelviZa.Tests
{
    /// <summary>
    /// Screen 286 through its ViewModel, with the approval process on (HABILITAR_PROCESSO_CADASTRO_ITENS_ESTOQUE).
    /// </summary>
    public class ProcessosDeCadastroDeItensDeEstoqueTests : ComServidor
    {
        /// <summary>
        /// Stands in for the WPF control: the item editor's OK and the justification dialog's
        /// rule run as in the WPF windows, on what the test fills in.
        /// </summary>
        private class Tela : IProcessosDeCadastroDeItensDeEstoqueUserControl
        {
            /// <summary>
            /// Runs on the edited item before it is saved. The default changes nothing; tests
            /// replace it to rename the item before an alteration is resent or approved.
            /// </summary>
            public Action<ItemDeEstoqueDTO> Preenche = item => { };
            public string Texto;
            public readonly List<string> Mensagens = new List<string>();

            public bool EditaItem(EventoDeItemDeEstoqueDTO evento, bool isModoConsulta)
            {
                Preenche(evento.ItemDeEstoque);
                // Saving with the event sends the change into the process instead of storing the
                // item directly. The editor then reports itself confirmed.
                CadastroDeItemDeEstoque.Salva(evento.ItemDeEstoque, evento);
                return true;
            }

            public bool EditaJustificativa(JustificativaDTO justificativa)
            {
                try
                {
                    // Confirma throws when the text breaks its rule. The message is kept and false
                    // is returned, as for a cancelled dialog, so the process stays as it was.
                    justificativa.Confirma(Texto);
                    return true;
                }
                catch (Exception ex)
                {
                    Mensagens.Add(ex.Message);
                    return false;
                }
            }
        }

        /// <summary>
        /// Stands in for the message boxes of the ViewModel.
        /// </summary>
        private class Servicos : IViewServices
        {
            public readonly List<string> Mensagens = new List<string>();
            public void ShowWaitCursor() { }
            public void ShowDefaultCursor() { }
            public void ShowError(Exception ex) => Mensagens.Add(ex.Message);
            public void ShowInfo(string mensagem) => Mensagens.Add(mensagem);
            /// <summary>
            /// Every confirmation question is answered yes, so approvals, rejections and
            /// cancellations always go past the question.
            /// </summary>
            public bool Confirm(string pergunta) => true;
        }

        private readonly Tela tela = new Tela();
        private readonly Servicos servicos = new Servicos();

        public ProcessosDeCadastroDeItensDeEstoqueTests()
        {
            // The parameter is changed in the server's data, and the client cache is reloaded
            // right after so the client reads the new value. xUnit builds a new instance for each
            // test, so every test starts with the process on.
            Dados.ParametrosDeSistema.Single(p => p.Nome == "HABILITAR_PROCESSO_CADASTRO_ITENS_ESTOQUE").Valor = "true";
            Cache.ParametroDeSistemaCache.Carrega();
        }

        /// <summary>
        /// The screen as it opens: the list of the saved filter, its first process selected.
        /// </summary>
        private ProcessosDeCadastroDeItensDeEstoqueViewModel Abre()
        {
            var viewModel = new ProcessosDeCadastroDeItensDeEstoqueViewModel(tela);
            // viewServices is set by name after construction and before Atualiza, so the messages
            // from loading and from every later action land in servicos.Mensagens. If the field is
            // renamed, GetField returns null and SetValue throws.
            typeof(ProcessosDeCadastroDeItensDeEstoqueViewModel).GetField("viewServices", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(viewModel, servicos);
            viewModel.Atualiza();
            return viewModel;
        }

        /// <summary>
        /// The item editor's OK on a new item: it opens an Inclusão.
        /// </summary>
        private static void Inclui(string nome) => CadastroDeItemDeEstoque.Salva(new ItemDeEstoqueDTO { Nome = nome, IdGrupo = 3, IdUnidade = 1, Ativo = true });

        /// <summary>
        /// Reads every stored item from the server. Null means no item has that name yet; two items
        /// with the same name would make SingleOrDefault throw.
        /// </summary>
        private static ItemDeEstoqueDTO Item(string nome) => RestClient.Get<List<ItemDeEstoqueDTO>>("EstoquesAPI/ItensDeEstoque").SingleOrDefault(i => i.Nome == nome);

        [Fact]
        public void IncluirUmItemCom009EnviaParaRevisaoEOProcessoFicaPendente()
        {
            // The item is included from the stock-item screen as almox, so the process is created
            // under that login and shows its user, Almoxarife.
            Entra("almox", "almox");
            var itens = new ItensDeEstoqueTests.Tela { Preenche = item => { item.Nome = "BROCA 10MM"; item.IdGrupo = 3; item.IdUnidade = 1; } };
            var viewModelDeItens = new ItensDeEstoqueViewModel(itens);
            viewModelDeItens.AtualizaView();

            viewModelDeItens.IncluiItem();

            Assert.Equal(new[] { "O processo de cadastro do item foi enviado para revisão!" }, itens.Mensagens);
            Assert.Null(Item("BROCA 10MM"));
            // After logging in as admin again, the opened list holds exactly this one process.
            Entra("admin", "admin");
            var processo = Abre().Itens.Single();
            Assert.Equal(new[] { "Inclusão", "BROCA 10MM", "Almoxarife", "Pendente" }, new[] { processo.Operacao, processo.NomeDoItem, processo.NomeUsuarioCriacao, processo.Situacao });
        }

        [Fact]
        public void AprovarPoeOItemNosItensDeEstoque()
        {
            Inclui("BROCA 10MM");
            var viewModel = Abre();

            viewModel.AprovaProcesso();

            Assert.Equal("Aprovado", viewModel.ItemSelecionado.Situacao);
            Assert.Equal("Aprovado", viewModel.ProcessoSelecionado.Situacao);
            var itens = new ItensDeEstoqueViewModel(new ItensDeEstoqueTests.Tela());
            itens.AtualizaView();
            // Approval creates the item on the server, and the stock-item screen lists it under
            // the same Id that the API returns.
            Assert.Equal(Item("BROCA 10MM").Id, itens.Itens.Single(i => i.Nome == "BROCA 10MM").Id);
            Assert.Empty(servicos.Mensagens);
        }

        [Fact]
        public void AlterarEAprovarGravaOItemAlteradoEGuardaOOriginal()
        {
            var oleo = Item("ÓLEO DIESEL S10");
            oleo.Aplicacao = "Tratores";
            // Saving an existing item opens an Alteração process with the new application, and the
            // stored item is left unchanged.
            CadastroDeItemDeEstoque.Salva(oleo);
            tela.Preenche = item => item.Nome = "ÓLEO DIESEL S500";
            var viewModel = Abre();

            // The editor renames the item on top of the pending data, and then the process is
            // approved. The stored item keeps its Id and gets both changes, the new name and the
            // application Tratores. ItemDeEstoqueOriginal keeps the item as it was.
            viewModel.AlteraItemEAprovaProcesso();

            Assert.Equal(new[] { "Alteração", "Aprovado" }, new[] { viewModel.ItemSelecionado.Operacao, viewModel.ItemSelecionado.Situacao });
            Assert.Equal("ÓLEO DIESEL S10", viewModel.ProcessoSelecionado.ItemDeEstoqueOriginal.Nome);
            var alterado = Item("ÓLEO DIESEL S500");
            Assert.Equal((oleo.Id, "Tratores"), (alterado.Id, alterado.Aplicacao));
        }

        [Fact]
        public void AlterarEReenviarMantemOProcessoPendenteComOsNovosDados()
        {
            Inclui("BROCA 10MM");
            tela.Preenche = item => item.Nome = "BROCA 12MM";
            var viewModel = Abre();

            // Resending adds a second event to the same process. Its events hold the first name
            // and then the new one, the item is still not stored, and a fresh list shows the
            // latest name.
            viewModel.AlteraItem();

            Assert.Equal(new[] { "O processo de cadastro do item foi enviado para revisão!" }, servicos.Mensagens);
            Assert.Equal("Pendente", viewModel.ProcessoSelecionado.Situacao);
            Assert.Equal(new[] { "BROCA 10MM", "BROCA 12MM" }, viewModel.ProcessoSelecionado.Eventos.Select(e => e.ItemDeEstoque.Nome));
            Assert.Null(Item("BROCA 12MM"));
            Assert.Equal("BROCA 12MM", Abre().ItemSelecionado.NomeDoItem);
        }

        [Fact]
        public void ReprovarPedeUmaJustificativaDeQuinzeCaracteres()
        {
            Inclui("BROCA 10MM");
            var viewModel = Abre();
            tela.Texto = "Duplicado";

            viewModel.ReprovaProcesso();

            // "Duplicado" has 9 characters, under the 15 required, so the dialog reports the rule
            // and the rejection does not happen.
            Assert.Equal(new[] { "O texto deve conter pelo menos 15 caracteres!" }, tela.Mensagens);
            Assert.Equal("Pendente", viewModel.ProcessoSelecionado.Situacao);
            // This text has 26 characters and is accepted. The last event stores it after the
            // prefix "NÃO APROVADO: ", and a rejected process stores no item.
            tela.Texto = "Já existe a broca de 10 mm";

            viewModel.ReprovaProcesso();

            Assert.Equal("Reprovado", viewModel.ItemSelecionado.Situacao);
            Assert.Equal("NÃO APROVADO: Já existe a broca de 10 mm", viewModel.ProcessoSelecionado.Eventos.Last().Comentarios);
            Assert.Null(Item("BROCA 10MM"));
        }

        [Fact]
        public void ComentarAcrescentaUmEventoSemMudarASituacao()
        {
            Inclui("BROCA 10MM");
            var viewModel = Abre();
            tela.Texto = "Confirmar o fornecedor antes";

            // The comment is kept as one more event carrying the user's name, with
            // IsItemDeEstoqueVisivel false, and the process stays Pendente.
            viewModel.AdicionaComentario();

            Assert.Equal("Pendente", viewModel.ProcessoSelecionado.Situacao);
            var comentario = viewModel.ProcessoSelecionado.Eventos.Last();
            Assert.Equal(("Confirmar o fornecedor antes", "Administrador", false), (comentario.Comentarios, comentario.NomeUsuario, comentario.IsItemDeEstoqueVisivel));
        }

        [Fact]
        public void SemO1300CancelaSoOsProcessosQueCriou()
        {
            // The first process is created under the session the tests start with, whose user is
            // Administrador. The second is created after logging in as almox, and almox then opens
            // the list.
            Inclui("BROCA 10MM");
            Entra("almox", "almox");
            Inclui("BROCA 12MM");
            var viewModel = Abre();
            viewModel.ItemSelecionado = viewModel.Itens.Single(i => i.NomeDoItem == "BROCA 10MM");

            // almox may not cancel the process created by the other user. IsPodeCancelar is false,
            // the message is shown and the situation stays Pendente.
            viewModel.CancelaProcesso();

            Assert.False(viewModel.ProcessoSelecionado.IsPodeCancelar);
            Assert.Equal(new[] { "Usuário sem permissão para cancelar este processo!" }, servicos.Mensagens);
            Assert.Equal("Pendente", viewModel.ProcessoSelecionado.Situacao);
            // Selecting another row moves ProcessoSelecionado with it. almox created this process
            // and so can cancel it.
            viewModel.ItemSelecionado = viewModel.Itens.Single(i => i.NomeDoItem == "BROCA 12MM");
            Assert.True(viewModel.ProcessoSelecionado.IsPodeCancelar);

            viewModel.CancelaProcesso();

            Assert.Equal("Cancelado", viewModel.ProcessoSelecionado.Situacao);
        }

        [Fact]
        public void OFiltroDeSituacoesVoltaAoReabrirATela()
        {
            Inclui("BROCA 10MM");
            Inclui("BROCA 12MM");
            var viewModel = Abre();
            // Approves the process selected on opening, BROCA 10MM, so the two processes end up in
            // different situations.
            viewModel.AprovaProcesso();
            viewModel.IsConsiderarPendentes = false;
            viewModel.IsConsiderarAprovados = true;

            // Only approved processes remain. The filter is saved, so a screen reopened after a
            // new login starts with the same flags and the same list.
            viewModel.AplicaFiltro();

            Assert.Equal(new[] { "BROCA 10MM" }, viewModel.Itens.Select(i => i.NomeDoItem));
            Entra("admin", "admin");
            var reaberta = Abre();
            Assert.Equal((false, true), (reaberta.IsConsiderarPendentes, reaberta.IsConsiderarAprovados));
            Assert.Equal(new[] { "BROCA 10MM" }, reaberta.Itens.Select(i => i.NomeDoItem));
        }

        [Fact]
        public void SemProcessoNaListaAsAcoesNaoVaoParaOProcessoAnterior()
        {
            Inclui("BROCA 10MM");
            var viewModel = Abre();
            viewModel.IsConsiderarPendentes = false;
            viewModel.IsConsiderarCancelados = true;
            viewModel.AplicaFiltro();

            // With nothing listed, the action must not fall back on the process selected before
            // filtering. It reports that none is selected, ProcessoSelecionado is an empty one
            // with HasProcesso false, and the item is not approved.
            viewModel.AprovaProcesso();

            Assert.Equal(new[] { "Nenhum processo selecionado!" }, servicos.Mensagens);
            Assert.False(viewModel.ProcessoSelecionado.HasProcesso);
            Assert.Null(Item("BROCA 10MM"));
        }

        [Fact]
        public void OServidorRecusaEventosForaDasRegras()
        {
            Inclui("BROCA 10MM");
            Inclui("BROCA 12MM");
            // Posts a bare event straight to the server, past the ViewModel, so the rules below
            // are the server's own. Ids 1 and 2 are the two processes just created, in that order.
            void evento(int id, string tipo) => RestClient.Post("EstoquesAPI/ProcessosDeCadastroDeItensDeEstoque/SalvaEvento", new EventoDeItemDeEstoqueDTO { IdProcesso = id, TipoDeEvento = tipo });
            evento(1, "Aprovação");

            // An approved process takes no further event, not even a comment. RestClient raises
            // the server's message as a plain Exception.
            Assert.Equal("O processo 1 está aprovado e não aceita novos eventos!", Assert.Throws<Exception>(() => evento(1, "Comentário")).Message);
            Entra("almox", "almox");
            // almox may neither cancel process 2, created under the starting session, nor approve
            // any process.
            Assert.Equal("Usuário sem permissão para cancelar este processo!", Assert.Throws<Exception>(() => evento(2, "Cancelamento")).Message);
            Assert.Equal("Usuário sem permissão para esta operação!", Assert.Throws<Exception>(() => evento(2, "Aprovação")).Message);
        }
    }
}
