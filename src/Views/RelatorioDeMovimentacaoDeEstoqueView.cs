using GRBase.generico;
using PelviZa.ViewModels;

using System;
using System.Collections.Generic;
using Facilities.classes;
using Presentation.Infra.Context;

namespace PelviZa.Views {
	/// <summary>
	/// Stock movement report form. The grid shows the view model's items, the toolbar filters and
	/// exports them, and the date panel feeds the view model's period.
	/// </summary>
	public class RelatorioDeMovimentacaoDeEstoqueView : GenericFormChild {
		private readonly RelatorioDeMovimentacaoDeEstoqueViewModel viewModel;
		private System.ComponentModel.IContainer components;

		#region Componentes
		private System.Windows.Forms.ToolStrip toolBar;
		private System.Windows.Forms.ToolStripDropDownButton btFiltrar;
		private System.Windows.Forms.ToolStripButton btAtualizar;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btOk;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;

		private System.Windows.Forms.DataGridView grid;
		private System.Windows.Forms.BindingSource bindingSource;

		public System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ToolStripButton btSelecionarColunas;
        private GRBase.components.DateTextBox tbDataFinal;
        private GRBase.components.DateTextBox tbDataInicial;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem mnExportarParaExcel;
        private System.Windows.Forms.ToolStripMenuItem mnExportarParaPdf;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataReferencia;
        private System.Windows.Forms.DataGridViewTextBoxColumn Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn Natureza;
        private System.Windows.Forms.DataGridViewTextBoxColumn NomeDoGrupo;
        private System.Windows.Forms.DataGridViewTextBoxColumn NomeDaContaContabil;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn NomeDoItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn NumeroDoLote;
        private System.Windows.Forms.DataGridViewTextBoxColumn NomeDoLocalDeArmazenagem;
        private System.Windows.Forms.DataGridViewTextBoxColumn OrigemFormatada;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdOrigem;
        private System.Windows.Forms.DataGridViewTextBoxColumn numeroDocumentoDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn NomeDoUsuario;
        private System.Windows.Forms.DataGridViewTextBoxColumn NomeDoCentroDeCusto;
        private System.Windows.Forms.DataGridViewTextBoxColumn NomeDoRequisitante;
        private System.Windows.Forms.DataGridViewTextBoxColumn historicoDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CodigoDeFrotaDoItemDeImobilizado;
        private System.Windows.Forms.DataGridViewTextBoxColumn DescricaoDoItemDeImobilizado;
        private System.Windows.Forms.DataGridViewTextBoxColumn LeituraHorimetro;
        private System.Windows.Forms.DataGridViewTextBoxColumn quantidadeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn nomeDaUnidadeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn custoMedioDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn valorDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn NomeDaCultura;
        private System.Windows.Forms.DataGridViewTextBoxColumn NomeDaFazenda;
        private System.Windows.Forms.DataGridViewTextBoxColumn CodigoDoTalhao;
        private System.Windows.Forms.DataGridViewTextBoxColumn AreaDeAplicacao;
        #endregion
        #region Construtor
        public RelatorioDeMovimentacaoDeEstoqueView() {
			InitializeComponent();
			// This is built after InitializeComponent and before Load fires, so every event
			// handler can rely on it being set.
			viewModel = new RelatorioDeMovimentacaoDeEstoqueViewModel(this);
		}
		#endregion

		public override void AtribuiDataSources() {
			// This replaces the bindingSource assigned in InitializeComponent. AutoGenerateColumns
			// is false, so only the designer columns appear, matched to items by DataPropertyName.
			grid.DataSource = viewModel.Itens;
		}

