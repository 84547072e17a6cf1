/*
 * Tests the unit-of-measure list: which units are listed by active or inactive status and by
 * search text, and how including, changing and deleting a unit reach the server. Tela opens the
 * real UnidadeDeMedidaView, lets the test fill it through Preenche, and confirms it without
 * showing it. Every change is checked on a new view model, so the result is read back from the
 * server and not from the open list. A delete of a unit in use returns false and leaves one
 * message on tela.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataTransfer.DTO;
using PelviZa.Interfaces;
using PelviZa.ViewModels;
using PelviZa.Views;
using Xunit;

namespace PelviZa.Tests
{
    public class UnidadesDeMedidaTests : ComServidor
    {
        /// <summary>
        /// Stands in for the screen: opens the real unit dialog, lets the test fill it, and
        /// confirms it without showing it.
        /// </summary>
        private class Tela : TelaDeTeste, IUnidadesDeMedidaView
        {
            /// <summary>
            /// Must be set before any include or change, since EditaUnidade calls it
            /// unconditionally.
            /// </summary>
            public Action<Form> Preenche;

            public bool EditaUnidade(UnidadeDeMedidaDTO unidade)
            {
                using (var dialog = new UnidadeDeMedidaView(unidade))
                {
                    Preenche(dialog);
                    return ConfirmaDialogo(dialog);
                }
            }
        }

        private readonly Tela tela = new Tela();

        /// <summary>
        /// Takes the first control of that name, searching nested controls too.
        /// </summary>
        private static void Preenche(Form dialog, string campo, string texto) => dialog.Controls.Find(campo, true)[0].Text = texto;

        private static List<string> Abreviaturas(UnidadesDeMedidaViewModel viewModel) => viewModel.Unidades.Select(u => u.Abreviatura).ToList();

        [Fact]
        public void ListaAsAtivasEmOrdem()
        {
            var viewModel = new UnidadesDeMedidaViewModel(tela);

            // Only the active units are listed, sorted by abbreviation. A unit with a basic unit
            // describes its content as multiple and basic unit.
            Assert.Equal(new[] { "CX12", "KG", "L", "SC60", "TON", "UN" }, Abreviaturas(viewModel));
            Assert.Equal("60 KG", viewModel.Unidades.Single(u => u.Abreviatura == "SC60").DescricaoConteudo);
        }

        [Fact]
        public void ListaSoAsInativas()
        {
            var viewModel = new UnidadesDeMedidaViewModel(tela) { IsListarInativas = true, IsListarAtivas = false };

            Assert.Equal(new[] { "DZ", "GL5" }, Abreviaturas(viewModel));
            Assert.All(viewModel.Unidades, u => Assert.Equal("Inativa", u.Situacao));
        }

        [Fact]
        public void BuscaPelaAbreviatura()
        {
            // The search is case-insensitive: "cx" finds CX12.
            var viewModel = new UnidadesDeMedidaViewModel(tela) { TextoBusca = "cx" };

            Assert.Equal(new[] { "CX12" }, Abreviaturas(viewModel));
        }

        [Fact]
        public void IncluiEAlteraUmaUnidadeNoServidor()
        {
            // A 20 multiple of KG, which the list describes as "20 KG".
            tela.Preenche = dialog =>
            {
                Preenche(dialog, "tbAbreviatura", "FD20");
                Preenche(dialog, "tbAbreviaturaNF", "FD");
                var unidadeBasica = (ComboBox)dialog.Controls.Find("cbUnidadeBasica", true)[0];
                unidadeBasica.SelectedItem = unidadeBasica.Items.Cast<UnidadeDeMedidaDTO>().Single(u => u.Abreviatura == "KG");
                Preenche(dialog, "tbMultiplo", "20");
            };
            Assert.True(new UnidadesDeMedidaViewModel(tela).IncluiUnidade());

            var viewModel = new UnidadesDeMedidaViewModel(tela);
            var indice = Abreviaturas(viewModel).IndexOf("FD20");
            Assert.Equal("20 KG", viewModel.Unidades[indice].DescricaoConteudo);

            // Only the multiple changes on the second edit, so the unit keeps its abbreviation and
            // basic unit.
            tela.Preenche = dialog => Preenche(dialog, "tbMultiplo", "25");
            viewModel.AlteraUnidade(indice);

            var reaberta = new UnidadesDeMedidaViewModel(tela);
            Assert.Equal("25 KG", reaberta.Unidades.Single(u => u.Abreviatura == "FD20").DescricaoConteudo);
            Assert.Empty(tela.Mensagens);
        }

        [Fact]
        public void ExcluiUmaUnidadeSemUso()
        {
            var viewModel = new UnidadesDeMedidaViewModel(tela);

            Assert.True(viewModel.ExcluiUnidade(Abreviaturas(viewModel).IndexOf("TON")));

            Assert.DoesNotContain("TON", Abreviaturas(new UnidadesDeMedidaViewModel(tela)));
        }

        [Theory]
        [InlineData("L", "A unidade L é usada pelo item de estoque ÓLEO DIESEL S10 e não pode ser excluída!")]
        [InlineData("KG", "A unidade KG é a unidade básica de SC60 e não pode ser excluída!")]
        public void RecusaExcluirUmaUnidadeEmUso(string abreviatura, string mensagem)
        {
            var viewModel = new UnidadesDeMedidaViewModel(tela);

            // One refusal message names where the unit is used, and the unit stays both in the
            // open list and after a reload.
            Assert.False(viewModel.ExcluiUnidade(Abreviaturas(viewModel).IndexOf(abreviatura)));

            Assert.Equal(new[] { mensagem }, tela.Mensagens);
            Assert.Contains(abreviatura, Abreviaturas(viewModel));
            Assert.Contains(abreviatura, Abreviaturas(new UnidadesDeMedidaViewModel(tela)));
        }
    }
}
