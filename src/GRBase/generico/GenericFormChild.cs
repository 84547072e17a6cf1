using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DataTransfer.DTO;
using Domain.selectable;
using Facilities.Caches;
using Facilities.classes;
using GRBase.components;
using GRBase.selecao;
using Infra.TypeExtension;
using PdfUtility;

namespace GRBase.generico
{
    /// <summary>
    /// Base of the screens opened inside the main MDI window. Each screen fills its controls in
    /// AtribuiDataSources, AtribuiDataBindings and AtribuiPermissoes, called from its own Load.
    /// </summary>
    public class GenericFormChild : Form, IView
    {
        public virtual void AtribuiDataSources() { }
        public virtual void AtribuiDataBindings() { }
        public virtual void AtribuiPermissoes() { }

        private bool isLendo;

        /// <summary>
        /// Under Mono a binding neither follows its source's PropertyChanged nor writes back a
        /// ComboBox's SelectedItem (that has no changed event), and a null SelectedValue selects
        /// the first option. Once the screen has loaded, each binding reads again when its source
        /// names a property that a binding of the screen shows, as under .NET (a null value clears the list's selection, which takes setting the
        /// index twice: the first only moves to the first option), except into the field being
        /// typed in, and a combo writes its SelectedItem back when the selection changes.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Mono stacks the screen's controls as their windows were made, not by their order
            // (a search box over the toolbar stays hidden under it): each takes its place again.
            foreach (var controle in Controls.Cast<Control>().Reverse().ToList())
                controle.BringToFront();
            var bindings = controles(this).SelectMany(c => c.DataBindings.Cast<Binding>()).ToList();
            foreach (var controle in controles(this))
                foreach (Binding binding in controle.DataBindings)
                {
                    var campo = binding.BindingMemberInfo.BindingField;
                    if (binding.DataSource is INotifyPropertyChanged fonte)
                        fonte.PropertyChanged += (s, a) =>
                        {
                            // A value read into a control comes back through the control's own
                            // binding (Mono writes back the text it has just shown): that echo is
                            // not read again, or a value the source keeps otherwise ("" as null)
                            // would go round without end.
                            if (isLendo || (a.PropertyName != string.Empty && !bindings.Any(b => b.DataSource == fonte && b.BindingMemberInfo.BindingField == a.PropertyName)))
                                return;
                            // A field being typed in is the one that wrote the value: reading it
                            // back would reformat the text under the caret.
                            if (controle.Focused && binding.DataSourceUpdateMode == DataSourceUpdateMode.OnPropertyChanged)
                                return;
                            isLendo = true;
                            try
                            {
                                if (controle is ListControl lista && binding.PropertyName == nameof(ListControl.SelectedValue) && TypeDescriptor.GetProperties(fonte)[campo].GetValue(fonte) == null)
                                {
                                    var modo = binding.DataSourceUpdateMode;
                                    binding.DataSourceUpdateMode = DataSourceUpdateMode.Never;
                                    lista.SelectedIndex = lista.SelectedIndex = -1;
                                    binding.DataSourceUpdateMode = modo;
                                }
                                else
                                    binding.ReadValue();
                            }
                            finally
                            {
                                isLendo = false;
                            }
                        };
                    if (controle is ComboBox combo && binding.PropertyName == nameof(ComboBox.SelectedItem))
                        combo.SelectedIndexChanged += (s, a) => binding.WriteValue();
                }
        }

