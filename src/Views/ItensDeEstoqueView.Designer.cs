namespace PelviZa.Views {
    public partial class ItensDeEstoqueView {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItensDeEstoqueView));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle30 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle31 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ttItens = new System.Windows.Forms.ToolTip(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.tbLocalizar = new System.Windows.Forms.TextBox();
            this.gridItens = new System.Windows.Forms.DataGridView();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tsDireitaSuperior = new System.Windows.Forms.ToolStrip();
            this.btIncluirItem = new System.Windows.Forms.ToolStripButton();
            this.btEditarItem = new System.Windows.Forms.ToolStripButton();
            this.spDivisao = new System.Windows.Forms.ToolStripSeparator();
            this.btAtualizar = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btExportar = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnExportarParaExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.mnExportarParaPdf = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btMaisAcoes = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnExcluir = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnSelecionarColunas = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnConsultarLog = new System.Windows.Forms.ToolStripMenuItem();
            this.ckListarItensAtivos = new System.Windows.Forms.CheckBox();
            this.ckListarItensInativos = new System.Windows.Forms.CheckBox();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Nome = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NomeDoTipo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NomeDoGrupo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AbreviaturaDaUnidade = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CodigoNcm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Gtin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Codigo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Referência_Alternativa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NomeDaCategoriaDeRacao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NomeDaClasseDeIngrediente = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Situacao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PesagemHabilitada = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PesagemObrigatoria = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Aplicacao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OrigemMercadoria = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TipoSped = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CodigoDoServico = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EstoqueMinimo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AliquotaIcms = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Cest = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IncideIS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridItens)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.tsDireitaSuperior.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label1.Location = new System.Drawing.Point(778, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Localizar :";
            this.ttItens.SetToolTip(this.label1, "Informe o nome ou grupo do item para busca");
            // 
            // tbLocalizar
            // 
            this.tbLocalizar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbLocalizar.Location = new System.Drawing.Point(837, 15);
            this.tbLocalizar.Name = "tbLocalizar";
            this.tbLocalizar.Size = new System.Drawing.Size(238, 21);
            this.tbLocalizar.TabIndex = 3;
            this.tbLocalizar.TextChanged += new System.EventHandler(this.tbLocalizar_TextChanged);
            this.tbLocalizar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbLocalizar_KeyDown);
            // 
            // gridItens
            // 
            this.gridItens.AllowUserToAddRows = false;
            this.gridItens.AllowUserToDeleteRows = false;
            this.gridItens.AllowUserToResizeRows = false;
            this.gridItens.AutoGenerateColumns = false;
            this.gridItens.BackgroundColor = System.Drawing.Color.White;
            this.gridItens.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridItens.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleVertical;
            this.gridItens.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.gridItens.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridItens.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridItens.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridItens.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Id,
            this.Nome,
            this.NomeDoTipo,
            this.NomeDoGrupo,
            this.AbreviaturaDaUnidade,
            this.CodigoNcm,
            this.Gtin,
            this.Codigo,
            this.Referência_Alternativa,
            this.NomeDaCategoriaDeRacao,
            this.NomeDaClasseDeIngrediente,
            this.Situacao,
            this.PesagemHabilitada,
            this.PesagemObrigatoria,
            this.Aplicacao,
            this.OrigemMercadoria,
            this.TipoSped,
            this.CodigoDoServico,
            this.EstoqueMinimo,
            this.AliquotaIcms,
            this.Cest,
            this.IncideIS});
            this.gridItens.DataSource = this.bindingSource;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.MenuHighlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridItens.DefaultCellStyle = dataGridViewCellStyle3;
            this.gridItens.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridItens.GridColor = System.Drawing.SystemColors.ControlLight;
            this.gridItens.Location = new System.Drawing.Point(0, 50);
            this.gridItens.MultiSelect = false;
            this.gridItens.Name = "gridItens";
            this.gridItens.ReadOnly = true;
            this.gridItens.RowHeadersVisible = false;
            this.gridItens.RowHeadersWidth = 51;
            this.gridItens.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gridItens.RowTemplate.Height = 18;
            this.gridItens.RowTemplate.ReadOnly = true;
            this.gridItens.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.gridItens.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridItens.ShowCellErrors = false;
            this.gridItens.ShowEditingIcon = false;
            this.gridItens.ShowRowErrors = false;
            this.gridItens.Size = new System.Drawing.Size(1078, 305);
            this.gridItens.TabIndex = 0;
            this.gridItens.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridItens_CellDoubleClick);
            this.gridItens.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridItens_CellMouseMove);
            this.gridItens.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridItens_ColumnHeaderMouseClick);
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(PelviZa.ViewModels.ItensDeEstoqueViewModel.ItemVM);
            // 
            // tsDireitaSuperior
            // 
            this.tsDireitaSuperior.BackColor = System.Drawing.Color.LightSteelBlue;
            this.tsDireitaSuperior.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsDireitaSuperior.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsDireitaSuperior.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btIncluirItem,
            this.btEditarItem,
            this.spDivisao,
            this.btAtualizar,
            this.toolStripSeparator1,
            this.btExportar,
            this.toolStripSeparator2,
            this.btMaisAcoes});
            this.tsDireitaSuperior.Location = new System.Drawing.Point(0, 0);
            this.tsDireitaSuperior.MinimumSize = new System.Drawing.Size(0, 50);
            this.tsDireitaSuperior.Name = "tsDireitaSuperior";
            this.tsDireitaSuperior.Padding = new System.Windows.Forms.Padding(4);
            this.tsDireitaSuperior.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsDireitaSuperior.Size = new System.Drawing.Size(1078, 50);
            this.tsDireitaSuperior.TabIndex = 1;
            // 
            // btIncluirItem
            // 
            this.btIncluirItem.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btIncluirItem.Image = ((System.Drawing.Image)(resources.GetObject("btIncluirItem.Image")));
            this.btIncluirItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btIncluirItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btIncluirItem.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.btIncluirItem.Name = "btIncluirItem";
            this.btIncluirItem.Size = new System.Drawing.Size(43, 41);
            this.btIncluirItem.Text = "Incluir";
            this.btIncluirItem.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btIncluirItem.ToolTipText = "Incluir (Ins)";
            this.btIncluirItem.Click += new System.EventHandler(this.btIncluirItem_Click);
            // 
            // btEditarItem
            // 
            this.btEditarItem.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btEditarItem.Image = ((System.Drawing.Image)(resources.GetObject("btEditarItem.Image")));
            this.btEditarItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btEditarItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btEditarItem.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.btEditarItem.Name = "btEditarItem";
            this.btEditarItem.Size = new System.Drawing.Size(45, 41);
            this.btEditarItem.Text = "Alterar";
            this.btEditarItem.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btEditarItem.ToolTipText = "Alterar (F2)";
            this.btEditarItem.Click += new System.EventHandler(this.btEditarItem_Click);
            // 
            // spDivisao
            // 
            this.spDivisao.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.spDivisao.Name = "spDivisao";
            this.spDivisao.Size = new System.Drawing.Size(6, 41);
            // 
            // btAtualizar
            // 
            this.btAtualizar.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 41);
            // 
            // btExportar
            // 
            this.btExportar.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnExportarParaExcel,
            this.mnExportarParaPdf});
            this.btExportar.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btExportar.Image = global::PelviZa.Properties.Resources.baseline_get_app_black_18dp;
            this.btExportar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btExportar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btExportar.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.btExportar.Name = "btExportar";
            this.btExportar.Size = new System.Drawing.Size(63, 41);
            this.btExportar.Text = "Exportar";
            this.btExportar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // mnExportarParaExcel
            // 
            this.mnExportarParaExcel.Image = global::PelviZa.Properties.Resources.excel;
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
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 41);
            // 
            // btMaisAcoes
            // 
            this.btMaisAcoes.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnExcluir,
            this.toolStripMenuItem1,
            this.mnSelecionarColunas,
            this.toolStripMenuItem2,
            this.mnConsultarLog});
            this.btMaisAcoes.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btMaisAcoes.Image = global::PelviZa.Properties.Resources.baseline_menu_black_18dp;
            this.btMaisAcoes.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btMaisAcoes.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btMaisAcoes.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.btMaisAcoes.Name = "btMaisAcoes";
            this.btMaisAcoes.Size = new System.Drawing.Size(77, 41);
            this.btMaisAcoes.Text = "Mais Ações";
            this.btMaisAcoes.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // mnExcluir
            // 
            this.mnExcluir.Image = global::PelviZa.Properties.Resources.page_white_delete;
            this.mnExcluir.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnExcluir.Name = "mnExcluir";
            this.mnExcluir.Size = new System.Drawing.Size(179, 22);
            this.mnExcluir.Text = "Excluir";
            this.mnExcluir.Click += new System.EventHandler(this.mnExcluir_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(176, 6);
            // 
            // mnSelecionarColunas
            // 
            this.mnSelecionarColunas.Image = global::PelviZa.Properties.Resources.text_columns;
            this.mnSelecionarColunas.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnSelecionarColunas.Name = "mnSelecionarColunas";
            this.mnSelecionarColunas.Size = new System.Drawing.Size(179, 22);
            this.mnSelecionarColunas.Text = "Selecionar colunas...";
            this.mnSelecionarColunas.Click += new System.EventHandler(this.mnSelecionarColunas_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(176, 6);
            // 
            // mnConsultarLog
            // 
            this.mnConsultarLog.Image = global::PelviZa.Properties.Resources.script;
            this.mnConsultarLog.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnConsultarLog.Name = "mnConsultarLog";
            this.mnConsultarLog.Size = new System.Drawing.Size(179, 22);
            this.mnConsultarLog.Text = "Consultar log...";
            this.mnConsultarLog.Click += new System.EventHandler(this.mnConsultarLog_Click);
            // 
            // ckListarItensAtivos
            // 
            this.ckListarItensAtivos.AutoSize = true;
            this.ckListarItensAtivos.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ckListarItensAtivos.Location = new System.Drawing.Point(622, 17);
            this.ckListarItensAtivos.Name = "ckListarItensAtivos";
            this.ckListarItensAtivos.Size = new System.Drawing.Size(56, 17);
            this.ckListarItensAtivos.TabIndex = 4;
            this.ckListarItensAtivos.Text = "Ativos";
            this.ckListarItensAtivos.UseVisualStyleBackColor = false;
            // 
            // ckListarItensInativos
            // 
            this.ckListarItensInativos.AutoSize = true;
            this.ckListarItensInativos.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ckListarItensInativos.Location = new System.Drawing.Point(684, 17);
            this.ckListarItensInativos.Name = "ckListarItensInativos";
            this.ckListarItensInativos.Size = new System.Drawing.Size(65, 17);
            this.ckListarItensInativos.TabIndex = 5;
            this.ckListarItensInativos.Text = "Inativos";
            this.ckListarItensInativos.UseVisualStyleBackColor = false;
            // 
            // timer
            // 
            this.timer.Interval = 600;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // Id
            // 
            this.Id.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Id.DataPropertyName = "Id";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Format = "#";
            this.Id.DefaultCellStyle = dataGridViewCellStyle4;
            this.Id.HeaderText = "Id";
            this.Id.MinimumWidth = 6;
            this.Id.Name = "Id";
            this.Id.ReadOnly = true;
            this.Id.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Id.Width = 50;
            // 
            // Nome
            // 
            this.Nome.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Nome.DataPropertyName = "Nome";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Nome.DefaultCellStyle = dataGridViewCellStyle5;
            this.Nome.HeaderText = "Nome";
            this.Nome.MinimumWidth = 6;
            this.Nome.Name = "Nome";
            this.Nome.ReadOnly = true;
            this.Nome.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Nome.Width = 40;
            // 
            // NomeDoTipo
            // 
            this.NomeDoTipo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.NomeDoTipo.DataPropertyName = "NomeDoTipo";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.NomeDoTipo.DefaultCellStyle = dataGridViewCellStyle6;
            this.NomeDoTipo.HeaderText = "Tipo";
            this.NomeDoTipo.MinimumWidth = 6;
            this.NomeDoTipo.Name = "NomeDoTipo";
            this.NomeDoTipo.ReadOnly = true;
            this.NomeDoTipo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.NomeDoTipo.Width = 125;
            // 
            // NomeDoGrupo
            // 
            this.NomeDoGrupo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.NomeDoGrupo.DataPropertyName = "NomeDoGrupo";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.NomeDoGrupo.DefaultCellStyle = dataGridViewCellStyle7;
            this.NomeDoGrupo.HeaderText = "Grupo";
            this.NomeDoGrupo.MinimumWidth = 6;
            this.NomeDoGrupo.Name = "NomeDoGrupo";
            this.NomeDoGrupo.ReadOnly = true;
            this.NomeDoGrupo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.NomeDoGrupo.Width = 180;
            // 
            // AbreviaturaDaUnidade
            // 
            this.AbreviaturaDaUnidade.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.AbreviaturaDaUnidade.DataPropertyName = "AbreviaturaDaUnidade";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.AbreviaturaDaUnidade.DefaultCellStyle = dataGridViewCellStyle9;
            this.AbreviaturaDaUnidade.HeaderText = "Unidade";
            this.AbreviaturaDaUnidade.MinimumWidth = 6;
            this.AbreviaturaDaUnidade.Name = "AbreviaturaDaUnidade";
            this.AbreviaturaDaUnidade.ReadOnly = true;
            this.AbreviaturaDaUnidade.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.AbreviaturaDaUnidade.Width = 125;
            // 
            // CodigoNcm
            // 
            this.CodigoNcm.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.CodigoNcm.DataPropertyName = "CodigoNcm";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.CodigoNcm.DefaultCellStyle = dataGridViewCellStyle12;
            this.CodigoNcm.HeaderText = "NCM";
            this.CodigoNcm.MinimumWidth = 6;
            this.CodigoNcm.Name = "CodigoNcm";
            this.CodigoNcm.ReadOnly = true;
            this.CodigoNcm.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.CodigoNcm.Width = 80;
            // 
            // Gtin
            // 
            this.Gtin.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Gtin.DataPropertyName = "Gtin";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Gtin.DefaultCellStyle = dataGridViewCellStyle13;
            this.Gtin.HeaderText = "GTIN";
            this.Gtin.MinimumWidth = 6;
            this.Gtin.Name = "Gtin";
            this.Gtin.ReadOnly = true;
            this.Gtin.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Gtin.Width = 125;
            // 
            // Codigo
            // 
            this.Codigo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Codigo.DataPropertyName = "Codigo";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Codigo.DefaultCellStyle = dataGridViewCellStyle15;
            this.Codigo.HeaderText = "Referência";
            this.Codigo.MinimumWidth = 6;
            this.Codigo.Name = "Codigo";
            this.Codigo.ReadOnly = true;
            this.Codigo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Codigo.Width = 150;
            // 
            // Referência_Alternativa
            // 
            this.Referência_Alternativa.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Referência_Alternativa.DataPropertyName = "ReferenciaAlternativa";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Referência_Alternativa.DefaultCellStyle = dataGridViewCellStyle16;
            this.Referência_Alternativa.HeaderText = "Referência_Alternativa";
            this.Referência_Alternativa.MinimumWidth = 6;
            this.Referência_Alternativa.Name = "Referência_Alternativa";
            this.Referência_Alternativa.ReadOnly = true;
            this.Referência_Alternativa.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Referência_Alternativa.Width = 150;
            // 
            // NomeDaCategoriaDeRacao
            // 
            this.NomeDaCategoriaDeRacao.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.NomeDaCategoriaDeRacao.DataPropertyName = "NomeDaCategoriaDeRacao";
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.NomeDaCategoriaDeRacao.DefaultCellStyle = dataGridViewCellStyle17;
            this.NomeDaCategoriaDeRacao.HeaderText = "Categoria_de Ração";
            this.NomeDaCategoriaDeRacao.MinimumWidth = 6;
            this.NomeDaCategoriaDeRacao.Name = "NomeDaCategoriaDeRacao";
            this.NomeDaCategoriaDeRacao.ReadOnly = true;
            this.NomeDaCategoriaDeRacao.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // NomeDaClasseDeIngrediente
            // 
            this.NomeDaClasseDeIngrediente.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.NomeDaClasseDeIngrediente.DataPropertyName = "NomeDaClasseDeIngrediente";
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.NomeDaClasseDeIngrediente.DefaultCellStyle = dataGridViewCellStyle19;
            this.NomeDaClasseDeIngrediente.HeaderText = "Classe_de Ingrediente";
            this.NomeDaClasseDeIngrediente.MinimumWidth = 6;
            this.NomeDaClasseDeIngrediente.Name = "NomeDaClasseDeIngrediente";
            this.NomeDaClasseDeIngrediente.ReadOnly = true;
            this.NomeDaClasseDeIngrediente.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.NomeDaClasseDeIngrediente.Width = 125;
            // 
            // Situacao
            // 
            this.Situacao.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Situacao.DataPropertyName = "Situacao";
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Situacao.DefaultCellStyle = dataGridViewCellStyle20;
            this.Situacao.HeaderText = "Situação";
            this.Situacao.MinimumWidth = 6;
            this.Situacao.Name = "Situacao";
            this.Situacao.ReadOnly = true;
            this.Situacao.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Situacao.Width = 80;
            // 
            // PesagemHabilitada
            // 
            this.PesagemHabilitada.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.PesagemHabilitada.DataPropertyName = "PesagemHabilitada";
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.PesagemHabilitada.DefaultCellStyle = dataGridViewCellStyle21;
            this.PesagemHabilitada.HeaderText = "Pesagem_Habilitada";
            this.PesagemHabilitada.MinimumWidth = 6;
            this.PesagemHabilitada.Name = "PesagemHabilitada";
            this.PesagemHabilitada.ReadOnly = true;
            this.PesagemHabilitada.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PesagemHabilitada.Width = 80;
            // 
            // PesagemObrigatoria
            // 
            this.PesagemObrigatoria.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.PesagemObrigatoria.DataPropertyName = "PesagemObrigatoria";
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.PesagemObrigatoria.DefaultCellStyle = dataGridViewCellStyle23;
            this.PesagemObrigatoria.HeaderText = "Pesagem_Obrigatória";
            this.PesagemObrigatoria.MinimumWidth = 6;
            this.PesagemObrigatoria.Name = "PesagemObrigatoria";
            this.PesagemObrigatoria.ReadOnly = true;
            this.PesagemObrigatoria.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PesagemObrigatoria.Width = 80;
            // 
            // Aplicacao
            // 
            this.Aplicacao.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Aplicacao.DataPropertyName = "Aplicacao";
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Aplicacao.DefaultCellStyle = dataGridViewCellStyle24;
            this.Aplicacao.HeaderText = "Aplicação";
            this.Aplicacao.MinimumWidth = 6;
            this.Aplicacao.Name = "Aplicacao";
            this.Aplicacao.ReadOnly = true;
            this.Aplicacao.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Aplicacao.Width = 150;
            // 
            // OrigemMercadoria
            // 
            this.OrigemMercadoria.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.OrigemMercadoria.DataPropertyName = "OrigemMercadoria";
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.OrigemMercadoria.DefaultCellStyle = dataGridViewCellStyle25;
            this.OrigemMercadoria.HeaderText = "Origem";
            this.OrigemMercadoria.MinimumWidth = 6;
            this.OrigemMercadoria.Name = "OrigemMercadoria";
            this.OrigemMercadoria.ReadOnly = true;
            this.OrigemMercadoria.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.OrigemMercadoria.Width = 200;
            // 
            // TipoSped
            // 
            this.TipoSped.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.TipoSped.DataPropertyName = "TipoSped";
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.TipoSped.DefaultCellStyle = dataGridViewCellStyle26;
            this.TipoSped.HeaderText = "Tipo_Sped";
            this.TipoSped.MinimumWidth = 6;
            this.TipoSped.Name = "TipoSped";
            this.TipoSped.ReadOnly = true;
            this.TipoSped.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.TipoSped.Width = 200;
            // 
            // CodigoDoServico
            // 
            this.CodigoDoServico.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.CodigoDoServico.DataPropertyName = "CodigoDoServico";
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.CodigoDoServico.DefaultCellStyle = dataGridViewCellStyle27;
            this.CodigoDoServico.HeaderText = "Código_Serviço";
            this.CodigoDoServico.MinimumWidth = 6;
            this.CodigoDoServico.Name = "CodigoDoServico";
            this.CodigoDoServico.ReadOnly = true;
            this.CodigoDoServico.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.CodigoDoServico.Width = 90;
            // 
            // EstoqueMinimo
            // 
            this.EstoqueMinimo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.EstoqueMinimo.DataPropertyName = "EstoqueMinimo";
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle28.Format = "#,##0.00";
            this.EstoqueMinimo.DefaultCellStyle = dataGridViewCellStyle28;
            this.EstoqueMinimo.HeaderText = "Estoque_Mínimo";
            this.EstoqueMinimo.MinimumWidth = 6;
            this.EstoqueMinimo.Name = "EstoqueMinimo";
            this.EstoqueMinimo.ReadOnly = true;
            this.EstoqueMinimo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.EstoqueMinimo.Width = 125;
            // 
            // AliquotaIcms
            // 
            this.AliquotaIcms.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.AliquotaIcms.DataPropertyName = "AliquotaIcms";
            dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle29.Format = "##0.00";
            this.AliquotaIcms.DefaultCellStyle = dataGridViewCellStyle29;
            this.AliquotaIcms.HeaderText = "Alíquota_ICMS";
            this.AliquotaIcms.MinimumWidth = 6;
            this.AliquotaIcms.Name = "AliquotaIcms";
            this.AliquotaIcms.ReadOnly = true;
            this.AliquotaIcms.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.AliquotaIcms.Width = 125;
            // 
            // Cest
            // 
            this.Cest.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Cest.DataPropertyName = "Cest";
            dataGridViewCellStyle30.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle30.Format = "##0.00";
            this.Cest.DefaultCellStyle = dataGridViewCellStyle30;
            this.Cest.HeaderText = "CEST";
            this.Cest.MinimumWidth = 6;
            this.Cest.Name = "Cest";
            this.Cest.ReadOnly = true;
            this.Cest.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Cest.Width = 125;
            // 
            // IncideIS
            // 
            this.IncideIS.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.IncideIS.DataPropertyName = "IncideIS";
            dataGridViewCellStyle31.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.IncideIS.DefaultCellStyle = dataGridViewCellStyle31;
            this.IncideIS.HeaderText = "Incide IS";
            this.IncideIS.Name = "IncideIS";
            this.IncideIS.ReadOnly = true;
            this.IncideIS.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ItensDeEstoqueView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1078, 355);
            this.Controls.Add(this.ckListarItensInativos);
            this.Controls.Add(this.ckListarItensAtivos);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbLocalizar);
            this.Controls.Add(this.gridItens);
            this.Controls.Add(this.tsDireitaSuperior);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "ItensDeEstoqueView";
            this.Text = "009 - Itens de estoque";
            this.Load += new System.EventHandler(this.view_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.view_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gridItens)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.tsDireitaSuperior.ResumeLayout(false);
            this.tsDireitaSuperior.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolTip ttItens;
        private System.Windows.Forms.ToolStrip tsDireitaSuperior;
        private System.Windows.Forms.ToolStripButton btEditarItem;
        private System.Windows.Forms.ToolStripButton btIncluirItem;
        private System.Windows.Forms.DataGridView gridItens;
        private System.Windows.Forms.ToolStripSeparator spDivisao;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbLocalizar;
        private System.Windows.Forms.ToolStripButton btAtualizar;
        private System.Windows.Forms.BindingSource bindingSource;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.CheckBox ckListarItensAtivos;
        private System.Windows.Forms.CheckBox ckListarItensInativos;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.ToolStripDropDownButton btExportar;
        private System.Windows.Forms.ToolStripMenuItem mnExportarParaExcel;
        private System.Windows.Forms.ToolStripMenuItem mnExportarParaPdf;
        private System.Windows.Forms.ToolStripDropDownButton btMaisAcoes;
        private System.Windows.Forms.ToolStripMenuItem mnSelecionarColunas;
        private System.Windows.Forms.ToolStripMenuItem mnExcluir;
        private System.Windows.Forms.ToolStripMenuItem mnConsultarLog;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn Nome;
        private System.Windows.Forms.DataGridViewTextBoxColumn NomeDoTipo;
        private System.Windows.Forms.DataGridViewTextBoxColumn NomeDoGrupo;
        private System.Windows.Forms.DataGridViewTextBoxColumn AbreviaturaDaUnidade;
        private System.Windows.Forms.DataGridViewTextBoxColumn CodigoNcm;
        private System.Windows.Forms.DataGridViewTextBoxColumn Gtin;
        private System.Windows.Forms.DataGridViewTextBoxColumn Codigo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Referência_Alternativa;
        private System.Windows.Forms.DataGridViewTextBoxColumn NomeDaCategoriaDeRacao;
        private System.Windows.Forms.DataGridViewTextBoxColumn NomeDaClasseDeIngrediente;
        private System.Windows.Forms.DataGridViewTextBoxColumn Situacao;
        private System.Windows.Forms.DataGridViewTextBoxColumn PesagemHabilitada;
        private System.Windows.Forms.DataGridViewTextBoxColumn PesagemObrigatoria;
        private System.Windows.Forms.DataGridViewTextBoxColumn Aplicacao;
        private System.Windows.Forms.DataGridViewTextBoxColumn OrigemMercadoria;
        private System.Windows.Forms.DataGridViewTextBoxColumn TipoSped;
        private System.Windows.Forms.DataGridViewTextBoxColumn CodigoDoServico;
        private System.Windows.Forms.DataGridViewTextBoxColumn EstoqueMinimo;
        private System.Windows.Forms.DataGridViewTextBoxColumn AliquotaIcms;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cest;
        private System.Windows.Forms.DataGridViewTextBoxColumn IncideIS;
    }
}
