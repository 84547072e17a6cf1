/*
 * Checks logging in. A wrong password makes Entra throw the exception whose message is asserted. A
 * user logged in as almox, once AtribuiPermissoes runs on UnidadesDeMedidaView, sees btAlterar
 * disabled and btIncluir enabled.
 */
using System;
using System.Windows.Forms;
using PelviZa.Views;
using Xunit;

namespace PelviZa.Tests
{
    public class LoginTests : ComServidor
    {
        [Fact]
        public void RecusaSenhaErrada()
        {
            var ex = Assert.Throws<Exception>(() => Entra("admin", "errada"));

            Assert.Equal("Usuário ou senha inválidos!", ex.Message);
        }

        [Fact]
        public void UsuarioSemPrivilegio556VeAlterarDesabilitado()
        {
            Entra("almox", "almox");
            using (var view = new UnidadesDeMedidaView())
            {
                view.AtribuiPermissoes();

                Assert.False(view.Controls.Find("btAlterar", true)[0].Enabled);
                Assert.True(view.Controls.Find("btIncluir", true)[0].Enabled);
            }
        }
    }
}
