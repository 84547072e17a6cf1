namespace PelviZa.Views
{
    partial class BalancaView
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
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
            this.btSalvar = new System.Windows.Forms.Button();
            this.btCancelar = new System.Windows.Forms.Button();
            this.lbPorta = new System.Windows.Forms.Label();
            this.tbNome = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.panelDados = new System.Windows.Forms.Panel();
            this.ckAtiva = new System.Windows.Forms.CheckBox();
            this.panelLayout = new System.Windows.Forms.TableLayoutPanel();
            this.cbLayoutTicket = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbPadraoDeLeitura = new System.Windows.Forms.ComboBox();
            this.cbComunicacao = new System.Windows.Forms.ComboBox();
            this.lbNumeroDaPorta = new System.Windows.Forms.Label();
            this.lbEnderecoIP = new System.Windows.Forms.Label();
            this.lbComunicacao = new System.Windows.Forms.Label();
            this.tbPrefixo = new System.Windows.Forms.TextBox();
            this.cbEmpresa = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ckMarcarFazendas = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.gridFazendasAutorizadas = new System.Windows.Forms.DataGridView();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ckMarcarUsuarios = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.gridUsuariosAutorizados = new System.Windows.Forms.DataGridView();
            this.Selected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Caption = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lbControleDeFluxo = new System.Windows.Forms.Label();
            this.lbBitsDeParada = new System.Windows.Forms.Label();
            this.lbParidade = new System.Windows.Forms.Label();
            this.lbBitsDeDados = new System.Windows.Forms.Label();
            this.lbTaxaDeTransmissao = new System.Windows.Forms.Label();
            this.cbControleDeFluxo = new System.Windows.Forms.ComboBox();
            this.cbBitsDeParada = new System.Windows.Forms.ComboBox();
            this.cbParidade = new System.Windows.Forms.ComboBox();
            this.cbBitsDeDados = new System.Windows.Forms.ComboBox();
            this.cbTaxaDeTransmissao = new System.Windows.Forms.ComboBox();
            this.cbPorta = new System.Windows.Forms.ComboBox();
            this.tbEnderecoIP = new System.Windows.Forms.TextBox();
            this.tbNumeroDaPorta = new GRBase.components.NumericTextBox();
            this.lbPadraoDeLeitura = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btRemoverBalancaAuxiliar = new System.Windows.Forms.Button();
            this.cbBalancaAuxiliar = new System.Windows.Forms.ComboBox();
            this.panelBotoes = new System.Windows.Forms.Panel();
            this.btTestarLeitura = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.selectedDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.idDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.captionDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tagDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tagAsIntDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelExterno = new System.Windows.Forms.TableLayoutPanel();
            this.panelDados.SuspendLayout();
            this.panelLayout.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFazendasAutorizadas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridUsuariosAutorizados)).BeginInit();
            this.panel1.SuspendLayout();
            this.panelBotoes.SuspendLayout();
            this.panelExterno.SuspendLayout();
            this.SuspendLayout();
            // 
            // btSalvar
            // 
            this.btSalvar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalvar.Location = new System.Drawing.Point(491, 10);
            this.btSalvar.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.btSalvar.Name = "btSalvar";
            this.btSalvar.Size = new System.Drawing.Size(75, 23);
            this.btSalvar.TabIndex = 0;
            this.btSalvar.Text = "Salvar";
            this.btSalvar.UseVisualStyleBackColor = true;
            this.btSalvar.Click += new System.EventHandler(this.btSalvar_Click);
            // 
            // btCancelar
            // 
            this.btCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancelar.Location = new System.Drawing.Point(568, 10);
            this.btCancelar.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.btCancelar.Name = "btCancelar";
            this.btCancelar.Size = new System.Drawing.Size(75, 23);
            this.btCancelar.TabIndex = 1;
            this.btCancelar.Text = "Cancelar";
            this.btCancelar.UseVisualStyleBackColor = true;
            // 
            // lbPorta
            // 
            this.lbPorta.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbPorta.AutoSize = true;
            this.lbPorta.Location = new System.Drawing.Point(3, 147);
            this.lbPorta.Name = "lbPorta";
            this.lbPorta.Size = new System.Drawing.Size(125, 13);
            this.lbPorta.TabIndex = 12;
            this.lbPorta.Text = "Porta de comunicação: *";
            // 
            // tbNome
            // 
            this.tbNome.Location = new System.Drawing.Point(134, 24);
            this.tbNome.Margin = new System.Windows.Forms.Padding(3, 1, 0, 1);
            this.tbNome.MaxLength = 100;
            this.tbNome.Name = "tbNome";
            this.tbNome.Size = new System.Drawing.Size(399, 21);
            this.tbNome.TabIndex = 3;
            this.tbNome.Text = " ";
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 5);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(61, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Empresa: *";
            // 
            // panelDados
            // 
            this.panelDados.AutoSize = true;
            this.panelDados.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelDados.BackColor = System.Drawing.Color.White;
            this.panelDados.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelDados.Controls.Add(this.ckAtiva);
            this.panelDados.Controls.Add(this.panelLayout);
            this.panelDados.Location = new System.Drawing.Point(6, 6);
            this.panelDados.Margin = new System.Windows.Forms.Padding(0);
            this.panelDados.Name = "panelDados";
            this.panelDados.Padding = new System.Windows.Forms.Padding(6);
            this.panelDados.Size = new System.Drawing.Size(643, 663);
            this.panelDados.TabIndex = 0;
            // 
            // ckAtiva
            // 
            this.ckAtiva.AutoSize = true;
            this.ckAtiva.Location = new System.Drawing.Point(487, 6);
            this.ckAtiva.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.ckAtiva.Name = "ckAtiva";
            this.ckAtiva.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ckAtiva.Size = new System.Drawing.Size(51, 17);
            this.ckAtiva.TabIndex = 0;
            this.ckAtiva.TabStop = false;
            this.ckAtiva.Text = "Ativa";
            this.ckAtiva.UseVisualStyleBackColor = true;
            // 
            // panelLayout
            // 
            this.panelLayout.AutoSize = true;
            this.panelLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelLayout.ColumnCount = 2;
            this.panelLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.panelLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.panelLayout.Controls.Add(this.cbLayoutTicket, 1, 14);
            this.panelLayout.Controls.Add(this.label6, 0, 14);
            this.panelLayout.Controls.Add(this.label1, 0, 13);
            this.panelLayout.Controls.Add(this.cbPadraoDeLeitura, 1, 12);
            this.panelLayout.Controls.Add(this.cbComunicacao, 1, 3);
            this.panelLayout.Controls.Add(this.lbNumeroDaPorta, 0, 5);
            this.panelLayout.Controls.Add(this.lbEnderecoIP, 0, 4);
            this.panelLayout.Controls.Add(this.lbComunicacao, 0, 3);
            this.panelLayout.Controls.Add(this.tbPrefixo, 1, 2);
            this.panelLayout.Controls.Add(this.label4, 0, 0);
            this.panelLayout.Controls.Add(this.cbEmpresa, 1, 0);
            this.panelLayout.Controls.Add(this.label3, 0, 1);
            this.panelLayout.Controls.Add(this.label5, 0, 2);
            this.panelLayout.Controls.Add(this.tbNome, 1, 1);
            this.panelLayout.Controls.Add(this.panel2, 0, 15);
            this.panelLayout.Controls.Add(this.lbControleDeFluxo, 0, 11);
            this.panelLayout.Controls.Add(this.lbBitsDeParada, 0, 10);
            this.panelLayout.Controls.Add(this.lbParidade, 0, 9);
            this.panelLayout.Controls.Add(this.lbBitsDeDados, 0, 8);
            this.panelLayout.Controls.Add(this.lbTaxaDeTransmissao, 0, 7);
            this.panelLayout.Controls.Add(this.lbPorta, 0, 6);
            this.panelLayout.Controls.Add(this.cbControleDeFluxo, 1, 11);
            this.panelLayout.Controls.Add(this.cbBitsDeParada, 1, 10);
            this.panelLayout.Controls.Add(this.cbParidade, 1, 9);
            this.panelLayout.Controls.Add(this.cbBitsDeDados, 1, 8);
            this.panelLayout.Controls.Add(this.cbTaxaDeTransmissao, 1, 7);
            this.panelLayout.Controls.Add(this.cbPorta, 1, 6);
            this.panelLayout.Controls.Add(this.tbEnderecoIP, 1, 4);
            this.panelLayout.Controls.Add(this.tbNumeroDaPorta, 1, 5);
            this.panelLayout.Controls.Add(this.lbPadraoDeLeitura, 0, 12);
            this.panelLayout.Controls.Add(this.panel1, 1, 13);
            this.panelLayout.Location = new System.Drawing.Point(5, 29);
            this.panelLayout.MinimumSize = new System.Drawing.Size(494, 0);
            this.panelLayout.Name = "panelLayout";
            this.panelLayout.RowCount = 16;
            this.panelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayout.Size = new System.Drawing.Size(627, 623);
            this.panelLayout.TabIndex = 1;
            // 
            // cbLayoutTicket
            // 
            this.cbLayoutTicket.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLayoutTicket.FormattingEnabled = true;
            this.cbLayoutTicket.Location = new System.Drawing.Point(134, 327);
            this.cbLayoutTicket.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.cbLayoutTicket.Name = "cbLayoutTicket";
            this.cbLayoutTicket.Size = new System.Drawing.Size(96, 21);
            this.cbLayoutTicket.TabIndex = 31;
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 331);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(82, 13);
            this.label6.TabIndex = 30;
            this.label6.Text = "Layout ticket: *";
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 308);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 13);
            this.label1.TabIndex = 28;
            this.label1.Text = "Balança auxiliar:";
            // 
            // cbPadraoDeLeitura
            // 
            this.cbPadraoDeLeitura.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPadraoDeLeitura.FormattingEnabled = true;
            this.cbPadraoDeLeitura.Location = new System.Drawing.Point(134, 281);
            this.cbPadraoDeLeitura.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.cbPadraoDeLeitura.Name = "cbPadraoDeLeitura";
            this.cbPadraoDeLeitura.Size = new System.Drawing.Size(96, 21);
            this.cbPadraoDeLeitura.TabIndex = 27;
            // 
            // cbComunicacao
            // 
            this.cbComunicacao.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbComunicacao.FormattingEnabled = true;
            this.cbComunicacao.Location = new System.Drawing.Point(134, 70);
            this.cbComunicacao.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.cbComunicacao.Name = "cbComunicacao";
            this.cbComunicacao.Size = new System.Drawing.Size(96, 21);
            this.cbComunicacao.TabIndex = 7;
            // 
            // lbNumeroDaPorta
            // 
            this.lbNumeroDaPorta.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbNumeroDaPorta.AutoSize = true;
            this.lbNumeroDaPorta.Location = new System.Drawing.Point(3, 122);
            this.lbNumeroDaPorta.Name = "lbNumeroDaPorta";
            this.lbNumeroDaPorta.Size = new System.Drawing.Size(101, 13);
            this.lbNumeroDaPorta.TabIndex = 10;
            this.lbNumeroDaPorta.Text = "Número da porta: *";
            // 
            // lbEnderecoIP
            // 
            this.lbEnderecoIP.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbEnderecoIP.AutoSize = true;
            this.lbEnderecoIP.Location = new System.Drawing.Point(3, 97);
            this.lbEnderecoIP.Name = "lbEnderecoIP";
            this.lbEnderecoIP.Size = new System.Drawing.Size(78, 13);
            this.lbEnderecoIP.TabIndex = 8;
            this.lbEnderecoIP.Text = "Endereço IP: *";
            // 
            // lbComunicacao
            // 
            this.lbComunicacao.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbComunicacao.AutoSize = true;
            this.lbComunicacao.Location = new System.Drawing.Point(3, 74);
            this.lbComunicacao.Name = "lbComunicacao";
            this.lbComunicacao.Size = new System.Drawing.Size(83, 13);
            this.lbComunicacao.TabIndex = 6;
            this.lbComunicacao.Text = "Comunicação: *";
            // 
            // tbPrefixo
            // 
            this.tbPrefixo.Location = new System.Drawing.Point(134, 47);
            this.tbPrefixo.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.tbPrefixo.MaxLength = 3;
            this.tbPrefixo.Name = "tbPrefixo";
            this.tbPrefixo.Size = new System.Drawing.Size(51, 21);
            this.tbPrefixo.TabIndex = 5;
            this.tbPrefixo.Text = " ";
            // 
            // cbEmpresa
            // 
            this.cbEmpresa.DisplayMember = "Nome";
            this.cbEmpresa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEmpresa.FormattingEnabled = true;
            this.cbEmpresa.Location = new System.Drawing.Point(134, 1);
            this.cbEmpresa.Margin = new System.Windows.Forms.Padding(3, 1, 0, 1);
            this.cbEmpresa.Name = "cbEmpresa";
            this.cbEmpresa.Size = new System.Drawing.Size(399, 21);
            this.cbEmpresa.TabIndex = 1;
            this.cbEmpresa.ValueMember = "Id";
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 28);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Nome: *";
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 51);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(54, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Prefixo: *";
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelLayout.SetColumnSpan(this.panel2, 2);
            this.panel2.Controls.Add(this.ckMarcarFazendas);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.gridFazendasAutorizadas);
            this.panel2.Controls.Add(this.ckMarcarUsuarios);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.gridUsuariosAutorizados);
            this.panel2.Location = new System.Drawing.Point(0, 349);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(627, 274);
            this.panel2.TabIndex = 32;
            // 
            // ckMarcarFazendas
            // 
            this.ckMarcarFazendas.AutoSize = true;
            this.ckMarcarFazendas.Checked = true;
            this.ckMarcarFazendas.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.ckMarcarFazendas.ForeColor = System.Drawing.Color.Black;
            this.ckMarcarFazendas.Location = new System.Drawing.Point(327, 252);
            this.ckMarcarFazendas.Name = "ckMarcarFazendas";
            this.ckMarcarFazendas.Size = new System.Drawing.Size(143, 17);
            this.ckMarcarFazendas.TabIndex = 5;
            this.ckMarcarFazendas.TabStop = false;
            this.ckMarcarFazendas.Text = "Marcar/desmarcar todas";
            this.ckMarcarFazendas.UseVisualStyleBackColor = true;
            this.ckMarcarFazendas.Click += new System.EventHandler(this.ckMarcarFazendas_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(327, 17);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(112, 13);
            this.label7.TabIndex = 3;
            this.label7.Text = "Fazendas autorizadas";
            // 
            // gridFazendasAutorizadas
            // 
            this.gridFazendasAutorizadas.AllowUserToAddRows = false;
            this.gridFazendasAutorizadas.AllowUserToDeleteRows = false;
            this.gridFazendasAutorizadas.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            this.gridFazendasAutorizadas.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridFazendasAutorizadas.AutoGenerateColumns = false;
            this.gridFazendasAutorizadas.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridFazendasAutorizadas.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridFazendasAutorizadas.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridFazendasAutorizadas.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridFazendasAutorizadas.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridFazendasAutorizadas.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridFazendasAutorizadas.ColumnHeadersVisible = false;
            this.gridFazendasAutorizadas.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewCheckBoxColumn1,
            this.dataGridViewTextBoxColumn1});
            this.gridFazendasAutorizadas.DataSource = this.bindingSource;
            this.gridFazendasAutorizadas.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.gridFazendasAutorizadas.GridColor = System.Drawing.SystemColors.ControlLight;
            this.gridFazendasAutorizadas.Location = new System.Drawing.Point(327, 34);
            this.gridFazendasAutorizadas.Margin = new System.Windows.Forms.Padding(0);
            this.gridFazendasAutorizadas.MultiSelect = false;
            this.gridFazendasAutorizadas.Name = "gridFazendasAutorizadas";
            this.gridFazendasAutorizadas.ReadOnly = true;
            this.gridFazendasAutorizadas.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.gridFazendasAutorizadas.RowHeadersVisible = false;
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            this.gridFazendasAutorizadas.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridFazendasAutorizadas.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.gridFazendasAutorizadas.RowTemplate.Height = 18;
            this.gridFazendasAutorizadas.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gridFazendasAutorizadas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridFazendasAutorizadas.ShowEditingIcon = false;
            this.gridFazendasAutorizadas.Size = new System.Drawing.Size(300, 217);
            this.gridFazendasAutorizadas.TabIndex = 4;
            this.gridFazendasAutorizadas.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridFazendasAutorizadas_CellClick);
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewCheckBoxColumn1.DataPropertyName = "Selected";
            this.dataGridViewCheckBoxColumn1.HeaderText = "";
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.ReadOnly = true;
            this.dataGridViewCheckBoxColumn1.Width = 30;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.DataPropertyName = "Caption";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewTextBoxColumn1.HeaderText = "Descrição";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(Domain.selectable.SelectableItem);
            // 
            // ckMarcarUsuarios
            // 
            this.ckMarcarUsuarios.AutoSize = true;
            this.ckMarcarUsuarios.Checked = true;
            this.ckMarcarUsuarios.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.ckMarcarUsuarios.ForeColor = System.Drawing.Color.Black;
            this.ckMarcarUsuarios.Location = new System.Drawing.Point(5, 252);
            this.ckMarcarUsuarios.Name = "ckMarcarUsuarios";
            this.ckMarcarUsuarios.Size = new System.Drawing.Size(143, 17);
            this.ckMarcarUsuarios.TabIndex = 2;
            this.ckMarcarUsuarios.TabStop = false;
            this.ckMarcarUsuarios.Text = "Marcar/desmarcar todos";
            this.ckMarcarUsuarios.UseVisualStyleBackColor = true;
            this.ckMarcarUsuarios.Click += new System.EventHandler(this.ckMarcarUsuarios_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(107, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Usuários autorizados";
            // 
            // gridUsuariosAutorizados
            // 
            this.gridUsuariosAutorizados.AllowUserToAddRows = false;
            this.gridUsuariosAutorizados.AllowUserToDeleteRows = false;
            this.gridUsuariosAutorizados.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            this.gridUsuariosAutorizados.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            this.gridUsuariosAutorizados.AutoGenerateColumns = false;
            this.gridUsuariosAutorizados.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridUsuariosAutorizados.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridUsuariosAutorizados.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridUsuariosAutorizados.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridUsuariosAutorizados.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridUsuariosAutorizados.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.gridUsuariosAutorizados.ColumnHeadersVisible = false;
            this.gridUsuariosAutorizados.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Selected,
            this.Caption});
            this.gridUsuariosAutorizados.DataSource = this.bindingSource;
            this.gridUsuariosAutorizados.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.gridUsuariosAutorizados.GridColor = System.Drawing.SystemColors.ControlLight;
            this.gridUsuariosAutorizados.Location = new System.Drawing.Point(0, 34);
            this.gridUsuariosAutorizados.Margin = new System.Windows.Forms.Padding(0);
            this.gridUsuariosAutorizados.MultiSelect = false;
            this.gridUsuariosAutorizados.Name = "gridUsuariosAutorizados";
            this.gridUsuariosAutorizados.ReadOnly = true;
            this.gridUsuariosAutorizados.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.gridUsuariosAutorizados.RowHeadersVisible = false;
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Black;
            this.gridUsuariosAutorizados.RowsDefaultCellStyle = dataGridViewCellStyle7;
            this.gridUsuariosAutorizados.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.gridUsuariosAutorizados.RowTemplate.Height = 18;
            this.gridUsuariosAutorizados.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gridUsuariosAutorizados.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridUsuariosAutorizados.ShowEditingIcon = false;
            this.gridUsuariosAutorizados.Size = new System.Drawing.Size(300, 217);
            this.gridUsuariosAutorizados.TabIndex = 1;
            this.gridUsuariosAutorizados.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridUsuariosAutorizados_CellClick);
            // 
            // Selected
            // 
            this.Selected.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Selected.DataPropertyName = "Selected";
            this.Selected.HeaderText = "";
            this.Selected.Name = "Selected";
            this.Selected.ReadOnly = true;
            this.Selected.Width = 30;
            // 
            // Caption
            // 
            this.Caption.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Caption.DataPropertyName = "Caption";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Caption.DefaultCellStyle = dataGridViewCellStyle8;
            this.Caption.HeaderText = "Descrição";
            this.Caption.Name = "Caption";
            this.Caption.ReadOnly = true;
            // 
            // lbControleDeFluxo
            // 
            this.lbControleDeFluxo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbControleDeFluxo.AutoSize = true;
            this.lbControleDeFluxo.Location = new System.Drawing.Point(3, 262);
            this.lbControleDeFluxo.Name = "lbControleDeFluxo";
            this.lbControleDeFluxo.Size = new System.Drawing.Size(103, 13);
            this.lbControleDeFluxo.TabIndex = 22;
            this.lbControleDeFluxo.Text = "Controle de fluxo: *";
            // 
            // lbBitsDeParada
            // 
            this.lbBitsDeParada.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbBitsDeParada.AutoSize = true;
            this.lbBitsDeParada.Location = new System.Drawing.Point(3, 239);
            this.lbBitsDeParada.Name = "lbBitsDeParada";
            this.lbBitsDeParada.Size = new System.Drawing.Size(89, 13);
            this.lbBitsDeParada.TabIndex = 20;
            this.lbBitsDeParada.Text = "Bits de parada: *";
            // 
            // lbParidade
            // 
            this.lbParidade.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbParidade.AutoSize = true;
            this.lbParidade.Location = new System.Drawing.Point(3, 216);
            this.lbParidade.Name = "lbParidade";
            this.lbParidade.Size = new System.Drawing.Size(62, 13);
            this.lbParidade.TabIndex = 18;
            this.lbParidade.Text = "Paridade: *";
            // 
            // lbBitsDeDados
            // 
            this.lbBitsDeDados.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbBitsDeDados.AutoSize = true;
            this.lbBitsDeDados.Location = new System.Drawing.Point(3, 193);
            this.lbBitsDeDados.Name = "lbBitsDeDados";
            this.lbBitsDeDados.Size = new System.Drawing.Size(84, 13);
            this.lbBitsDeDados.TabIndex = 16;
            this.lbBitsDeDados.Text = "Bits de dados: *";
            // 
            // lbTaxaDeTransmissao
            // 
            this.lbTaxaDeTransmissao.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbTaxaDeTransmissao.AutoSize = true;
            this.lbTaxaDeTransmissao.Location = new System.Drawing.Point(3, 170);
            this.lbTaxaDeTransmissao.Name = "lbTaxaDeTransmissao";
            this.lbTaxaDeTransmissao.Size = new System.Drawing.Size(100, 13);
            this.lbTaxaDeTransmissao.TabIndex = 14;
            this.lbTaxaDeTransmissao.Text = "Bits por segundo: *";
            // 
            // cbControleDeFluxo
            // 
            this.cbControleDeFluxo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbControleDeFluxo.FormattingEnabled = true;
            this.cbControleDeFluxo.Location = new System.Drawing.Point(134, 258);
            this.cbControleDeFluxo.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.cbControleDeFluxo.Name = "cbControleDeFluxo";
            this.cbControleDeFluxo.Size = new System.Drawing.Size(149, 21);
            this.cbControleDeFluxo.TabIndex = 23;
            // 
            // cbBitsDeParada
            // 
            this.cbBitsDeParada.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBitsDeParada.FormattingEnabled = true;
            this.cbBitsDeParada.Location = new System.Drawing.Point(134, 235);
            this.cbBitsDeParada.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.cbBitsDeParada.Name = "cbBitsDeParada";
            this.cbBitsDeParada.Size = new System.Drawing.Size(96, 21);
            this.cbBitsDeParada.TabIndex = 21;
            // 
            // cbParidade
            // 
            this.cbParidade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbParidade.FormattingEnabled = true;
            this.cbParidade.Location = new System.Drawing.Point(134, 212);
            this.cbParidade.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.cbParidade.Name = "cbParidade";
            this.cbParidade.Size = new System.Drawing.Size(96, 21);
            this.cbParidade.TabIndex = 19;
            // 
            // cbBitsDeDados
            // 
            this.cbBitsDeDados.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBitsDeDados.FormattingEnabled = true;
            this.cbBitsDeDados.Location = new System.Drawing.Point(134, 189);
            this.cbBitsDeDados.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.cbBitsDeDados.Name = "cbBitsDeDados";
            this.cbBitsDeDados.Size = new System.Drawing.Size(96, 21);
            this.cbBitsDeDados.TabIndex = 17;
            // 
            // cbTaxaDeTransmissao
            // 
            this.cbTaxaDeTransmissao.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTaxaDeTransmissao.FormattingEnabled = true;
            this.cbTaxaDeTransmissao.Location = new System.Drawing.Point(134, 166);
            this.cbTaxaDeTransmissao.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.cbTaxaDeTransmissao.Name = "cbTaxaDeTransmissao";
            this.cbTaxaDeTransmissao.Size = new System.Drawing.Size(96, 21);
            this.cbTaxaDeTransmissao.TabIndex = 15;
            // 
            // cbPorta
            // 
            this.cbPorta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPorta.FormattingEnabled = true;
            this.cbPorta.Location = new System.Drawing.Point(134, 143);
            this.cbPorta.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.cbPorta.Name = "cbPorta";
            this.cbPorta.Size = new System.Drawing.Size(96, 21);
            this.cbPorta.TabIndex = 13;
            // 
            // tbEnderecoIP
            // 
            this.tbEnderecoIP.Location = new System.Drawing.Point(134, 93);
            this.tbEnderecoIP.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.tbEnderecoIP.MaxLength = 20;
            this.tbEnderecoIP.Name = "tbEnderecoIP";
            this.tbEnderecoIP.Size = new System.Drawing.Size(149, 21);
            this.tbEnderecoIP.TabIndex = 9;
            this.tbEnderecoIP.Text = " ";
            // 
            // tbNumeroDaPorta
            // 
            this.tbNumeroDaPorta.AllowedDecimalPlaces = 0;
            this.tbNumeroDaPorta.AllowGroupSeparator = false;
            this.tbNumeroDaPorta.AllowNegative = false;
            this.tbNumeroDaPorta.AllowSpace = false;
            this.tbNumeroDaPorta.CustomFormat = null;
            this.tbNumeroDaPorta.Location = new System.Drawing.Point(134, 118);
            this.tbNumeroDaPorta.Name = "tbNumeroDaPorta";
            this.tbNumeroDaPorta.Size = new System.Drawing.Size(96, 21);
            this.tbNumeroDaPorta.TabIndex = 11;
            // 
            // lbPadraoDeLeitura
            // 
            this.lbPadraoDeLeitura.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbPadraoDeLeitura.AutoSize = true;
            this.lbPadraoDeLeitura.Location = new System.Drawing.Point(3, 285);
            this.lbPadraoDeLeitura.Name = "lbPadraoDeLeitura";
            this.lbPadraoDeLeitura.Size = new System.Drawing.Size(102, 13);
            this.lbPadraoDeLeitura.TabIndex = 26;
            this.lbPadraoDeLeitura.Text = "Padrão de leitura: *";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btRemoverBalancaAuxiliar);
            this.panel1.Controls.Add(this.cbBalancaAuxiliar);
            this.panel1.Location = new System.Drawing.Point(131, 303);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(401, 23);
            this.panel1.TabIndex = 29;
            // 
            // btRemoverBalancaAuxiliar
            // 
            this.btRemoverBalancaAuxiliar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btRemoverBalancaAuxiliar.FlatAppearance.BorderSize = 0;
            this.btRemoverBalancaAuxiliar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btRemoverBalancaAuxiliar.Image = global::PelviZa.Properties.Resources.edit_clear;
            this.btRemoverBalancaAuxiliar.Location = new System.Drawing.Point(364, 2);
            this.btRemoverBalancaAuxiliar.Margin = new System.Windows.Forms.Padding(0);
            this.btRemoverBalancaAuxiliar.Name = "btRemoverBalancaAuxiliar";
            this.btRemoverBalancaAuxiliar.Size = new System.Drawing.Size(18, 18);
            this.btRemoverBalancaAuxiliar.TabIndex = 1;
            this.btRemoverBalancaAuxiliar.TabStop = false;
            this.toolTip.SetToolTip(this.btRemoverBalancaAuxiliar, "Associar balança a este computador");
            this.btRemoverBalancaAuxiliar.UseVisualStyleBackColor = true;
            this.btRemoverBalancaAuxiliar.Click += new System.EventHandler(this.btRemoverBalancaAuxiliar_Click);
            // 
            // cbBalancaAuxiliar
            // 
            this.cbBalancaAuxiliar.DisplayMember = "Nome";
            this.cbBalancaAuxiliar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBalancaAuxiliar.FormattingEnabled = true;
            this.cbBalancaAuxiliar.Location = new System.Drawing.Point(3, 1);
            this.cbBalancaAuxiliar.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.cbBalancaAuxiliar.Name = "cbBalancaAuxiliar";
            this.cbBalancaAuxiliar.Size = new System.Drawing.Size(358, 21);
            this.cbBalancaAuxiliar.TabIndex = 0;
            this.cbBalancaAuxiliar.ValueMember = "Id";
            // 
            // panelBotoes
            // 
            this.panelBotoes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBotoes.Controls.Add(this.btTestarLeitura);
            this.panelBotoes.Controls.Add(this.btCancelar);
            this.panelBotoes.Controls.Add(this.btSalvar);
            this.panelBotoes.Location = new System.Drawing.Point(6, 669);
            this.panelBotoes.Margin = new System.Windows.Forms.Padding(0);
            this.panelBotoes.Name = "panelBotoes";
            this.panelBotoes.Size = new System.Drawing.Size(643, 33);
            this.panelBotoes.TabIndex = 1;
            // 
            // btTestarLeitura
            // 
            this.btTestarLeitura.Location = new System.Drawing.Point(0, 10);
            this.btTestarLeitura.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
            this.btTestarLeitura.Name = "btTestarLeitura";
            this.btTestarLeitura.Size = new System.Drawing.Size(75, 23);
            this.btTestarLeitura.TabIndex = 2;
            this.btTestarLeitura.TabStop = false;
            this.btTestarLeitura.Text = "Testar";
            this.toolTip.SetToolTip(this.btTestarLeitura, "Testar leitura da balança");
            this.btTestarLeitura.UseVisualStyleBackColor = true;
            this.btTestarLeitura.Click += new System.EventHandler(this.btTestarLeitura_Click);
            // 
            // selectedDataGridViewCheckBoxColumn
            // 
            this.selectedDataGridViewCheckBoxColumn.DataPropertyName = "Selected";
            this.selectedDataGridViewCheckBoxColumn.HeaderText = "Selected";
            this.selectedDataGridViewCheckBoxColumn.Name = "selectedDataGridViewCheckBoxColumn";
            this.selectedDataGridViewCheckBoxColumn.Width = 105;
            // 
            // idDataGridViewTextBoxColumn
            // 
            this.idDataGridViewTextBoxColumn.DataPropertyName = "Id";
            this.idDataGridViewTextBoxColumn.HeaderText = "Id";
            this.idDataGridViewTextBoxColumn.Name = "idDataGridViewTextBoxColumn";
            this.idDataGridViewTextBoxColumn.Width = 105;
            // 
            // captionDataGridViewTextBoxColumn
            // 
            this.captionDataGridViewTextBoxColumn.DataPropertyName = "Caption";
            this.captionDataGridViewTextBoxColumn.HeaderText = "Caption";
            this.captionDataGridViewTextBoxColumn.Name = "captionDataGridViewTextBoxColumn";
            this.captionDataGridViewTextBoxColumn.Width = 105;
            // 
            // tagDataGridViewTextBoxColumn
            // 
            this.tagDataGridViewTextBoxColumn.DataPropertyName = "Tag";
            this.tagDataGridViewTextBoxColumn.HeaderText = "Tag";
            this.tagDataGridViewTextBoxColumn.Name = "tagDataGridViewTextBoxColumn";
            this.tagDataGridViewTextBoxColumn.Width = 105;
            // 
            // tagAsIntDataGridViewTextBoxColumn
            // 
            this.tagAsIntDataGridViewTextBoxColumn.DataPropertyName = "TagAsInt";
            this.tagAsIntDataGridViewTextBoxColumn.HeaderText = "TagAsInt";
            this.tagAsIntDataGridViewTextBoxColumn.Name = "tagAsIntDataGridViewTextBoxColumn";
            this.tagAsIntDataGridViewTextBoxColumn.Width = 105;
            // 
            // panelExterno
            // 
            this.panelExterno.AutoSize = true;
            this.panelExterno.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelExterno.ColumnCount = 1;
            this.panelExterno.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelExterno.Controls.Add(this.panelDados, 0, 0);
            this.panelExterno.Controls.Add(this.panelBotoes, 0, 1);
            this.panelExterno.Location = new System.Drawing.Point(0, 0);
            this.panelExterno.Margin = new System.Windows.Forms.Padding(0);
            this.panelExterno.Name = "panelExterno";
            this.panelExterno.Padding = new System.Windows.Forms.Padding(6);
            this.panelExterno.RowCount = 2;
            this.panelExterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelExterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelExterno.Size = new System.Drawing.Size(655, 708);
            this.panelExterno.TabIndex = 0;
            // 
            // BalancaView
            // 
            this.AcceptButton = this.btSalvar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.btCancelar;
            this.ClientSize = new System.Drawing.Size(655, 710);
            this.Controls.Add(this.panelExterno);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(580, 39);
            this.Name = "BalancaView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "133 - Manutenção de balança";
            this.Load += new System.EventHandler(this.balancaView_Load);
            this.panelDados.ResumeLayout(false);
            this.panelDados.PerformLayout();
            this.panelLayout.ResumeLayout(false);
            this.panelLayout.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFazendasAutorizadas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridUsuariosAutorizados)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panelBotoes.ResumeLayout(false);
            this.panelExterno.ResumeLayout(false);
            this.panelExterno.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btSalvar;
        private System.Windows.Forms.Button btCancelar;
        private System.Windows.Forms.Label lbPorta;
        private System.Windows.Forms.TextBox tbNome;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panelDados;
        private System.Windows.Forms.Panel panelBotoes;
        private System.Windows.Forms.TableLayoutPanel panelLayout;
        private System.Windows.Forms.Label lbTaxaDeTransmissao;
        private System.Windows.Forms.Label lbBitsDeParada;
        private System.Windows.Forms.Label lbParidade;
        private System.Windows.Forms.Label lbBitsDeDados;
        private System.Windows.Forms.ComboBox cbBitsDeDados;
        private System.Windows.Forms.ComboBox cbPorta;
        private System.Windows.Forms.ComboBox cbTaxaDeTransmissao;
        private System.Windows.Forms.ComboBox cbParidade;
        private System.Windows.Forms.ComboBox cbBitsDeParada;
        private System.Windows.Forms.CheckBox ckAtiva;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ComboBox cbControleDeFluxo;
        private System.Windows.Forms.Label lbControleDeFluxo;
        private System.Windows.Forms.BindingSource bindingSource;
        private System.Windows.Forms.Button btTestarLeitura;
        private System.Windows.Forms.ComboBox cbEmpresa;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox ckMarcarUsuarios;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView gridUsuariosAutorizados;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Selected;
        private System.Windows.Forms.DataGridViewTextBoxColumn Caption;
        private System.Windows.Forms.DataGridViewCheckBoxColumn selectedDataGridViewCheckBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn idDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn captionDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn tagDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn tagAsIntDataGridViewTextBoxColumn;
        private System.Windows.Forms.TextBox tbPrefixo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TableLayoutPanel panelExterno;
        private System.Windows.Forms.Label lbNumeroDaPorta;
        private System.Windows.Forms.Label lbEnderecoIP;
        private System.Windows.Forms.Label lbComunicacao;
        private System.Windows.Forms.ComboBox cbComunicacao;
        private System.Windows.Forms.TextBox tbEnderecoIP;
        private GRBase.components.NumericTextBox tbNumeroDaPorta;
        private System.Windows.Forms.ComboBox cbPadraoDeLeitura;
        private System.Windows.Forms.Label lbPadraoDeLeitura;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbBalancaAuxiliar;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btRemoverBalancaAuxiliar;
        private System.Windows.Forms.ComboBox cbLayoutTicket;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.DataGridView gridFazendasAutorizadas;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.CheckBox ckMarcarFazendas;
    }
}
