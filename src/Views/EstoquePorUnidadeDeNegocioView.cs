/*
 * Shows a read-only stock report per business unit and leaves the data and filter logic to a view
 * model, which it builds in its constructor and passes itself to. On Load it binds the grid to the
 * view model's Detalhes list, binds the text and visibility of the filter chips to view-model
 * properties, and enables the movement button from a permission flag. The filter chips, the
 * add-filter menu and the Ok/Cancel buttons call view-model methods. Typing in the search box is
 * held back by a timer before Localiza runs. Toolbar actions refresh, choose columns, export to
 * Excel or PDF, and open a modal stock-card dialog.
 */
using Facilities.classes;
using PelviZa.ViewModels;
using GRBase.components;
using GRBase.generico;
using GRBase.selecao;
using Presentation.Infra.Context;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Keys = System.Windows.Forms.Keys;

namespace PelviZa.Views
{
    public class EstoquePorUnidadeDeNegocioView : GenericFormChild, Interfaces.IEstoquePorUnidadeDeNegocioView, IView
    {
        /// <summary>
        /// Created once per form, after the controls exist; every binding and handler below talks
        /// to this instance.
        /// </summary>
        private readonly EstoquePorUnidadeDeNegocioViewModel viewModel;

        /// <summary>
        /// Owns the binding source, tooltip, filter menu and timer so that Dispose releases them
        /// together.
        /// </summary>
        private IContainer components;
        private BindingSource bindingSource;
        private Panel pnFiltro;
        private Panel panel2;
        private DataGridView grid;
        private ToolStrip toolBar;
        private ToolStripSeparator toolStripSeparator1;
        private ToolTip toolTip;
        private ToolStripButton btAtualizar;
        private ToolStripButton btConsultarMovimentacao;
        private ToolStripSeparator toolStripSeparator2;
        private FlowLayoutPanel panelFiltros;
        private FilterButton filtroDeGrau;
        private FilterButton filtroDeEmpresas;
        private FilterButton filtroDeUnidadesDeNegocio;
        private Button btAdicionarFiltro;
        private FlowLayoutPanel panelBotoesDoFiltro;
        private Button btAplicarFiltro;
        private Button btCancelarFiltro;
        private ContextMenuStrip mnFiltros;
        private ToolStripMenuItem miGrau;
        private ToolStripMenuItem miEmpresas;
        private ToolStripMenuItem miUnidadesDeNegocio;
        private FilterButton filtroDePeriodo;
        private ToolStripMenuItem miPeriodo;
        private FilterButton filtroDeLocaisDeArmazenagem;
        private ToolStripMenuItem miLocaisDeArmazenagem;
        private Label label2;
        private TextBox tbLocalizar;
        /// <summary>
        /// Search debounce timer; its interval is 750 ms and it is restarted on every text change.
        /// </summary>
        private Timer timer;
        private DataGridViewTextBoxColumn Descricao;
        private DataGridViewTextBoxColumn QuantidadeInicial;
        private DataGridViewTextBoxColumn QuantidadeEntradas;
        private DataGridViewTextBoxColumn QuantidadeSaidas;
        private DataGridViewTextBoxColumn QuantidadeFinal;
        private DataGridViewTextBoxColumn ValorInicial;
        private DataGridViewTextBoxColumn ValorEntradas;
        private DataGridViewTextBoxColumn ValorSaidas;
        private DataGridViewTextBoxColumn ValorFinal;
        private ToolStripButton btSelecionarColunas;
        private ToolStripDropDownButton toolStripDropDownButton1;
        private ToolStripMenuItem mnExportarParaExcel;
        private ToolStripMenuItem mnExportarParaPdf;

        public EstoquePorUnidadeDeNegocioView()
        {
            InitializeComponent();
            // The view model receives this view, but no bindings are attached here; that happens
            // in view_Load.
            viewModel = new EstoquePorUnidadeDeNegocioViewModel(this);
        }

        #region methods

        public override void AtribuiDataSources()
        {
            // Replaces the designer's bindingSource. Because AutoGenerateColumns is false, each
            // column's DataPropertyName must match a property of the items in Detalhes.
            grid.DataSource = viewModel.Detalhes;
        }

        public override void AtribuiDataBindings()
        {
            // OnPropertyChanged pushes every keystroke into TextoBusca, so the view model already
            // holds the current text when the timer fires Localiza.
            tbLocalizar.DataBindings.Add("Text", viewModel, "TextoBusca", true, DataSourceUpdateMode.OnPropertyChanged);
            // Binds the Text of the chip's inner Text control, not the chip itself.
            filtroDeGrau.Text.DataBindings.Add("Text", viewModel, "Grau");
            filtroDePeriodo.Text.DataBindings.Add("Text", viewModel, "Periodo");
            filtroDeEmpresas.Text.DataBindings.Add("Text", viewModel, "NomesDasEmpresas");
            filtroDeUnidadesDeNegocio.Text.DataBindings.Add("Text", viewModel, "NomesDasUnidadesDeNegocio");
            filtroDeLocaisDeArmazenagem.Text.DataBindings.Add("Text", viewModel, "NomesDosLocaisDeArmazenagem");
            // The Ok/Cancel pair and the three removable chips show or hide when the bound
            // view-model flags change.
            panelBotoesDoFiltro.DataBindings.Add("Visible", viewModel, "IsBotoesDoFiltroVisiveis");
            filtroDeEmpresas.DataBindings.Add("Visible", viewModel, "IsFiltrarEmpresas");
            filtroDeUnidadesDeNegocio.DataBindings.Add("Visible", viewModel, "IsFiltrarUnidadesDeNegocio");
            filtroDeLocaisDeArmazenagem.DataBindings.Add("Visible", viewModel, "IsFiltrarLocaisDeArmazenagem");
        }

