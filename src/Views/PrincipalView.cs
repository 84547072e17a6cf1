/*
 * Builds the application's main MDI window. It has a menu bar with three menus, and each menu item
 * creates a new screen and passes it to abre. abre makes that screen a child of this window and
 * shows it. Every click builds a fresh form, so choosing the same item twice opens two copies.
 */
using System.Windows.Forms;
using Facilities.classes;
using PelviZa.MDIChilds;

namespace PelviZa.Views
{
    /// <summary>
    /// The main MDI window: its menu opens each screen inside it.
    /// </summary>
    public class PrincipalView : Form
    {
        public PrincipalView()
        {
            // This reads Login.Usuario.Nome, so a user must already be logged in when this window
            // is built.
            Text = $"PelviZa - {Login.Usuario.Nome}";
            // This must be true before abre sets MdiParent = this, because WinForms refuses a
            // parent that is not an MDI container.
            IsMdiContainer = true;
            Size = new System.Drawing.Size(1024, 720);
            // The window starts maximized; the Size above is what it takes when restored.
            WindowState = FormWindowState.Maximized;
            var cadastros = new ToolStripMenuItem("Cadastros");
            // Each handler constructs a new instance on every click; no screen is cached or
            // reused.
            cadastros.DropDownItems.Add("Unidades de medida", null, (s, e) => abre(new UnidadesDeMedidaView()));
            cadastros.DropDownItems.Add("Grupos de estoque", null, (s, e) => abre(new GruposDeEstoqueView()));
            cadastros.DropDownItems.Add("Locais de armazenagem", null, (s, e) => abre(new LocaisDeArmazenagemView()));
            cadastros.DropDownItems.Add("009 - Itens de estoque", null, (s, e) => abre(new ItensDeEstoqueView()));
            cadastros.DropDownItems.Add("286 - Processos de cadastro de itens de estoque", null, (s, e) => abre(new ProcessosDeCadastroDeItensDeEstoqueMdiChildView()));
            cadastros.DropDownItems.Add("Balanças", null, (s, e) => abre(new BalancasView()));
            var movimentacao = new ToolStripMenuItem("Movimentação");
            movimentacao.DropDownItems.Add("Pesagens", null, (s, e) => abre(new PesagensView()));
            movimentacao.DropDownItems.Add("042 - Requisições de materiais", null, (s, e) => abre(new RequisicoesDeMateriaisView()));
            movimentacao.DropDownItems.Add("Fabricações", null, (s, e) => abre(new FabricacoesView()));
            movimentacao.DropDownItems.Add("Quebras técnicas", null, (s, e) => abre(new QuebrasTecnicasView()));
            var relatorios = new ToolStripMenuItem("Relatórios");
            relatorios.DropDownItems.Add("101 - Movimentação de estoque", null, (s, e) => abre(new RelatorioDeMovimentacaoDeEstoqueView()));
            relatorios.DropDownItems.Add("Movimentação de estoque PEPS", null, (s, e) => abre(new RelatorioDeMovimentacaoDeEstoquePepsView()));
            relatorios.DropDownItems.Add("Relatório de estoque", null, (s, e) => abre(new RelatorioDeEstoqueView()));
            relatorios.DropDownItems.Add("284 - Estoque por local", null, (s, e) => abre(new RelatorioDeEstoquePorLocalMdiChildView()));
            relatorios.DropDownItems.Add("168 - Estoque por unidade de negócio", null, (s, e) => abre(new EstoquePorUnidadeDeNegocioView()));
            // Assigning MainMenuStrip only marks the strip as the form's main menu; the
            // Controls.Add below is what puts it on screen.
            MainMenuStrip = new MenuStrip();
            MainMenuStrip.Items.Add(cadastros);
            MainMenuStrip.Items.Add(movimentacao);
            MainMenuStrip.Items.Add(relatorios);
            Controls.Add(MainMenuStrip);
        }

        /// <summary>
        /// Setting MdiParent before Show makes the screen open inside this window instead of as a
        /// separate top-level form.
        /// </summary>
        private void abre(Form tela)
        {
            tela.MdiParent = this;
            tela.Show();
        }
    }
}
