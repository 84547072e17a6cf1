namespace PelviZa
{
    partial class FRequisicoesDeMateriais
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FRequisicoesDeMateriais));
            this.grid = new System.Windows.Forms.DataGridView();
            this.PossuiSaldoARetirar = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NomeRequisitante = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NumerosDasOrdens = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NomeDosTalhoes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NomeDasCulturas = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tsDireitaSuperior = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.spAjuste = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.label1 = new System.Windows.Forms.Label();
            this.tbLocalizar = new System.Windows.Forms.TextBox();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.DataDeEmissao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NomeDoLocalDeArmazenagem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Situacao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NomeDoAprovador = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.btIncluir = new System.Windows.Forms.ToolStripButton();
            this.btAlterar = new System.Windows.Forms.ToolStripButton();
            this.btAprovar = new System.Windows.Forms.ToolStripButton();
            this.btLancarRetirada = new System.Windows.Forms.ToolStripButton();
            this.btEncerrar = new System.Windows.Forms.ToolStripButton();
            this.btAtualizar = new System.Windows.Forms.ToolStripButton();
            this.btFiltrar = new System.Windows.Forms.ToolStripButton();
            this.btExportar = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnExportarParaExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.mnExportarParaPdf = new System.Windows.Forms.ToolStripMenuItem();
            this.btMaisAcoes = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnConsultar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnConsultarLog = new System.Windows.Forms.ToolStripMenuItem();
            this.mnSelecionarColunas = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnIncluirDeOrdemDeServico = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnExcluir = new System.Windows.Forms.ToolStripMenuItem();
            this.mnLancarDevolucao = new System.Windows.Forms.ToolStripMenuItem();
            this.mnReabrir = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.tsDireitaSuperior.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.SuspendLayout();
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
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DataDeEmissao,
            this.Id,
            this.NomeDoLocalDeArmazenagem,
            this.Situacao,
            this.PossuiSaldoARetirar,
            this.NomeRequisitante,
            this.NomeDoAprovador,
            this.NumerosDasOrdens,
            this.NomeDosTalhoes,
            this.NomeDasCulturas});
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
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            this.grid.RowHeadersVisible = false;
            this.grid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.grid.RowTemplate.Height = 18;
            this.grid.RowTemplate.ReadOnly = true;
            this.grid.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grid.ShowCellErrors = false;
            this.grid.ShowEditingIcon = false;
            this.grid.ShowRowErrors = false;
            this.grid.Size = new System.Drawing.Size(971, 311);
            this.grid.TabIndex = 0;
            this.grid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellDoubleClick);
            this.grid.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grid_ColumnHeaderMouseClick);
            // 
            // PossuiSaldoARetirar
            // 
            this.PossuiSaldoARetirar.DataPropertyName = "PossuiSaldoARetirar";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.PossuiSaldoARetirar.DefaultCellStyle = dataGridViewCellStyle3;
            this.PossuiSaldoARetirar.HeaderText = "Saldo a Retirar";
            this.PossuiSaldoARetirar.Name = "PossuiSaldoARetirar";
            this.PossuiSaldoARetirar.ReadOnly = true;
            this.PossuiSaldoARetirar.Width = 103;
            // 
            // NomeRequisitante
            // 
            this.NomeRequisitante.DataPropertyName = "NomeRequisitante";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.NomeRequisitante.DefaultCellStyle = dataGridViewCellStyle4;
            this.NomeRequisitante.HeaderText = "Requisitado por";
            this.NomeRequisitante.MinimumWidth = 100;
            this.NomeRequisitante.Name = "NomeRequisitante";
            this.NomeRequisitante.ReadOnly = true;
            this.NomeRequisitante.Width = 107;
            // 
            // NumerosDasOrdens
            // 
            this.NumerosDasOrdens.DataPropertyName = "NumerosDasOrdens";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.NumerosDasOrdens.DefaultCellStyle = dataGridViewCellStyle5;
            this.NumerosDasOrdens.HeaderText = "Ordens";
            this.NumerosDasOrdens.MinimumWidth = 100;
            this.NumerosDasOrdens.Name = "NumerosDasOrdens";
            this.NumerosDasOrdens.ReadOnly = true;
            // 
            // NomeDosTalhoes
            // 
            this.NomeDosTalhoes.DataPropertyName = "NomeDosTalhoes";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.NomeDosTalhoes.DefaultCellStyle = dataGridViewCellStyle6;
            this.NomeDosTalhoes.HeaderText = "Talhões";
            this.NomeDosTalhoes.MinimumWidth = 100;
            this.NomeDosTalhoes.Name = "NomeDosTalhoes";
            this.NomeDosTalhoes.ReadOnly = true;
            // 
            // NomeDasCulturas
            // 
            this.NomeDasCulturas.DataPropertyName = "NomeDasCulturas";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.NomeDasCulturas.DefaultCellStyle = dataGridViewCellStyle7;
            this.NomeDasCulturas.HeaderText = "Culturas";
            this.NomeDasCulturas.MinimumWidth = 100;
            this.NomeDasCulturas.Name = "NomeDasCulturas";
            this.NomeDasCulturas.ReadOnly = true;
            // 
            // tsDireitaSuperior
            // 
            this.tsDireitaSuperior.BackColor = System.Drawing.Color.LightSteelBlue;
            this.tsDireitaSuperior.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsDireitaSuperior.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btIncluir,
            this.btAlterar,
            this.toolStripSeparator2,
            this.btAprovar,
            this.btLancarRetirada,
            this.toolStripSeparator3,
            this.btEncerrar,
            this.spAjuste,
            this.btAtualizar,
            this.btFiltrar,
            this.toolStripSeparator1,
            this.btExportar,
            this.toolStripSeparator4,
            this.btMaisAcoes});
            this.tsDireitaSuperior.Location = new System.Drawing.Point(0, 0);
            this.tsDireitaSuperior.MinimumSize = new System.Drawing.Size(0, 50);
            this.tsDireitaSuperior.Name = "tsDireitaSuperior";
            this.tsDireitaSuperior.Padding = new System.Windows.Forms.Padding(4);
            this.tsDireitaSuperior.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsDireitaSuperior.Size = new System.Drawing.Size(971, 50);
            this.tsDireitaSuperior.TabIndex = 1;
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 41);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 41);
            // 
            // spAjuste
            // 
            this.spAjuste.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.spAjuste.Name = "spAjuste";
            this.spAjuste.Size = new System.Drawing.Size(6, 41);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 41);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 41);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.label1.Location = new System.Drawing.Point(671, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Localizar :";
            // 
            // tbLocalizar
            // 
            this.tbLocalizar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbLocalizar.Location = new System.Drawing.Point(732, 15);
            this.tbLocalizar.Name = "tbLocalizar";
            this.tbLocalizar.Size = new System.Drawing.Size(234, 21);
            this.tbLocalizar.TabIndex = 5;
            this.tbLocalizar.TextChanged += new System.EventHandler(this.tbLocalizar_TextChanged);
            this.tbLocalizar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbLocalizar_KeyDown);
            // 
            // timer
            // 
            this.timer.Interval = 750;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // DataDeEmissao
            // 
            this.DataDeEmissao.DataPropertyName = "DataDeEmissao";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.Format = "d";
            dataGridViewCellStyle8.NullValue = null;
            this.DataDeEmissao.DefaultCellStyle = dataGridViewCellStyle8;
            this.DataDeEmissao.HeaderText = "Emissão";
            this.DataDeEmissao.Name = "DataDeEmissao";
            this.DataDeEmissao.ReadOnly = true;
            this.DataDeEmissao.Width = 70;
            // 
            // Id
            // 
            this.Id.DataPropertyName = "Id";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Id.DefaultCellStyle = dataGridViewCellStyle9;
            this.Id.HeaderText = "Número";
            this.Id.Name = "Id";
            this.Id.ReadOnly = true;
            this.Id.Width = 69;
            // 
            // NomeDoLocalDeArmazenagem
            // 
            this.NomeDoLocalDeArmazenagem.DataPropertyName = "NomeDoLocalDeArmazenagem";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.NomeDoLocalDeArmazenagem.DefaultCellStyle = dataGridViewCellStyle10;
            this.NomeDoLocalDeArmazenagem.HeaderText = "Local de Armazenagem";
            this.NomeDoLocalDeArmazenagem.MinimumWidth = 110;
            this.NomeDoLocalDeArmazenagem.Name = "NomeDoLocalDeArmazenagem";
            this.NomeDoLocalDeArmazenagem.ReadOnly = true;
            this.NomeDoLocalDeArmazenagem.Width = 142;
            // 
            // Situacao
            // 
            this.Situacao.DataPropertyName = "Situacao";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Situacao.DefaultCellStyle = dataGridViewCellStyle11;
            this.Situacao.HeaderText = "Situação";
            this.Situacao.Name = "Situacao";
            this.Situacao.ReadOnly = true;
            this.Situacao.Width = 73;
            // 
            // NomeDoAprovador
            // 
            this.NomeDoAprovador.DataPropertyName = "NomeDoAprovador";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.NomeDoAprovador.DefaultCellStyle = dataGridViewCellStyle12;
            this.NomeDoAprovador.HeaderText = "Aprovado por";
            this.NomeDoAprovador.MinimumWidth = 100;
            this.NomeDoAprovador.Name = "NomeDoAprovador";
            this.NomeDoAprovador.ReadOnly = true;
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(DataTransfer.Proxy.RequisicaoDeMaterialProxy);
            // 
            // btIncluir
            // 
            this.btIncluir.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btIncluir.Image = ((System.Drawing.Image)(resources.GetObject("btIncluir.Image")));
            this.btIncluir.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btIncluir.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btIncluir.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.btIncluir.Name = "btIncluir";
            this.btIncluir.Size = new System.Drawing.Size(43, 41);
            this.btIncluir.Text = "Incluir";
            this.btIncluir.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btIncluir.ToolTipText = "Incluir (Ins) ";
            this.btIncluir.Click += new System.EventHandler(this.btIncluir_Click);
            // 
            // btAlterar
            // 
            this.btAlterar.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btAlterar.Image = ((System.Drawing.Image)(resources.GetObject("btAlterar.Image")));
            this.btAlterar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btAlterar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btAlterar.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.btAlterar.Name = "btAlterar";
            this.btAlterar.Size = new System.Drawing.Size(45, 41);
            this.btAlterar.Text = "Alterar";
            this.btAlterar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btAlterar.ToolTipText = "Alterar (F2)";
            this.btAlterar.Click += new System.EventHandler(this.btAlterar_Click);
            // 
            // btAprovar
            // 
            this.btAprovar.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btAprovar.Image = ((System.Drawing.Image)(resources.GetObject("btAprovar.Image")));
            this.btAprovar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btAprovar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btAprovar.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.btAprovar.Name = "btAprovar";
            this.btAprovar.Size = new System.Drawing.Size(51, 41);
            this.btAprovar.Text = "Aprovar";
            this.btAprovar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btAprovar.Click += new System.EventHandler(this.btAprovar_Click);
            // 
            // btLancarRetirada
            // 
            this.btLancarRetirada.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btLancarRetirada.Image = global::PelviZa.Properties.Resources.package_add;
            this.btLancarRetirada.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btLancarRetirada.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btLancarRetirada.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.btLancarRetirada.Name = "btLancarRetirada";
            this.btLancarRetirada.Size = new System.Drawing.Size(45, 41);
            this.btLancarRetirada.Text = "Retirar";
            this.btLancarRetirada.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btLancarRetirada.Click += new System.EventHandler(this.btLancarRetirada_Click);
            // 
            // btEncerrar
            // 
            this.btEncerrar.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btEncerrar.Image = ((System.Drawing.Image)(resources.GetObject("btEncerrar.Image")));
            this.btEncerrar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btEncerrar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btEncerrar.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.btEncerrar.Name = "btEncerrar";
            this.btEncerrar.Size = new System.Drawing.Size(53, 41);
            this.btEncerrar.Text = "Encerrar";
            this.btEncerrar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btEncerrar.Click += new System.EventHandler(this.btEncerrar_Click);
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
            this.btAtualizar.Click += new System.EventHandler(this.btAtualizar_Click);
            // 
            // btFiltrar
            // 
            this.btFiltrar.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btFiltrar.Image = ((System.Drawing.Image)(resources.GetObject("btFiltrar.Image")));
            this.btFiltrar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btFiltrar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btFiltrar.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.btFiltrar.Name = "btFiltrar";
            this.btFiltrar.Size = new System.Drawing.Size(41, 41);
            this.btFiltrar.Text = "Filtrar";
            this.btFiltrar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btFiltrar.Click += new System.EventHandler(this.btFiltrar_Click);
            // 
            // btExportar
            // 
            this.btExportar.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnExportarParaExcel,
            this.mnExportarParaPdf});
            this.btExportar.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btExportar.Image = global::PelviZa.Properties.Resources.baseline_get_app_black_18dp;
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
            // btMaisAcoes
            // 
            this.btMaisAcoes.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnIncluirDeOrdemDeServico,
            this.mnExcluir,
            this.mnConsultar,
            this.toolStripMenuItem1,
            this.mnLancarDevolucao,
            this.mnReabrir,
            this.toolStripMenuItem2,
            this.mnConsultarLog,
            this.mnSelecionarColunas});
            this.btMaisAcoes.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btMaisAcoes.Image = global::PelviZa.Properties.Resources.baseline_menu_black_18dp;
            this.btMaisAcoes.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btMaisAcoes.Margin = new System.Windows.Forms.Padding(0, 1, 4, 0);
            this.btMaisAcoes.Name = "btMaisAcoes";
            this.btMaisAcoes.Size = new System.Drawing.Size(77, 41);
            this.btMaisAcoes.Text = "Mais Ações";
            this.btMaisAcoes.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // mnConsultar
            // 
            this.mnConsultar.Image = global::PelviZa.Properties.Resources.page_white_find;
            this.mnConsultar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnConsultar.Name = "mnConsultar";
            this.mnConsultar.Size = new System.Drawing.Size(189, 22);
            this.mnConsultar.Text = "Consultar...";
            this.mnConsultar.Click += new System.EventHandler(this.mnConsultar_Click);
            // 
            // mnConsultarLog
            // 
            this.mnConsultarLog.Image = global::PelviZa.Properties.Resources.script;
            this.mnConsultarLog.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnConsultarLog.Name = "mnConsultarLog";
            this.mnConsultarLog.Size = new System.Drawing.Size(189, 22);
            this.mnConsultarLog.Text = "Consultar log...";
            this.mnConsultarLog.Click += new System.EventHandler(this.mnConsultarLog_Click);
            // 
            // mnSelecionarColunas
            // 
            this.mnSelecionarColunas.Image = global::PelviZa.Properties.Resources.text_columns;
            this.mnSelecionarColunas.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnSelecionarColunas.Name = "mnSelecionarColunas";
            this.mnSelecionarColunas.Size = new System.Drawing.Size(189, 22);
            this.mnSelecionarColunas.Text = "Selecionar colunas...";
            this.mnSelecionarColunas.Click += new System.EventHandler(this.mnSelecionarColunas_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(186, 6);
            // 
            // mnIncluirDeOrdemDeServico
            // 
            this.mnIncluirDeOrdemDeServico.Image = global::PelviZa.Properties.Resources.application_go;
            this.mnIncluirDeOrdemDeServico.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnIncluirDeOrdemDeServico.Name = "mnIncluirDeOrdemDeServico";
            this.mnIncluirDeOrdemDeServico.Size = new System.Drawing.Size(189, 22);
            this.mnIncluirDeOrdemDeServico.Text = "Incluir a partir de OS...";
            this.mnIncluirDeOrdemDeServico.Click += new System.EventHandler(this.mnIncluirDeOrdemDeServico_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(186, 6);
            // 
            // mnExcluir
            // 
            this.mnExcluir.Image = global::PelviZa.Properties.Resources.page_white_delete;
            this.mnExcluir.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnExcluir.Name = "mnExcluir";
            this.mnExcluir.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.mnExcluir.Size = new System.Drawing.Size(189, 22);
            this.mnExcluir.Text = "Excluir";
            this.mnExcluir.Click += new System.EventHandler(this.mnExcluir_Click);
            // 
            // mnLancarDevolucao
            // 
            this.mnLancarDevolucao.Image = global::PelviZa.Properties.Resources.package_delete;
            this.mnLancarDevolucao.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnLancarDevolucao.Name = "mnLancarDevolucao";
            this.mnLancarDevolucao.Size = new System.Drawing.Size(189, 22);
            this.mnLancarDevolucao.Text = "Lançar devolução...";
            this.mnLancarDevolucao.Click += new System.EventHandler(this.mnLancarDevolucao_Click);
            // 
            // mnReabrir
            // 
            this.mnReabrir.Image = global::PelviZa.Properties.Resources.control_play_blue;
            this.mnReabrir.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnReabrir.Name = "mnReabrir";
            this.mnReabrir.Size = new System.Drawing.Size(189, 22);
            this.mnReabrir.Text = "Reabrir";
            this.mnReabrir.Click += new System.EventHandler(this.mnReabrir_Click);
            // 
            // FRequisicoesDeMateriais
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(971, 361);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbLocalizar);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.tsDireitaSuperior);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "FRequisicoesDeMateriais";
            this.ShowInTaskbar = false;
            this.Text = "042 - Requisições de materiais";
            this.Load += new System.EventHandler(this.view_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.view_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.tsDireitaSuperior.ResumeLayout(false);
            this.tsDireitaSuperior.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip tsDireitaSuperior;
        private System.Windows.Forms.ToolStripButton btIncluir;
        private System.Windows.Forms.ToolStripButton btAlterar;
        private System.Windows.Forms.ToolStripSeparator spAjuste;
        private System.Windows.Forms.ToolStripButton btFiltrar;
        private System.Windows.Forms.ToolStripButton btAprovar;
        private System.Windows.Forms.ToolStripButton btEncerrar;
        private System.Windows.Forms.DataGridView grid;
        private System.Windows.Forms.BindingSource bindingSource;
        private System.Windows.Forms.ToolStripButton btAtualizar;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbLocalizar;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataDeEmissao;
        private System.Windows.Forms.DataGridViewTextBoxColumn Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn NomeDoLocalDeArmazenagem;
        private System.Windows.Forms.DataGridViewTextBoxColumn Situacao;
        private System.Windows.Forms.DataGridViewTextBoxColumn PossuiSaldoARetirar;
        private System.Windows.Forms.DataGridViewTextBoxColumn NomeRequisitante;
        private System.Windows.Forms.DataGridViewTextBoxColumn NomeDoAprovador;
        private System.Windows.Forms.DataGridViewTextBoxColumn NumerosDasOrdens;
        private System.Windows.Forms.DataGridViewTextBoxColumn NomeDosTalhoes;
        private System.Windows.Forms.DataGridViewTextBoxColumn NomeDasCulturas;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btLancarRetirada;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.ToolStripDropDownButton btExportar;
        private System.Windows.Forms.ToolStripMenuItem mnExportarParaExcel;
        private System.Windows.Forms.ToolStripMenuItem mnExportarParaPdf;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripDropDownButton btMaisAcoes;
        private System.Windows.Forms.ToolStripMenuItem mnConsultar;
        private System.Windows.Forms.ToolStripMenuItem mnConsultarLog;
        private System.Windows.Forms.ToolStripMenuItem mnSelecionarColunas;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mnIncluirDeOrdemDeServico;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnExcluir;
        private System.Windows.Forms.ToolStripMenuItem mnLancarDevolucao;
        private System.Windows.Forms.ToolStripMenuItem mnReabrir;
    }
}