        public override void AtribuiPermissoes()
        {
            // Read once at load, so a later change to the permission flag does not re-enable the
            // button.
            btConsultarMovimentacao.Enabled = viewModel.IsFichaDeMovimentacaoHabilitada;
        }

        public void ConsultaMovimentacao(int idLocalDeArmazenagem, int idItemDeEstoque, string numeroDoLote, DateTime dataInicial, DateTime dataFinal)
        {
            // The dialog is modal, and the using block disposes it after ShowDialog returns.
            using (var view = new GRBase.estoques.Views.FichaDeEstoqueView(idLocalDeArmazenagem, idItemDeEstoque, numeroDoLote, dataInicial, dataFinal))
            {
                view.ShowDialog();
            }
        }

        #endregion methods

        #region events

        private void view_Load(object sender, EventArgs e)
        {
            // Data sources come first so that the bindings and the permission check run against a
            // populated view model.
            AtribuiDataSources();
            AtribuiDataBindings();
            AtribuiPermissoes();

            // Grade and period chips cannot be removed; only the other three chips have close
            // handlers wired.
            filtroDeGrau.CloseIcon.Visible = false;
            filtroDePeriodo.CloseIcon.Visible = false;

            DataGridFacilities.WrapColumnHeaders(grid);
            // Saved column preferences are keyed by the runtime type name, the same key passed to
            // FSelecionaColunas.
            PreferenciasDeColunasCache.AplicaPreferencias(base.GetType().Name, grid.Columns);
        }

        private void view_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so these keys reach the form even when a child control has focus.
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    Close();
                    break;