        private static IEnumerable<Control> controles(Control pai) => pai.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(controles(c)));

        /// <summary>
        /// Lays out a list screen: the toolbar on top and the grid filling the rest.
        /// </summary>
        protected void MontaLista(DataGridView grade, params Control[] barra)
        {
            var painel = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            painel.Controls.AddRange(barra);
            Controls.Add(grade);
            Controls.Add(painel);
        }

        /// <summary>
        /// The host of a WPF control over the whole screen, hidden until it gets its child. Called
        /// from a method of its own inside a try: where WPF cannot run (Mono) that method fails.
        /// </summary>
        protected System.Windows.Forms.Integration.ElementHost CriaHospedeiroWpf()
        {
            var elementHost = new System.Windows.Forms.Integration.ElementHost { BackColor = System.Drawing.Color.Transparent, BackColorTransparent = true, Dock = DockStyle.Fill, Name = "elementHost", TabIndex = 12, Visible = false };
            Controls.Add(elementHost);
            elementHost.BringToFront();
            return elementHost;
        }

        /// <summary>
        /// The period and search boxes of a list screen over its source's DataInicial and
        /// DataFinal (nullable dates: written back once left, an empty or invalid date as none),
        /// DescricaoDoPeriodo and TextoBusca.
        /// </summary>
        protected void LigaPeriodoEBusca(object fonte, DateTextBox dataInicial, DateTextBox dataFinal, Label periodo, TextBox busca)
        {
            void ligaData(DateTextBox campo, string propriedade)
            {
                var binding = new Binding("Text", fonte, propriedade, true, DataSourceUpdateMode.OnValidation) { DataSourceNullValue = null };
                binding.Format += (s, e) => e.Value = e.Value is DateTime data ? data.ToString("dd/MM/yyyy") : string.Empty;
                binding.Parse += (s, e) =>
                {
                    var data = ((string)e.Value).FormatAndParse();
                    e.Value = data == DateTime.MinValue ? (DateTime?)null : data;
                };
                campo.TextBox.DataBindings.Add(binding);
            }
            ligaData(dataInicial, "DataInicial");
            ligaData(dataFinal, "DataFinal");
            periodo.DataBindings.Add("Text", fonte, "DescricaoDoPeriodo");
            busca.DataBindings.Add("Text", fonte, "TextoBusca", true, DataSourceUpdateMode.OnPropertyChanged);
        }

        /// <summary>
        /// Each key presses its button; Esc closes the screen.
        /// </summary>
        protected void AtribuiAtalhos(params (Keys tecla, Button botao)[] atalhos)
        {
            KeyPreview = true;
            KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Escape)
                    Close();
                foreach (var (tecla, botao) in atalhos)
                    if (e.KeyCode == tecla)
                        botao.PerformClick();
            };
        }

        /// <summary>
        /// Exports the grid to a PDF on A4 paper and opens it with the viewer of the settings.
        /// </summary>
        public void exportToPdf(DataGridView grade, string titulo, Dictionary<string, string> filtros, string aplicativo, bool isPaisagem)
        {
            PdfViewer.View(FileWriter.Write(PdfBuilder.Build(0, grade, titulo, filtros, aplicativo, isPaisagem)));
        }

        public void showWaitCursor() => Cursor = Cursors.WaitCursor;
        public void showDefaultCursor() => Cursor = Cursors.Default;
        public void showMessage(Exception ex) => showMessage(ex.Message);
        public void showMessage(string mensagem) => MessageBox.Show(this, mensagem, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        public void showInfo(string mensagem) => MessageBox.Show(this, mensagem, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        public bool Confirma(string pergunta) => MessageBox.Show(this, pergunta, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;

        public void Fecha(bool isConfirmado)
        {
            DialogResult = isConfirmado ? DialogResult.OK : DialogResult.Cancel;
            if (!Modal)
                Close();
        }

        public void ApresentaHistoricoDeTransacoes(string tabela, int id, string descricao)
        {
            using (var view = new HistoricoDeTransacoesView(tabela, id, descricao))
                view.ShowDialog(this);
        }

        public void ApresentaLancamentoContabil(LancamentoContabilDTO lancamento)
        {
            using (var view = new LancamentoContabilView(lancamento))
                view.ShowDialog(this);
        }

        public ContaContabilDTO SelecionaContaContabil(bool isPermiteSintetica) => SelecionaContaContabil(Cache.ContaContabilCache.Contas, isPermiteSintetica);

        public ContaContabilDTO SelecionaContaContabil(List<ContaContabilDTO> contas, bool isPermiteSintetica)
        {
            var todas = Cache.ContaContabilCache.Contas;
            var opcoes = new ExtendedSelectableList();
            foreach (var conta in contas.Where(c => isPermiteSintetica || !todas.Any(o => o.Classificacao.StartsWith(c.Classificacao + "."))))
                opcoes.AddItem(new SelectableItem(false, conta.Id, $"{conta.Classificacao} - {conta.Nome} ({conta.CodigoReduzido})", null) { Objeto = conta });
            return (ContaContabilDTO)SelecionaItem("Selecione a conta contábil", opcoes)?.Objeto;
        }

        public CentroDeCustoDTO SelecionaCentroDeCusto() => (CentroDeCustoDTO)SelecionaItem("Selecione o centro de custos", new ExtendedSelectableListFactory().Create(CacheLocal.CentrosDeCustosAtivos.OrderBy(c => c.Nome)))?.Objeto;

        public virtual SelectableItem SelecionaItem(string titulo, ExtendedSelectableList opcoes)
        {
            using (var view = new SelecaoDeItemView(titulo, opcoes))
                return view.ShowDialog(this) == DialogResult.OK ? view.ItemSelecionado : null;
        }

        public bool SelecionaOpcoesDeAutoFiltro(SelectableList opcoes)
        {
            using (var view = new SelecaoDeOpcoesDeAutoFiltroView(opcoes))
                return view.ShowDialog(this) == DialogResult.OK;
        }

        public List<int> SelecionaMultiplosItens(string titulo, ExtendedSelectableList opcoes, List<int> idsSelecionados, bool isPermiteNenhum)
        {
            foreach (var opcao in opcoes.Todos)
                opcao.Selected = idsSelecionados.Contains(opcao.Id);
            using (var view = new SelecaoDeOpcoesDeAutoFiltroView(opcoes, titulo))
                return view.ShowDialog(this) == DialogResult.OK && (isPermiteNenhum || opcoes.SelectedIds().Any()) ? opcoes.SelectedIds() : null;
        }

        public bool EditaPeriodo(BasicPeriodoDTO periodo)
        {
            using (var view = new SelecaoDePeriodoView(periodo))
                return view.ShowDialog(this) == DialogResult.OK;
        }
    }
}