		public override void AtribuiDataBindings() {
			// The "DataInicial" and "DataFinal" strings must match view model property names.
			// OnPropertyChanged pushes every keystroke to the view model, not only when the box
			// loses focus.
			this.tbDataInicial.TextBox.DataBindings.Add("Text", this.viewModel, "DataInicial", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
			this.tbDataFinal.TextBox.DataBindings.Add("Text", this.viewModel, "DataFinal", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
		}

		#region Eventos
		private void view_Load(object sender, EventArgs e) {
			AtribuiDataSources();
			AtribuiDataBindings();
			// Column preferences are applied before the filter menu is built, so the menu lists
			// every column as the preferences left it.
			PreferenciasDeColunasCache.AplicaPreferencias(this.GetType().Name, this.grid.Columns);
            
            foreach (System.Windows.Forms.DataGridViewColumn col in this.grid.Columns)
            {
                // Each Tag holds the column's DataPropertyName, which FiltroAtivado and Filtra
                // receive. For example, "Área_Aplicação" is listed as "Área Aplicação".
                this.btFiltrar.DropDownItems.Add(col.HeaderText.Replace("_", " ")).Tag = col.DataPropertyName;
            }
            DataGridFacilities.WrapColumnHeaders(grid);
        }

		private void view_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			switch(e.KeyCode) {
				case System.Windows.Forms.Keys.F5:
					// KeyPreview lets F5 reach the form even while the grid has focus. The click
					// handler ignores its EventArgs, so null is fine.
					btAtualizar_Click(btAtualizar, null);
					break;
				case System.Windows.Forms.Keys.Escape:
					Close();
					break;
			}
		}

        private void mnExportarParaExcel_Click(object sender, EventArgs e)
        {
            try
            {
                showWaitCursor();

                List<string> footerLines = new List<string>
                {
                    "Data inicial: " + this.viewModel.DataInicial,
                    "Data final: " + this.viewModel.DataFinal,
                };

                ExcelUtility.XlsViewer.View(grid, Context.NomeDoAplicativo, Text, footerLines);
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
                int tamanhoDePapel;
                bool modoPaisagem;
                using (FConfiguraImpressao telaConfiguracao = new FConfiguraImpressao())
                {
                    // Cancelling returns before the wait cursor is shown. The finally block still
                    // resets the cursor.
                    if (telaConfiguracao.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    {
                        return;
                    }

                    showWaitCursor();

                    // Both values are read before the using block disposes the dialog.
                    tamanhoDePapel = telaConfiguracao.cbPapel.SelectedIndex;
                    // Any orientation text other than "Paisagem" gives portrait.
                    modoPaisagem = (telaConfiguracao.cbOrientacao.Text == "Paisagem");
                }

                // The keys are the footer labels. A repeated label would throw while the
                // dictionary is built.
                Dictionary<string, string> footerLines = new Dictionary<string, string>
                {
                    { "Data inicial: ", this.viewModel.DataInicial },
                    { "Data final: ", this.viewModel.DataFinal },
                };

                var document = PdfUtility.PdfBuilder.Build(tamanhoDePapel, grid, this.Text, footerLines, Context.NomeDoAplicativo, modoPaisagem, false);
                var filename = FileWriter.Write(document);
                PdfUtility.PdfViewer.View(filename);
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

		private void btAtualizar_Click(object sender, EventArgs e) {
			viewModel.Atualiza();
		}
		
		private void grid_ColumnHeaderMouseClick(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e) {
			// Every column is NotSortable, so the grid never sorts on its own. Ordering comes only
			// from the view model.
			viewModel.Ordena(grid.Columns[e.ColumnIndex].DataPropertyName);
		}		
		
		private void grid_CellPainting(object sender, System.Windows.Forms.DataGridViewCellPaintingEventArgs e) {
			// Rows from LastIndex onward are drawn in bold. Earlier rows keep the default font.
			if(e.RowIndex < viewModel.Itens.LastIndex )
				return;
			
			e.CellStyle.Font = Fontes.Bold;			
		}
		
		private void btFiltrar_DropDownOpening(object sender, EventArgs e) {
			foreach(var dropDownItem in btFiltrar.DropDownItems) {
				var item = (System.Windows.Forms.ToolStripItem)dropDownItem;
				// Icons are recomputed on every opening, so the marks follow filters changed since
				// the last time. Image 0 is the "filter.png" entry.
				item.Image = viewModel.FiltroAtivado(item.Tag as string) ? imageList.Images[0] : null;
			}
		}

		void btFiltrar_DropDownItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e) {
			// A Tag that is not a string reaches Filtra as null.
			viewModel.Filtra(e.ClickedItem.Tag as string);
		}

        private void btSelecionarColunas_Click(object sender, EventArgs e)
        {
            using (GRBase.selecao.FSelecionaColunas form = new GRBase.selecao.FSelecionaColunas(this.GetType().Name, this.grid.Columns))
            {
                // The dialog is disposed whether or not OK was pressed. The grid repaints only
                // after OK.
                if (form.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return;
            }

            grid.Refresh(); 
        }

        private void btOk_Click(object sender, EventArgs e) {
			viewModel.AplicaFiltro();
		}
		#endregion

		#region Dispose
		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RelatorioDeMovimentacaoDeEstoqueView));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.btFiltrar = new System.Windows.Forms.ToolStripDropDownButton();
            this.btSelecionarColunas = new System.Windows.Forms.ToolStripButton();
            this.btAtualizar = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnExportarParaExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.mnExportarParaPdf = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tbDataFinal = new GRBase.components.DateTextBox();
            this.tbDataInicial = new GRBase.components.DateTextBox();
            this.btOk = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.grid = new System.Windows.Forms.DataGridView();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.DataReferencia = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Natureza = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NomeDoGrupo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NomeDaContaContabil = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IdItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NomeDoItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NumeroDoLote = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NomeDoLocalDeArmazenagem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OrigemFormatada = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IdOrigem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.numeroDocumentoDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NomeDoUsuario = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NomeDoCentroDeCusto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NomeDoRequisitante = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.historicoDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CodigoDeFrotaDoItemDeImobilizado = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DescricaoDoItemDeImobilizado = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LeituraHorimetro = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.quantidadeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nomeDaUnidadeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.custoMedioDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.valorDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NomeDaCultura = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NomeDaFazenda = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CodigoDoTalhao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AreaDeAplicacao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolBar.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // toolBar
            // 
            this.toolBar.AutoSize = false;
            this.toolBar.BackColor = System.Drawing.Color.LightSteelBlue;
            this.toolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolBar.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btFiltrar,
            this.btSelecionarColunas,
            this.btAtualizar,
            this.toolStripSeparator3,
            this.toolStripDropDownButton1});
            this.toolBar.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.MinimumSize = new System.Drawing.Size(0, 50);
            this.toolBar.Name = "toolBar";
            this.toolBar.Padding = new System.Windows.Forms.Padding(4);
            this.toolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.toolBar.Size = new System.Drawing.Size(938, 50);
            this.toolBar.TabIndex = 1;
            this.toolBar.TabStop = true;
            // 
            // btFiltrar
            // 
            this.btFiltrar.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btFiltrar.Image = ((System.Drawing.Image)(resources.GetObject("btFiltrar.Image")));
            this.btFiltrar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btFiltrar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btFiltrar.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.btFiltrar.Name = "btFiltrar";
            this.btFiltrar.Size = new System.Drawing.Size(50, 41);
            this.btFiltrar.Text = "Filtrar";
            this.btFiltrar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btFiltrar.ToolTipText = "Filtrar";
            this.btFiltrar.DropDownOpening += new System.EventHandler(this.btFiltrar_DropDownOpening);
            this.btFiltrar.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.btFiltrar_DropDownItemClicked);
            // 
            // btSelecionarColunas
            // 
            this.btSelecionarColunas.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btSelecionarColunas.Image = ((System.Drawing.Image)(resources.GetObject("btSelecionarColunas.Image")));
            this.btSelecionarColunas.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btSelecionarColunas.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btSelecionarColunas.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.btSelecionarColunas.Name = "btSelecionarColunas";
            this.btSelecionarColunas.Size = new System.Drawing.Size(109, 41);
            this.btSelecionarColunas.Text = "Selecionar Colunas";
            this.btSelecionarColunas.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btSelecionarColunas.Click += new System.EventHandler(this.btSelecionarColunas_Click);
            // 
            // btAtualizar
            // 
            this.btAtualizar.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btAtualizar.Image = ((System.Drawing.Image)(resources.GetObject("btAtualizar.Image")));
            this.btAtualizar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btAtualizar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btAtualizar.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.btAtualizar.Name = "btAtualizar";
            this.btAtualizar.Size = new System.Drawing.Size(56, 41);
            this.btAtualizar.Text = "Atualizar";
            this.btAtualizar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btAtualizar.ToolTipText = "Atualizar (F5)";
            this.btAtualizar.Click += new System.EventHandler(this.btAtualizar_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 42);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnExportarParaExcel,
            this.mnExportarParaPdf});
            this.toolStripDropDownButton1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripDropDownButton1.Image = global::PelviZa.Properties.Resources.baseline_get_app_black_18dp;
            this.toolStripDropDownButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(63, 41);
            this.toolStripDropDownButton1.Text = "Exportar";
            this.toolStripDropDownButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // mnExportarParaExcel
            // 
            this.mnExportarParaExcel.Image = global::PelviZa.Properties.Resources.page_white_excel;
            this.mnExportarParaExcel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnExportarParaExcel.Name = "mnExportarParaExcel";
            this.mnExportarParaExcel.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.mnExportarParaExcel.Size = new System.Drawing.Size(118, 22);
            this.mnExportarParaExcel.Text = "Excel";
            this.mnExportarParaExcel.Click += new System.EventHandler(this.mnExportarParaExcel_Click);
            // 
            // mnExportarParaPdf
            // 
            this.mnExportarParaPdf.Image = global::PelviZa.Properties.Resources.page_white_acrobat;
            this.mnExportarParaPdf.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnExportarParaPdf.Name = "mnExportarParaPdf";
            this.mnExportarParaPdf.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.mnExportarParaPdf.Size = new System.Drawing.Size(118, 22);
            this.mnExportarParaPdf.Text = "Pdf";
            this.mnExportarParaPdf.Click += new System.EventHandler(this.mnExportarParaPdf_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel1.Controls.Add(this.tbDataFinal);
            this.panel1.Controls.Add(this.tbDataInicial);
            this.panel1.Controls.Add(this.btOk);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(546, 10);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(389, 31);
            this.panel1.TabIndex = 2;
            // 
            // tbDataFinal
            // 
            this.tbDataFinal.Location = new System.Drawing.Point(229, 7);
            this.tbDataFinal.Margin = new System.Windows.Forms.Padding(4);
            this.tbDataFinal.Name = "tbDataFinal";
            this.tbDataFinal.Size = new System.Drawing.Size(104, 21);
            this.tbDataFinal.TabIndex = 3;
            // 
            // tbDataInicial
            // 
            this.tbDataInicial.Location = new System.Drawing.Point(100, 7);
            this.tbDataInicial.Margin = new System.Windows.Forms.Padding(4);
            this.tbDataInicial.Name = "tbDataInicial";
            this.tbDataInicial.Size = new System.Drawing.Size(104, 21);
            this.tbDataInicial.TabIndex = 1;
            // 
            // btOk
            // 
            this.btOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btOk.Location = new System.Drawing.Point(336, 6);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(50, 23);
            this.btOk.TabIndex = 4;
            this.btOk.Text = "OK";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Click += new System.EventHandler(this.btOk_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(207, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(13, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "a";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(44, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Período:";
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToResizeRows = false;
            this.grid.AutoGenerateColumns = false;
            this.grid.BackgroundColor = System.Drawing.Color.White;
            this.grid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.grid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleVertical;
            this.grid.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.grid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grid.ColumnHeadersHeight = 38;
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DataReferencia,
            this.Id,
            this.Natureza,
            this.NomeDoGrupo,
            this.NomeDaContaContabil,
            this.IdItem,
            this.NomeDoItem,
            this.NumeroDoLote,
            this.NomeDoLocalDeArmazenagem,
            this.OrigemFormatada,
            this.IdOrigem,
            this.numeroDocumentoDataGridViewTextBoxColumn,
            this.NomeDoUsuario,
            this.NomeDoCentroDeCusto,
            this.NomeDoRequisitante,
            this.historicoDataGridViewTextBoxColumn,
            this.CodigoDeFrotaDoItemDeImobilizado,
            this.DescricaoDoItemDeImobilizado,
            this.LeituraHorimetro,
            this.quantidadeDataGridViewTextBoxColumn,
            this.nomeDaUnidadeDataGridViewTextBoxColumn,
            this.custoMedioDataGridViewTextBoxColumn,
            this.valorDataGridViewTextBoxColumn,
            this.NomeDaCultura,
            this.NomeDaFazenda,
            this.CodigoDoTalhao,
            this.AreaDeAplicacao});
            this.grid.DataSource = this.bindingSource;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.MenuHighlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grid.DefaultCellStyle = dataGridViewCellStyle2;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.GridColor = System.Drawing.SystemColors.ControlLight;
            this.grid.Location = new System.Drawing.Point(0, 50);
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            this.grid.RowHeadersVisible = false;
            this.grid.RowHeadersWidth = 51;
            this.grid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.grid.RowTemplate.Height = 18;
            this.grid.RowTemplate.ReadOnly = true;
            this.grid.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grid.ShowCellErrors = false;
            this.grid.ShowCellToolTips = false;
            this.grid.ShowEditingIcon = false;
            this.grid.ShowRowErrors = false;
            this.grid.Size = new System.Drawing.Size(938, 283);
            this.grid.TabIndex = 0;
            this.grid.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.grid_CellPainting);
            this.grid.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grid_ColumnHeaderMouseClick);
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(PelviZa.ViewModels.RelatorioDeMovimentacaoDeEstoqueViewModel.ItemVM);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "filter.png");
            // 
            // DataReferencia
            // 
            this.DataReferencia.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.DataReferencia.DataPropertyName = "DataReferencia";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.Format = "dd/MM/yyyy";
            dataGridViewCellStyle3.NullValue = null;
            this.DataReferencia.DefaultCellStyle = dataGridViewCellStyle3;
            this.DataReferencia.HeaderText = "Data Movimento";
            this.DataReferencia.MinimumWidth = 6;
            this.DataReferencia.Name = "DataReferencia";
            this.DataReferencia.ReadOnly = true;
            this.DataReferencia.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DataReferencia.Width = 70;
            // 
            // Id
            // 
            this.Id.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Id.DataPropertyName = "Id";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Format = "#,###";
            dataGridViewCellStyle4.NullValue = null;
            this.Id.DefaultCellStyle = dataGridViewCellStyle4;
            this.Id.HeaderText = "Número Movimento";
            this.Id.MinimumWidth = 6;
            this.Id.Name = "Id";
            this.Id.ReadOnly = true;
            this.Id.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Id.Width = 60;
            // 
            // Natureza
            // 
            this.Natureza.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Natureza.DataPropertyName = "Natureza";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Natureza.DefaultCellStyle = dataGridViewCellStyle5;
            this.Natureza.HeaderText = "Natureza";
            this.Natureza.MinimumWidth = 6;
            this.Natureza.Name = "Natureza";
            this.Natureza.ReadOnly = true;
            this.Natureza.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Natureza.Width = 80;
            // 
            // NomeDoGrupo
            // 
            this.NomeDoGrupo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.NomeDoGrupo.DataPropertyName = "NomeDoGrupo";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.NomeDoGrupo.DefaultCellStyle = dataGridViewCellStyle6;
            this.NomeDoGrupo.HeaderText = "Grupo";
            this.NomeDoGrupo.MinimumWidth = 6;
            this.NomeDoGrupo.Name = "NomeDoGrupo";
            this.NomeDoGrupo.ReadOnly = true;
            this.NomeDoGrupo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.NomeDoGrupo.Width = 42;
            // 
            // NomeDaContaContabil
            // 
            this.NomeDaContaContabil.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.NomeDaContaContabil.DataPropertyName = "NomeDaContaContabil";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.NomeDaContaContabil.DefaultCellStyle = dataGridViewCellStyle7;
            this.NomeDaContaContabil.HeaderText = "Conta Contábil";
            this.NomeDaContaContabil.Name = "NomeDaContaContabil";
            this.NomeDaContaContabil.ReadOnly = true;
            this.NomeDaContaContabil.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.NomeDaContaContabil.Width = 76;
            // 
            // IdItem
            // 
            this.IdItem.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.IdItem.DataPropertyName = "IdItem";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.Format = "#";
            dataGridViewCellStyle8.NullValue = null;
            this.IdItem.DefaultCellStyle = dataGridViewCellStyle8;
            this.IdItem.HeaderText = "Código Item";
            this.IdItem.MinimumWidth = 6;
            this.IdItem.Name = "IdItem";
            this.IdItem.ReadOnly = true;
            this.IdItem.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.IdItem.Width = 60;
            // 
            // NomeDoItem
            // 
            this.NomeDoItem.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.NomeDoItem.DataPropertyName = "NomeDoItem";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.NomeDoItem.DefaultCellStyle = dataGridViewCellStyle9;
            this.NomeDoItem.HeaderText = "Nome Item";
            this.NomeDoItem.MinimumWidth = 6;
            this.NomeDoItem.Name = "NomeDoItem";
            this.NomeDoItem.ReadOnly = true;
            this.NomeDoItem.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.NomeDoItem.Width = 59;
            // 
            // NumeroDoLote
            // 
            this.NumeroDoLote.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.NumeroDoLote.DataPropertyName = "NumeroDoLote";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.NumeroDoLote.DefaultCellStyle = dataGridViewCellStyle10;
            this.NumeroDoLote.HeaderText = "Lote";
            this.NumeroDoLote.MinimumWidth = 6;
            this.NumeroDoLote.Name = "NumeroDoLote";
            this.NumeroDoLote.ReadOnly = true;
            this.NumeroDoLote.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.NumeroDoLote.Width = 34;
            // 
            // NomeDoLocalDeArmazenagem
            // 
            this.NomeDoLocalDeArmazenagem.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.NomeDoLocalDeArmazenagem.DataPropertyName = "NomeDoLocalDeArmazenagem";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.NomeDoLocalDeArmazenagem.DefaultCellStyle = dataGridViewCellStyle11;
            this.NomeDoLocalDeArmazenagem.HeaderText = "Local";
            this.NomeDoLocalDeArmazenagem.MinimumWidth = 6;
            this.NomeDoLocalDeArmazenagem.Name = "NomeDoLocalDeArmazenagem";
            this.NomeDoLocalDeArmazenagem.ReadOnly = true;
            this.NomeDoLocalDeArmazenagem.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.NomeDoLocalDeArmazenagem.Width = 37;
            // 
            // OrigemFormatada
            // 
            this.OrigemFormatada.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.OrigemFormatada.DataPropertyName = "OrigemFormatada";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.OrigemFormatada.DefaultCellStyle = dataGridViewCellStyle12;
            this.OrigemFormatada.HeaderText = "Origem";
            this.OrigemFormatada.MinimumWidth = 6;
            this.OrigemFormatada.Name = "OrigemFormatada";
            this.OrigemFormatada.ReadOnly = true;
            this.OrigemFormatada.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.OrigemFormatada.Width = 47;
            // 
            // IdOrigem
            // 
            this.IdOrigem.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.IdOrigem.DataPropertyName = "IdOrigem";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle13.Format = "#";
            dataGridViewCellStyle13.NullValue = null;
            this.IdOrigem.DefaultCellStyle = dataGridViewCellStyle13;
            this.IdOrigem.HeaderText = "Código Origem";
            this.IdOrigem.MinimumWidth = 6;
            this.IdOrigem.Name = "IdOrigem";
            this.IdOrigem.ReadOnly = true;
            this.IdOrigem.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.IdOrigem.Width = 60;
            // 
            // numeroDocumentoDataGridViewTextBoxColumn
            // 
            this.numeroDocumentoDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.numeroDocumentoDataGridViewTextBoxColumn.DataPropertyName = "NumeroDocumento";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.numeroDocumentoDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle14;
            this.numeroDocumentoDataGridViewTextBoxColumn.HeaderText = "Número Documento";
            this.numeroDocumentoDataGridViewTextBoxColumn.MinimumWidth = 6;
            this.numeroDocumentoDataGridViewTextBoxColumn.Name = "numeroDocumentoDataGridViewTextBoxColumn";
            this.numeroDocumentoDataGridViewTextBoxColumn.ReadOnly = true;
            this.numeroDocumentoDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.numeroDocumentoDataGridViewTextBoxColumn.Width = 96;
            // 
            // NomeDoUsuario
            // 
            this.NomeDoUsuario.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.NomeDoUsuario.DataPropertyName = "NomeDoUsuario";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.NomeDoUsuario.DefaultCellStyle = dataGridViewCellStyle15;
            this.NomeDoUsuario.HeaderText = "Usuário";
            this.NomeDoUsuario.Name = "NomeDoUsuario";
            this.NomeDoUsuario.ReadOnly = true;
            this.NomeDoUsuario.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.NomeDoUsuario.Width = 49;
            // 
            // NomeDoCentroDeCusto
            // 
            this.NomeDoCentroDeCusto.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.NomeDoCentroDeCusto.DataPropertyName = "NomeDoCentroDeCusto";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.NomeDoCentroDeCusto.DefaultCellStyle = dataGridViewCellStyle16;
            this.NomeDoCentroDeCusto.HeaderText = "Centro de Custos";
            this.NomeDoCentroDeCusto.MinimumWidth = 6;
            this.NomeDoCentroDeCusto.Name = "NomeDoCentroDeCusto";
            this.NomeDoCentroDeCusto.ReadOnly = true;
            this.NomeDoCentroDeCusto.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.NomeDoCentroDeCusto.Width = 87;
            // 
            // NomeDoRequisitante
            // 
            this.NomeDoRequisitante.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.NomeDoRequisitante.DataPropertyName = "NomeDoRequisitante";
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.NomeDoRequisitante.DefaultCellStyle = dataGridViewCellStyle17;
            this.NomeDoRequisitante.HeaderText = "Requisitante";
            this.NomeDoRequisitante.MinimumWidth = 6;
            this.NomeDoRequisitante.Name = "NomeDoRequisitante";
            this.NomeDoRequisitante.ReadOnly = true;
            this.NomeDoRequisitante.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.NomeDoRequisitante.Width = 73;
            // 
            // historicoDataGridViewTextBoxColumn
            // 
            this.historicoDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.historicoDataGridViewTextBoxColumn.DataPropertyName = "Historico";
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.historicoDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle18;
            this.historicoDataGridViewTextBoxColumn.HeaderText = "Histórico";
            this.historicoDataGridViewTextBoxColumn.MinimumWidth = 6;
            this.historicoDataGridViewTextBoxColumn.Name = "historicoDataGridViewTextBoxColumn";
            this.historicoDataGridViewTextBoxColumn.ReadOnly = true;
            this.historicoDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.historicoDataGridViewTextBoxColumn.Width = 54;
            // 
            // CodigoDeFrotaDoItemDeImobilizado
            // 
            this.CodigoDeFrotaDoItemDeImobilizado.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.CodigoDeFrotaDoItemDeImobilizado.DataPropertyName = "CodigoDeFrotaDoItemDeImobilizado";
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.CodigoDeFrotaDoItemDeImobilizado.DefaultCellStyle = dataGridViewCellStyle19;
            this.CodigoDeFrotaDoItemDeImobilizado.HeaderText = "Código de Frota";
            this.CodigoDeFrotaDoItemDeImobilizado.MinimumWidth = 6;
            this.CodigoDeFrotaDoItemDeImobilizado.Name = "CodigoDeFrotaDoItemDeImobilizado";
            this.CodigoDeFrotaDoItemDeImobilizado.ReadOnly = true;
            this.CodigoDeFrotaDoItemDeImobilizado.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.CodigoDeFrotaDoItemDeImobilizado.Width = 58;
            // 
            // DescricaoDoItemDeImobilizado
            // 
            this.DescricaoDoItemDeImobilizado.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.DescricaoDoItemDeImobilizado.DataPropertyName = "DescricaoDoItemDeImobilizado";
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.DescricaoDoItemDeImobilizado.DefaultCellStyle = dataGridViewCellStyle20;
            this.DescricaoDoItemDeImobilizado.HeaderText = "Descrição do Bem";
            this.DescricaoDoItemDeImobilizado.MinimumWidth = 6;
            this.DescricaoDoItemDeImobilizado.Name = "DescricaoDoItemDeImobilizado";
            this.DescricaoDoItemDeImobilizado.ReadOnly = true;
            this.DescricaoDoItemDeImobilizado.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DescricaoDoItemDeImobilizado.Width = 69;
            // 
            // LeituraHorimetro
            // 
            this.LeituraHorimetro.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.LeituraHorimetro.DataPropertyName = "LeituraHorimetro";
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle21.Format = "#,###.#";
            dataGridViewCellStyle21.NullValue = null;
            this.LeituraHorimetro.DefaultCellStyle = dataGridViewCellStyle21;
            this.LeituraHorimetro.HeaderText = "Horas/Kms";
            this.LeituraHorimetro.MinimumWidth = 6;
            this.LeituraHorimetro.Name = "LeituraHorimetro";
            this.LeituraHorimetro.ReadOnly = true;
            this.LeituraHorimetro.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.LeituraHorimetro.Width = 64;
            // 
            // quantidadeDataGridViewTextBoxColumn
            // 
            this.quantidadeDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.quantidadeDataGridViewTextBoxColumn.DataPropertyName = "Quantidade";
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle22.Format = "#,##0.00##";
            dataGridViewCellStyle22.NullValue = null;
            this.quantidadeDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle22;
            this.quantidadeDataGridViewTextBoxColumn.HeaderText = "Quantidade";
            this.quantidadeDataGridViewTextBoxColumn.MinimumWidth = 6;
            this.quantidadeDataGridViewTextBoxColumn.Name = "quantidadeDataGridViewTextBoxColumn";
            this.quantidadeDataGridViewTextBoxColumn.ReadOnly = true;
            this.quantidadeDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.quantidadeDataGridViewTextBoxColumn.Width = 69;
            // 
            // nomeDaUnidadeDataGridViewTextBoxColumn
            // 
            this.nomeDaUnidadeDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.nomeDaUnidadeDataGridViewTextBoxColumn.DataPropertyName = "NomeDaUnidade";
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.nomeDaUnidadeDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle23;
            this.nomeDaUnidadeDataGridViewTextBoxColumn.HeaderText = "Unidade";
            this.nomeDaUnidadeDataGridViewTextBoxColumn.MinimumWidth = 6;
            this.nomeDaUnidadeDataGridViewTextBoxColumn.Name = "nomeDaUnidadeDataGridViewTextBoxColumn";
            this.nomeDaUnidadeDataGridViewTextBoxColumn.ReadOnly = true;
            this.nomeDaUnidadeDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.nomeDaUnidadeDataGridViewTextBoxColumn.Width = 52;
            // 
            // custoMedioDataGridViewTextBoxColumn
            // 
            this.custoMedioDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.custoMedioDataGridViewTextBoxColumn.DataPropertyName = "CustoMedio";
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle24.Format = "#,##0.00##";
            dataGridViewCellStyle24.NullValue = null;
            this.custoMedioDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle24;
            this.custoMedioDataGridViewTextBoxColumn.HeaderText = "Custo Médio";
            this.custoMedioDataGridViewTextBoxColumn.MinimumWidth = 6;
            this.custoMedioDataGridViewTextBoxColumn.Name = "custoMedioDataGridViewTextBoxColumn";
            this.custoMedioDataGridViewTextBoxColumn.ReadOnly = true;
            this.custoMedioDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.custoMedioDataGridViewTextBoxColumn.Width = 80;
            // 
            // valorDataGridViewTextBoxColumn
            // 
            this.valorDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.valorDataGridViewTextBoxColumn.DataPropertyName = "Valor";
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle25.Format = "#,##0.00";
            dataGridViewCellStyle25.NullValue = null;
            this.valorDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle25;
            this.valorDataGridViewTextBoxColumn.HeaderText = "Valor";
            this.valorDataGridViewTextBoxColumn.MinimumWidth = 6;
            this.valorDataGridViewTextBoxColumn.Name = "valorDataGridViewTextBoxColumn";
            this.valorDataGridViewTextBoxColumn.ReadOnly = true;
            this.valorDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.valorDataGridViewTextBoxColumn.Width = 125;
            // 
            // NomeDaCultura
            // 
            this.NomeDaCultura.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.NomeDaCultura.DataPropertyName = "NomeDaCultura";
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.NomeDaCultura.DefaultCellStyle = dataGridViewCellStyle26;
            this.NomeDaCultura.HeaderText = "Cultura";
            this.NomeDaCultura.MinimumWidth = 6;
            this.NomeDaCultura.Name = "NomeDaCultura";
            this.NomeDaCultura.ReadOnly = true;
            this.NomeDaCultura.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.NomeDaCultura.Width = 48;
            // 
            // NomeDaFazenda
            // 
            this.NomeDaFazenda.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.NomeDaFazenda.DataPropertyName = "NomeDaFazenda";
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.NomeDaFazenda.DefaultCellStyle = dataGridViewCellStyle27;
            this.NomeDaFazenda.HeaderText = "Fazenda";
            this.NomeDaFazenda.MinimumWidth = 6;
            this.NomeDaFazenda.Name = "NomeDaFazenda";
            this.NomeDaFazenda.ReadOnly = true;
            this.NomeDaFazenda.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.NomeDaFazenda.Width = 54;
            // 
            // CodigoDoTalhao
            // 
            this.CodigoDoTalhao.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.CodigoDoTalhao.DataPropertyName = "CodigoDoTalhao";
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.CodigoDoTalhao.DefaultCellStyle = dataGridViewCellStyle28;
            this.CodigoDoTalhao.HeaderText = "Talhão";
            this.CodigoDoTalhao.MinimumWidth = 6;
            this.CodigoDoTalhao.Name = "CodigoDoTalhao";
            this.CodigoDoTalhao.ReadOnly = true;
            this.CodigoDoTalhao.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.CodigoDoTalhao.Width = 45;
            // 
            // AreaDeAplicacao
            // 
            this.AreaDeAplicacao.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.AreaDeAplicacao.DataPropertyName = "AreaDeAplicacao";
            dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle29.Format = "#,##0.00";
            this.AreaDeAplicacao.DefaultCellStyle = dataGridViewCellStyle29;
            this.AreaDeAplicacao.HeaderText = "Área_Aplicação";
            this.AreaDeAplicacao.MinimumWidth = 6;
            this.AreaDeAplicacao.Name = "AreaDeAplicacao";
            this.AreaDeAplicacao.ReadOnly = true;
            this.AreaDeAplicacao.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.AreaDeAplicacao.Width = 80;
            // 
            // RelatorioDeMovimentacaoDeEstoqueView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(938, 333);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolBar);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "RelatorioDeMovimentacaoDeEstoqueView";
            this.ShowInTaskbar = false;
            this.Text = "101 - Relatório de movimentação de estoque";
            this.Load += new System.EventHandler(this.view_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.view_KeyDown);
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.ResumeLayout(false);

		}
	}
}