                case Keys.F5:
                    // F5 reuses the refresh handler; the handler ignores its EventArgs, so null is
                    // harmless.
                    btAtualizar_Click(btAtualizar, null);
                    break;
            }
        }

        private void btConsultarMovimentacao_Click(object sender, EventArgs e)
        {
            // Passes the selected row's index; the view model resolves which entry it refers to.
            viewModel.ConsultaMovimentacao(grid.SelectedIndex());
        }

        private void btAtualizar_Click(object sender, EventArgs e)
        {
            viewModel.AtualizaView();
        }

        private void mnExportarParaExcel_Click(object sender, EventArgs e)
        {
            try
            {
                showWaitCursor();

                // Exports the grid as currently displayed, titled with the application name and
                // the form caption.
                ExcelUtility.XlsViewer.View(grid, Context.NomeDoAplicativo, Text);
            }
            catch (Exception ex)
            {
                showMessage(ex);
            }
            finally
            {
                showDefaultCursor();
            }
        }

        private void mnExportarParaPdf_Click(object sender, EventArgs e)
        {
            try
            {
                var view = new FConfiguraImpressao();
                // Cancelling returns before the wait cursor is set; finally still restores the
                // default cursor.
                if (view.ShowDialog() != DialogResult.OK) return;

                showWaitCursor();

                // Builds the PDF from the paper index, grid, title, filter descriptions and app
                // name, using landscape only when the orientation text is exactly "Paisagem". It
                // then writes the result through FileWriter and opens it.
                PdfUtility.PdfViewer.View(
                    FileWriter.Write(
                        PdfUtility.PdfBuilder.Build(view.cbPapel.SelectedIndex, grid, Text, viewModel.DescricoesDosFiltros(), Context.NomeDoAplicativo,
                                                    view.cbOrientacao.Text == "Paisagem")));
            }
            catch (Exception ex)
            {
                showMessage(ex);
            }
            finally
            {
                showDefaultCursor();
            }
        }

        private void grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Header cells have RowIndex -1; skipping them also keeps the Detalhes lookup below
            // from going out of range.
            if (e.RowIndex < 0) return;

            // The grid row index is used directly on Detalhes, which relies on the rows keeping
            // list order; every column is NotSortable. Grades 1 to 3 are bolded when their
            // emphasis flag is set, and any other grade keeps the default font.
            switch (viewModel.Detalhes[e.RowIndex].Grau)
            {
                case 3:
                    if (viewModel.EnfatizarGrau3)
                        e.CellStyle.Font = Fontes.Bold;
                    break;

                case 2:
                    if (viewModel.EnfatizarGrau2)
                        e.CellStyle.Font = Fontes.Bold;
                    break;

                case 1:
                    if (viewModel.EnfatizarGrau1)
                        e.CellStyle.Font = Fontes.Bold;
                    break;
            }

            // Matches by column Name, so renaming a quantity column drops its FloralWhite tint.
            switch (grid.Columns[e.ColumnIndex].Name)
            {
                case "QuantidadeInicial":
                case "QuantidadeEntradas":
                case "QuantidadeSaidas":
                case "QuantidadeFinal":
                    e.CellStyle.BackColor = Color.FloralWhite;
                    break;
            }
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Uses the selected row rather than e.RowIndex, so a header double-click acts on the
            // current selection.
            viewModel.ConsultaMovimentacao(grid.SelectedIndex());
        }

        private void btAdicionarFiltro_Click(object sender, EventArgs e)
        {
            var button = (Button)sender;

            // Converts the button's bottom-left corner to screen coordinates so the menu opens
            // directly under it.
            Point pt = new Point(0, button.Height);
            pt = button.PointToScreen(pt);
            mnFiltros.Show(pt);
        }

        private void btAplicarFiltro_Click(object sender, EventArgs e)
        {
            viewModel.AplicaFiltro();
        }

        private void btCancelarFiltro_Click(object sender, EventArgs e)
        {
            viewModel.CancelaFiltro();
        }

        private void btSelecionarColunas_Click(object sender, EventArgs e)
        {
            var view = new FSelecionaColunas(GetType().Name, grid.Columns);
            // The dialog works on the grid's own column collection, so on OK a repaint is enough
            // to show the change.
            if (view.ShowDialog() == DialogResult.OK)
            {
                grid.Refresh();
            }
        }

        private void mnFiltros_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Mono leaves the menu open over the screen when the item opens a dialog.
            mnFiltros.Close();
            // miGrau is not among the menu items, so grade is changed only by clicking its chip.
            if (e.ClickedItem == miEmpresas)
            {
                viewModel.SelecionaEmpresas();
                return;
            }

            if (e.ClickedItem == miPeriodo)
            {
                viewModel.SelecionaPeriodo();
                return;
            }

            if (e.ClickedItem == miUnidadesDeNegocio)
            {
                viewModel.SelecionaUnidadesDeNegocio();
                return;
            }

            if (e.ClickedItem == miLocaisDeArmazenagem)
            {
                viewModel.SelecionaLocaisDeArmazenagem();
            }
        }

        #endregion events

        private void filtroDeGrau_TextClick(object sender, EventArgs e)
        {
            viewModel.SelecionaGrau();
        }

        private void filtroDePeriodo_TextClick(object sender, EventArgs e)
        {
            viewModel.SelecionaPeriodo();
        }

        private void filtroDeEmpresas_TextClick(object sender, EventArgs e)
        {
            viewModel.SelecionaEmpresas();
        }

        private void filtroDeUnidadesDeNegocio_TextClick(object sender, EventArgs e)
        {
            viewModel.SelecionaUnidadesDeNegocio();
        }

        private void filtroDeLocaisDeArmazenagem_TextClick(object sender, EventArgs e)
        {
            viewModel.SelecionaLocaisDeArmazenagem();
        }

        private void filtroDeEmpresas_CloseIconClick(object sender, EventArgs e)
        {
            // Clearing the flag hides the chip through its Visible binding; the filter takes
            // effect only when the view model applies it.
            viewModel.IsFiltrarEmpresas = false;
        }

        private void filtroDeUnidadesDeNegocio_CloseIconClick(object sender, EventArgs e)
        {
            viewModel.IsFiltrarUnidadesDeNegocio = false;
        }

        private void filtroDeLocaisDeArmazenagem_CloseIconClick(object sender, EventArgs e)
        {
            viewModel.IsFiltrarLocaisDeArmazenagem = false;
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Stopped first so that one pause in typing produces a single search.
            timer.Stop();

            viewModel.Localiza();
        }

        private void tbLocalizar_TextChanged(object sender, EventArgs e)
        {
            // Restarting the timer resets the countdown. If "abc" is typed quickly, each key
            // restarts the 750 ms wait, and Localiza runs once, 750 ms after "c".
            timer.Stop();
            timer.Start();
        }

        private void tbLocalizar_KeyDown(object sender, KeyEventArgs e)
        {
            // With no rows, the arrow keys stay with the text box.
            if (grid.RowCount == 0) return;

            switch (e.KeyCode)
            {
                case Keys.Up:
                    // Moves focus to the grid and replays the key there so the selection moves.
                    // Focus then stays on the grid.
                    grid.Focus();
                    SendKeys.Send("{UP}");
                    break;

                case Keys.Down:
                    grid.Focus();
                    SendKeys.Send("{DOWN}");
                    break;
            }
            e.Handled = false;
        }

        protected override void Dispose(bool disposing)
        {
            // Only designer components in the container are disposed here; the base class disposes
            // the controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It builds the nine bound columns, formats quantities to up to four
        /// decimals and values to two, fixes the toolbar at 50 px high, enables KeyPreview, and
        /// wires every handler above.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var headerStyle = new DataGridViewCellStyle();
            var defaultStyle = new DataGridViewCellStyle();
            var rowHeaderStyle = new DataGridViewCellStyle();
            var descricaoStyle = new DataGridViewCellStyle();
            var quantidadeInicialStyle = new DataGridViewCellStyle();
            var quantidadeEntradasStyle = new DataGridViewCellStyle();
            var quantidadeSaidasStyle = new DataGridViewCellStyle();
            var quantidadeFinalStyle = new DataGridViewCellStyle();
            var valorInicialStyle = new DataGridViewCellStyle();
            var valorEntradasStyle = new DataGridViewCellStyle();
            var valorSaidasStyle = new DataGridViewCellStyle();
            var valorFinalStyle = new DataGridViewCellStyle();
            var resources = new ComponentResourceManager(typeof(EstoquePorUnidadeDeNegocioView));
            panel2 = new Panel();
            grid = new DataGridView();
            Descricao = new DataGridViewTextBoxColumn();
            QuantidadeInicial = new DataGridViewTextBoxColumn();
            QuantidadeEntradas = new DataGridViewTextBoxColumn();
            QuantidadeSaidas = new DataGridViewTextBoxColumn();
            QuantidadeFinal = new DataGridViewTextBoxColumn();
            ValorInicial = new DataGridViewTextBoxColumn();
            ValorEntradas = new DataGridViewTextBoxColumn();
            ValorSaidas = new DataGridViewTextBoxColumn();
            ValorFinal = new DataGridViewTextBoxColumn();
            bindingSource = new BindingSource(components);
            pnFiltro = new Panel();
            panelFiltros = new FlowLayoutPanel();
            filtroDeGrau = new FilterButton();
            filtroDePeriodo = new FilterButton();
            filtroDeEmpresas = new FilterButton();
            filtroDeUnidadesDeNegocio = new FilterButton();
            filtroDeLocaisDeArmazenagem = new FilterButton();
            btAdicionarFiltro = new Button();
            panelBotoesDoFiltro = new FlowLayoutPanel();
            btAplicarFiltro = new Button();
            btCancelarFiltro = new Button();
            toolBar = new ToolStrip();
            btConsultarMovimentacao = new ToolStripButton();
            toolStripSeparator2 = new ToolStripSeparator();
            btAtualizar = new ToolStripButton();
            btSelecionarColunas = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            toolStripDropDownButton1 = new ToolStripDropDownButton();
            mnExportarParaExcel = new ToolStripMenuItem();
            mnExportarParaPdf = new ToolStripMenuItem();
            toolTip = new ToolTip(components);
            label2 = new Label();
            tbLocalizar = new TextBox();
            mnFiltros = new ContextMenuStrip(components);
            miEmpresas = new ToolStripMenuItem();
            miPeriodo = new ToolStripMenuItem();
            miUnidadesDeNegocio = new ToolStripMenuItem();
            miLocaisDeArmazenagem = new ToolStripMenuItem();
            miGrau = new ToolStripMenuItem();
            timer = new Timer(components);
            panel2.SuspendLayout();
            ((ISupportInitialize)grid).BeginInit();
            ((ISupportInitialize)bindingSource).BeginInit();
            panelFiltros.SuspendLayout();
            panelBotoesDoFiltro.SuspendLayout();
            toolBar.SuspendLayout();
            mnFiltros.SuspendLayout();
            SuspendLayout();
            //
            // panel2
            //
            panel2.AutoSize = true;
            panel2.BackColor = SystemColors.Control;
            panel2.Controls.Add(grid);
            panel2.Dock = DockStyle.Fill;
            panel2.Location = new Point(0, 50);
            panel2.Name = "panel2";
            panel2.Size = new Size(995, 343);
            panel2.TabIndex = 10;
            //
            // grid
            //
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grid.AutoGenerateColumns = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.BackgroundColor = SystemColors.Window;
            grid.BorderStyle = BorderStyle.Fixed3D;
            grid.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
            grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            headerStyle.BackColor = SystemColors.Control;
            headerStyle.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            grid.ColumnHeadersDefaultCellStyle = headerStyle;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grid.Columns.AddRange(new DataGridViewColumn[] { Descricao, QuantidadeInicial, QuantidadeEntradas, QuantidadeSaidas, QuantidadeFinal, ValorInicial, ValorEntradas, ValorSaidas, ValorFinal });
            grid.DataSource = bindingSource;
            defaultStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            defaultStyle.BackColor = SystemColors.Window;
            defaultStyle.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            defaultStyle.ForeColor = SystemColors.ControlText;
            defaultStyle.SelectionBackColor = SystemColors.MenuHighlight;
            defaultStyle.SelectionForeColor = SystemColors.Window;
            defaultStyle.WrapMode = DataGridViewTriState.False;
            grid.DefaultCellStyle = defaultStyle;
            grid.GridColor = SystemColors.Control;
            grid.Location = new Point(0, 37);
            grid.Name = "grid";
            grid.ReadOnly = true;
            rowHeaderStyle.BackColor = SystemColors.Control;
            rowHeaderStyle.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            rowHeaderStyle.ForeColor = SystemColors.WindowText;
            rowHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            rowHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            rowHeaderStyle.WrapMode = DataGridViewTriState.False;
            grid.RowHeadersDefaultCellStyle = rowHeaderStyle;
            grid.RowHeadersVisible = false;
            grid.RowHeadersWidth = 18;
            grid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            grid.RowTemplate.Height = 18;
            grid.RowTemplate.ReadOnly = true;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.ShowEditingIcon = false;
            grid.Size = new Size(995, 308);
            grid.StandardTab = true;
            grid.TabIndex = 9;
            grid.CellDoubleClick += new DataGridViewCellEventHandler(grid_CellDoubleClick);
            grid.CellPainting += new DataGridViewCellPaintingEventHandler(grid_CellPainting);
            //
            // Descricao
            //
            Descricao.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Descricao.DataPropertyName = "Descricao";
            descricaoStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            descricaoStyle.Padding = new Padding(10, 0, 0, 0);
            Descricao.DefaultCellStyle = descricaoStyle;
            Descricao.HeaderText = "Descrição";
            Descricao.MinimumWidth = 6;
            Descricao.Name = "Descricao";
            Descricao.ReadOnly = true;
            Descricao.SortMode = DataGridViewColumnSortMode.NotSortable;
            //
            // QuantidadeInicial
            //
            QuantidadeInicial.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            QuantidadeInicial.DataPropertyName = "QuantidadeInicial";
            quantidadeInicialStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            quantidadeInicialStyle.Format = "#,##0.00##";
            QuantidadeInicial.DefaultCellStyle = quantidadeInicialStyle;
            QuantidadeInicial.HeaderText = "Quantidade_Inicial";
            QuantidadeInicial.MinimumWidth = 6;
            QuantidadeInicial.Name = "QuantidadeInicial";
            QuantidadeInicial.ReadOnly = true;
            QuantidadeInicial.SortMode = DataGridViewColumnSortMode.NotSortable;
            QuantidadeInicial.Width = 125;
            //
            // QuantidadeEntradas
            //
            QuantidadeEntradas.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            QuantidadeEntradas.DataPropertyName = "QuantidadeEntradas";
            quantidadeEntradasStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            quantidadeEntradasStyle.Format = "#,##0.00##";
            QuantidadeEntradas.DefaultCellStyle = quantidadeEntradasStyle;
            QuantidadeEntradas.HeaderText = "Quantidade_Entradas";
            QuantidadeEntradas.MinimumWidth = 6;
            QuantidadeEntradas.Name = "QuantidadeEntradas";
            QuantidadeEntradas.ReadOnly = true;
            QuantidadeEntradas.SortMode = DataGridViewColumnSortMode.NotSortable;
            QuantidadeEntradas.Width = 125;
            //
            // QuantidadeSaidas
            //
            QuantidadeSaidas.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            QuantidadeSaidas.DataPropertyName = "QuantidadeSaidas";
            quantidadeSaidasStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            quantidadeSaidasStyle.Format = "#,##0.00##";
            QuantidadeSaidas.DefaultCellStyle = quantidadeSaidasStyle;
            QuantidadeSaidas.HeaderText = "Quantidade_Saídas";
            QuantidadeSaidas.MinimumWidth = 6;
            QuantidadeSaidas.Name = "QuantidadeSaidas";
            QuantidadeSaidas.ReadOnly = true;
            QuantidadeSaidas.SortMode = DataGridViewColumnSortMode.NotSortable;
            QuantidadeSaidas.Width = 125;
            //
            // QuantidadeFinal
            //
            QuantidadeFinal.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            QuantidadeFinal.DataPropertyName = "QuantidadeFinal";
            quantidadeFinalStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            quantidadeFinalStyle.Format = "#,##0.00##";
            QuantidadeFinal.DefaultCellStyle = quantidadeFinalStyle;
            QuantidadeFinal.HeaderText = "Quantidade_Final";
            QuantidadeFinal.MinimumWidth = 6;
            QuantidadeFinal.Name = "QuantidadeFinal";
            QuantidadeFinal.ReadOnly = true;
            QuantidadeFinal.SortMode = DataGridViewColumnSortMode.NotSortable;
            QuantidadeFinal.Width = 125;
            //
            // ValorInicial
            //
            ValorInicial.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            ValorInicial.DataPropertyName = "ValorInicial";
            valorInicialStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            valorInicialStyle.Format = "#,##0.00";
            valorInicialStyle.Padding = new Padding(0, 0, 6, 0);
            ValorInicial.DefaultCellStyle = valorInicialStyle;
            ValorInicial.HeaderText = "Valor_Inicial";
            ValorInicial.MinimumWidth = 6;
            ValorInicial.Name = "ValorInicial";
            ValorInicial.ReadOnly = true;
            ValorInicial.SortMode = DataGridViewColumnSortMode.NotSortable;
            ValorInicial.Width = 125;
            //
            // ValorEntradas
            //
            ValorEntradas.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            ValorEntradas.DataPropertyName = "ValorEntradas";
            valorEntradasStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            valorEntradasStyle.Format = "#,##0.00";
            valorEntradasStyle.Padding = new Padding(0, 0, 6, 0);
            ValorEntradas.DefaultCellStyle = valorEntradasStyle;
            ValorEntradas.HeaderText = "Valor_Entradas";
            ValorEntradas.MinimumWidth = 6;
            ValorEntradas.Name = "ValorEntradas";
            ValorEntradas.ReadOnly = true;
            ValorEntradas.SortMode = DataGridViewColumnSortMode.NotSortable;
            ValorEntradas.Width = 125;
            //
            // ValorSaidas
            //
            ValorSaidas.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            ValorSaidas.DataPropertyName = "ValorSaidas";
            valorSaidasStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            valorSaidasStyle.Format = "#,##0.00";
            valorSaidasStyle.Padding = new Padding(0, 0, 6, 0);
            ValorSaidas.DefaultCellStyle = valorSaidasStyle;
            ValorSaidas.HeaderText = "Valor_Saídas";
            ValorSaidas.MinimumWidth = 6;
            ValorSaidas.Name = "ValorSaidas";
            ValorSaidas.ReadOnly = true;
            ValorSaidas.SortMode = DataGridViewColumnSortMode.NotSortable;
            ValorSaidas.Width = 125;
            //
            // ValorFinal
            //
            ValorFinal.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            ValorFinal.DataPropertyName = "ValorFinal";
            valorFinalStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            valorFinalStyle.Format = "#,##0.00";
            valorFinalStyle.Padding = new Padding(0, 0, 6, 0);
            ValorFinal.DefaultCellStyle = valorFinalStyle;
            ValorFinal.HeaderText = "Valor_Final";
            ValorFinal.MinimumWidth = 6;
            ValorFinal.Name = "ValorFinal";
            ValorFinal.ReadOnly = true;
            ValorFinal.SortMode = DataGridViewColumnSortMode.NotSortable;
            ValorFinal.Width = 125;
            //
            // bindingSource
            //
            bindingSource.DataSource = typeof(EstoquePorUnidadeDeNegocioViewModel.UnidadeVM);
            //
            // pnFiltro
            //
            pnFiltro.AutoSize = true;
            pnFiltro.Dock = DockStyle.Top;
            pnFiltro.Location = new Point(0, 50);
            pnFiltro.Name = "pnFiltro";
            pnFiltro.Size = new Size(995, 0);
            pnFiltro.TabIndex = 7;
            //
            // panelFiltros
            //
            panelFiltros.AutoSize = true;
            panelFiltros.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            panelFiltros.Controls.Add(filtroDeGrau);
            panelFiltros.Controls.Add(filtroDePeriodo);
            panelFiltros.Controls.Add(filtroDeEmpresas);
            panelFiltros.Controls.Add(filtroDeUnidadesDeNegocio);
            panelFiltros.Controls.Add(filtroDeLocaisDeArmazenagem);
            panelFiltros.Controls.Add(btAdicionarFiltro);
            panelFiltros.Controls.Add(panelBotoesDoFiltro);
            panelFiltros.Dock = DockStyle.Top;
            panelFiltros.Location = new Point(0, 50);
            panelFiltros.Margin = new Padding(0);
            panelFiltros.Name = "panelFiltros";
            panelFiltros.Padding = new Padding(4, 3, 4, 3);
            panelFiltros.Size = new Size(995, 37);
            panelFiltros.TabIndex = 40;
            //
            // filtroDeGrau
            //
            filtroDeGrau.Anchor = AnchorStyles.Left;
            filtroDeGrau.AutoSize = true;
            filtroDeGrau.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            filtroDeGrau.Location = new Point(4, 3);
            filtroDeGrau.Margin = new Padding(0);
            filtroDeGrau.Name = "filtroDeGrau";
            filtroDeGrau.Size = new Size(73, 30);
            filtroDeGrau.TabIndex = 15;
            filtroDeGrau.TextClick += new FilterButton.TextClickHandler(filtroDeGrau_TextClick);
            //
            // filtroDePeriodo
            //
            filtroDePeriodo.Anchor = AnchorStyles.Left;
            filtroDePeriodo.AutoSize = true;
            filtroDePeriodo.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            filtroDePeriodo.Location = new Point(77, 3);
            filtroDePeriodo.Margin = new Padding(0);
            filtroDePeriodo.Name = "filtroDePeriodo";
            filtroDePeriodo.Size = new Size(73, 30);
            filtroDePeriodo.TabIndex = 16;
            filtroDePeriodo.TextClick += new FilterButton.TextClickHandler(filtroDePeriodo_TextClick);
            //
            // filtroDeEmpresas
            //
            filtroDeEmpresas.Anchor = AnchorStyles.Left;
            filtroDeEmpresas.AutoSize = true;
            filtroDeEmpresas.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            filtroDeEmpresas.Location = new Point(150, 3);
            filtroDeEmpresas.Margin = new Padding(0);
            filtroDeEmpresas.Name = "filtroDeEmpresas";
            filtroDeEmpresas.Size = new Size(73, 30);
            filtroDeEmpresas.TabIndex = 9;
            filtroDeEmpresas.TextClick += new FilterButton.TextClickHandler(filtroDeEmpresas_TextClick);
            filtroDeEmpresas.CloseIconClick += new FilterButton.CloseIconClickHandler(filtroDeEmpresas_CloseIconClick);
            //
            // filtroDeUnidadesDeNegocio
            //
            filtroDeUnidadesDeNegocio.Anchor = AnchorStyles.Left;
            filtroDeUnidadesDeNegocio.AutoSize = true;
            filtroDeUnidadesDeNegocio.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            filtroDeUnidadesDeNegocio.Location = new Point(223, 3);
            filtroDeUnidadesDeNegocio.Margin = new Padding(0);
            filtroDeUnidadesDeNegocio.Name = "filtroDeUnidadesDeNegocio";
            filtroDeUnidadesDeNegocio.Size = new Size(73, 30);
            filtroDeUnidadesDeNegocio.TabIndex = 14;
            filtroDeUnidadesDeNegocio.TextClick += new FilterButton.TextClickHandler(filtroDeUnidadesDeNegocio_TextClick);
            filtroDeUnidadesDeNegocio.CloseIconClick += new FilterButton.CloseIconClickHandler(filtroDeUnidadesDeNegocio_CloseIconClick);
            //
            // filtroDeLocaisDeArmazenagem
            //
            filtroDeLocaisDeArmazenagem.Anchor = AnchorStyles.Left;
            filtroDeLocaisDeArmazenagem.AutoSize = true;
            filtroDeLocaisDeArmazenagem.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            filtroDeLocaisDeArmazenagem.Location = new Point(296, 3);
            filtroDeLocaisDeArmazenagem.Margin = new Padding(0);
            filtroDeLocaisDeArmazenagem.Name = "filtroDeLocaisDeArmazenagem";
            filtroDeLocaisDeArmazenagem.Size = new Size(73, 30);
            filtroDeLocaisDeArmazenagem.TabIndex = 17;
            filtroDeLocaisDeArmazenagem.TextClick += new FilterButton.TextClickHandler(filtroDeLocaisDeArmazenagem_TextClick);
            filtroDeLocaisDeArmazenagem.CloseIconClick += new FilterButton.CloseIconClickHandler(filtroDeLocaisDeArmazenagem_CloseIconClick);
            //
            // btAdicionarFiltro
            //
            btAdicionarFiltro.Anchor = AnchorStyles.Left;
            btAdicionarFiltro.AutoSize = true;
            btAdicionarFiltro.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            btAdicionarFiltro.FlatAppearance.BorderSize = 0;
            btAdicionarFiltro.FlatStyle = FlatStyle.Flat;
            btAdicionarFiltro.Image = Properties.Resources.filter_add;
            btAdicionarFiltro.Location = new Point(372, 7);
            btAdicionarFiltro.Name = "btAdicionarFiltro";
            btAdicionarFiltro.Size = new Size(22, 22);
            btAdicionarFiltro.TabIndex = 1;
            toolTip.SetToolTip(btAdicionarFiltro, "Adicionar filtro");
            btAdicionarFiltro.UseVisualStyleBackColor = true;
            btAdicionarFiltro.Click += new EventHandler(btAdicionarFiltro_Click);
            //
            // panelBotoesDoFiltro
            //
            panelBotoesDoFiltro.Anchor = AnchorStyles.Left;
            panelBotoesDoFiltro.AutoSize = true;
            panelBotoesDoFiltro.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            panelBotoesDoFiltro.Controls.Add(btAplicarFiltro);
            panelBotoesDoFiltro.Controls.Add(btCancelarFiltro);
            panelBotoesDoFiltro.Location = new Point(397, 3);
            panelBotoesDoFiltro.Margin = new Padding(0);
            panelBotoesDoFiltro.Name = "panelBotoesDoFiltro";
            panelBotoesDoFiltro.Size = new Size(101, 31);
            panelBotoesDoFiltro.TabIndex = 4;
            panelBotoesDoFiltro.WrapContents = false;
            //
            // btAplicarFiltro
            //
            btAplicarFiltro.AutoSize = true;
            btAplicarFiltro.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            btAplicarFiltro.BackColor = SystemColors.MenuHighlight;
            btAplicarFiltro.FlatStyle = FlatStyle.Flat;
            btAplicarFiltro.ForeColor = Color.White;
            btAplicarFiltro.Location = new Point(3, 3);
            btAplicarFiltro.Margin = new Padding(3, 3, 1, 3);
            btAplicarFiltro.Name = "btAplicarFiltro";
            btAplicarFiltro.Size = new Size(32, 25);
            btAplicarFiltro.TabIndex = 0;
            btAplicarFiltro.Text = "Ok";
            btAplicarFiltro.UseVisualStyleBackColor = false;
            btAplicarFiltro.Click += new EventHandler(btAplicarFiltro_Click);
            //
            // btCancelarFiltro
            //
            btCancelarFiltro.AutoSize = true;
            btCancelarFiltro.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            btCancelarFiltro.BackColor = SystemColors.MenuHighlight;
            btCancelarFiltro.FlatStyle = FlatStyle.Flat;
            btCancelarFiltro.ForeColor = Color.White;
            btCancelarFiltro.Location = new Point(37, 3);
            btCancelarFiltro.Margin = new Padding(1, 3, 3, 3);
            btCancelarFiltro.Name = "btCancelarFiltro";
            btCancelarFiltro.Size = new Size(61, 25);
            btCancelarFiltro.TabIndex = 1;
            btCancelarFiltro.Text = "Cancelar";
            btCancelarFiltro.UseVisualStyleBackColor = false;
            btCancelarFiltro.Click += new EventHandler(btCancelarFiltro_Click);
            //
            // toolBar
            //
            toolBar.BackColor = Color.LightSteelBlue;
            toolBar.GripStyle = ToolStripGripStyle.Hidden;
            toolBar.ImageScalingSize = new Size(20, 20);
            toolBar.Items.AddRange(new ToolStripItem[] { btConsultarMovimentacao, toolStripSeparator2, btAtualizar, btSelecionarColunas, toolStripSeparator1, toolStripDropDownButton1 });
            toolBar.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            toolBar.Location = new Point(0, 0);
            toolBar.Margin = new Padding(6);
            toolBar.MinimumSize = new Size(0, 50);
            toolBar.Name = "toolBar";
            toolBar.Padding = new Padding(4);
            toolBar.RenderMode = ToolStripRenderMode.System;
            toolBar.RightToLeft = RightToLeft.No;
            toolBar.Size = new Size(995, 50);
            toolBar.TabIndex = 31;
            toolBar.TabStop = true;
            //
            // btConsultarMovimentacao
            //
            btConsultarMovimentacao.Font = new Font("Segoe UI", 8.25F);
            btConsultarMovimentacao.Image = Properties.Resources.application_view_detail;
            btConsultarMovimentacao.ImageScaling = ToolStripItemImageScaling.None;
            btConsultarMovimentacao.ImageTransparentColor = Color.Magenta;
            btConsultarMovimentacao.Margin = new Padding(0, 1, 4, 0);
            btConsultarMovimentacao.Name = "btConsultarMovimentacao";
            btConsultarMovimentacao.Size = new Size(105, 41);
            btConsultarMovimentacao.Text = "Ver Movimentação";
            btConsultarMovimentacao.TextImageRelation = TextImageRelation.ImageAboveText;
            btConsultarMovimentacao.ToolTipText = "Ver movimentação";
            btConsultarMovimentacao.Click += new EventHandler(btConsultarMovimentacao_Click);
            //
            // toolStripSeparator2
            //
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(6, 42);
            //
            // btAtualizar
            //
            btAtualizar.Font = new Font("Segoe UI", 8.25F);
            btAtualizar.Image = (Image)resources.GetObject("btAtualizar.Image");
            btAtualizar.ImageScaling = ToolStripItemImageScaling.None;
            btAtualizar.ImageTransparentColor = Color.Magenta;
            btAtualizar.Margin = new Padding(0, 1, 4, 0);
            btAtualizar.Name = "btAtualizar";
            btAtualizar.Size = new Size(56, 41);
            btAtualizar.Text = "Atualizar";
            btAtualizar.TextImageRelation = TextImageRelation.ImageAboveText;
            btAtualizar.ToolTipText = "Atualizar (F5)";
            btAtualizar.Click += new EventHandler(btAtualizar_Click);
            //
            // btSelecionarColunas
            //
            btSelecionarColunas.Font = new Font("Segoe UI", 8.25F);
            btSelecionarColunas.Image = Properties.Resources.text_columns;
            btSelecionarColunas.ImageScaling = ToolStripItemImageScaling.None;
            btSelecionarColunas.ImageTransparentColor = Color.Magenta;
            btSelecionarColunas.Margin = new Padding(0, 1, 4, 0);
            btSelecionarColunas.Name = "btSelecionarColunas";
            btSelecionarColunas.Size = new Size(109, 41);
            btSelecionarColunas.Text = "Selecionar Colunas";
            btSelecionarColunas.TextImageRelation = TextImageRelation.ImageAboveText;
            btSelecionarColunas.Click += new EventHandler(btSelecionarColunas_Click);
            //
            // toolStripSeparator1
            //
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 42);
            //
            // toolStripDropDownButton1
            //
            toolStripDropDownButton1.DropDownItems.AddRange(new ToolStripItem[] { mnExportarParaExcel, mnExportarParaPdf });
            toolStripDropDownButton1.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            toolStripDropDownButton1.Image = Properties.Resources.baseline_get_app_black_18dp;
            toolStripDropDownButton1.ImageScaling = ToolStripItemImageScaling.None;
            toolStripDropDownButton1.ImageTransparentColor = Color.Magenta;
            toolStripDropDownButton1.Margin = new Padding(0, 1, 4, 0);
            toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            toolStripDropDownButton1.Size = new Size(63, 41);
            toolStripDropDownButton1.Text = "Exportar";
            toolStripDropDownButton1.TextImageRelation = TextImageRelation.ImageAboveText;
            //
            // mnExportarParaExcel
            //
            mnExportarParaExcel.Image = Properties.Resources.page_white_excel;
            mnExportarParaExcel.ImageScaling = ToolStripItemImageScaling.None;
            mnExportarParaExcel.Name = "mnExportarParaExcel";
            mnExportarParaExcel.ShortcutKeys = Keys.F6;
            mnExportarParaExcel.Size = new Size(118, 22);
            mnExportarParaExcel.Text = "Excel";
            mnExportarParaExcel.Click += new EventHandler(mnExportarParaExcel_Click);
            //
            // mnExportarParaPdf
            //
            mnExportarParaPdf.Image = Properties.Resources.page_white_acrobat;
            mnExportarParaPdf.ImageScaling = ToolStripItemImageScaling.None;
            mnExportarParaPdf.Name = "mnExportarParaPdf";
            mnExportarParaPdf.ShortcutKeys = Keys.F7;
            mnExportarParaPdf.Size = new Size(118, 22);
            mnExportarParaPdf.Text = "Pdf";
            mnExportarParaPdf.Click += new EventHandler(mnExportarParaPdf_Click);
            //
            // label2
            //
            label2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label2.AutoSize = true;
            label2.BackColor = Color.LightSteelBlue;
            label2.Location = new Point(700, 19);
            label2.Name = "label2";
            label2.Size = new Size(55, 13);
            label2.TabIndex = 41;
            label2.Text = "Localizar :";
            toolTip.SetToolTip(label2, "Informe nome do fornecedor ou documento para busca");
            //
            // tbLocalizar
            //
            tbLocalizar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            tbLocalizar.Location = new Point(759, 15);
            tbLocalizar.Name = "tbLocalizar";
            tbLocalizar.Size = new Size(235, 21);
            tbLocalizar.TabIndex = 42;
            toolTip.SetToolTip(tbLocalizar, "Informe nome do fornecedor ou documento para busca");
            tbLocalizar.TextChanged += new EventHandler(tbLocalizar_TextChanged);
            tbLocalizar.KeyDown += new KeyEventHandler(tbLocalizar_KeyDown);
            //
            // mnFiltros
            //
            mnFiltros.ImageScalingSize = new Size(20, 20);
            mnFiltros.Items.AddRange(new ToolStripItem[] { miEmpresas, miPeriodo, miUnidadesDeNegocio, miLocaisDeArmazenagem });
            mnFiltros.Name = "mnAcoes";
            mnFiltros.Size = new Size(202, 92);
            mnFiltros.ItemClicked += new ToolStripItemClickedEventHandler(mnFiltros_ItemClicked);
            //
            // miEmpresas
            //
            miEmpresas.Name = "miEmpresas";
            miEmpresas.Size = new Size(201, 22);
            miEmpresas.Text = "Empresas";
            //
            // miPeriodo
            //
            miPeriodo.Name = "miPeriodo";
            miPeriodo.Size = new Size(201, 22);
            miPeriodo.Text = "Período";
            //
            // miUnidadesDeNegocio
            //
            miUnidadesDeNegocio.Name = "miUnidadesDeNegocio";
            miUnidadesDeNegocio.Size = new Size(201, 22);
            miUnidadesDeNegocio.Text = "Unidades de negócio";
            //
            // miLocaisDeArmazenagem
            //
            miLocaisDeArmazenagem.Name = "miLocaisDeArmazenagem";
            miLocaisDeArmazenagem.Size = new Size(201, 22);
            miLocaisDeArmazenagem.Text = "Locais de armazenagem";
            //
            // miGrau
            //
            miGrau.Name = "miGrau";
            miGrau.Size = new Size(185, 22);
            miGrau.Text = "Grau";
            //
            // timer
            //
            timer.Interval = 750;
            timer.Tick += new EventHandler(timer_Tick);
            //
            // EstoquePorUnidadeDeNegocioView
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(995, 393);
            Controls.Add(label2);
            Controls.Add(tbLocalizar);
            Controls.Add(panelFiltros);
            Controls.Add(panel2);
            Controls.Add(pnFiltro);
            Controls.Add(toolBar);
            Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            KeyPreview = true;
            MinimizeBox = false;
            Name = "EstoquePorUnidadeDeNegocioView";
            ShowInTaskbar = false;
            Text = "168 - Relatório de estoque por unidade de negócio";
            Load += new EventHandler(view_Load);
            KeyDown += new KeyEventHandler(view_KeyDown);
            panel2.ResumeLayout(false);
            ((ISupportInitialize)grid).EndInit();
            ((ISupportInitialize)bindingSource).EndInit();
            panelFiltros.ResumeLayout(false);
            panelFiltros.PerformLayout();
            panelBotoesDoFiltro.ResumeLayout(false);
            panelBotoesDoFiltro.PerformLayout();
            toolBar.ResumeLayout(false);
            toolBar.PerformLayout();
            mnFiltros.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
