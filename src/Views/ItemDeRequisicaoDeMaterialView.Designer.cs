namespace PelviZa.Views
{
    using System.Windows.Forms;

    partial class ItemDeRequisicaoDeMaterialView
    {
        private Label label1;
        private Button btCancelar;
        private Button btOk;
        private Label label13;
        private GRBase.components.NumericTextBox tbQuantidade;
        private Label label5;
        private ToolTip toolTip;
        private Label label2;
        private ComboBox cbDestino;
        private Label lbVinculacao;
        private Label lbContaDebito;
        private Button btSelecionarContaContabil;
        private TextBox tbNomeDaContaDebito;
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel panelLayoutExterno;
        private FlowLayoutPanel panelBotoes;
        private Panel panelPrincipal;
        private TableLayoutPanel panelLayoutInterno;
        private FlowLayoutPanel panelContaDebito;
        private TableLayoutPanel panelItemDeImobilizado;
        private ComboBox cbEspecialidade;
        private Label lbItemDeImobilizado;
        private GRBase.components.NumericTextBox tbLeituraHorimetro;
        private Label lbLeituraHorimetro;
        private Label lbEspecialidade;
        private GRBase.components.LookupTextBox lookupItemDoImobilizado;
        private GRBase.components.LookupTextBox lookupItemDeEstoque;
        private Label lbAbreviaturaDaUnidadeDeMedida;
        private FlowLayoutPanel panelItemDeEstoque;
        private System.Windows.Forms.CheckBox ckListarApenasItensDisponiveis;
        private Label lbGtin;
        private TextBox tbGtin;
        private Label lbLote;
        private Panel panelLote;
        private Button btSelecionarLote;
        private TextBox tbDescricaoDoLote;
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btOk = new System.Windows.Forms.Button();
            this.btCancelar = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tbQuantidade = new GRBase.components.NumericTextBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tbGtin = new System.Windows.Forms.TextBox();
            this.btSelecionarLote = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cbDestino = new System.Windows.Forms.ComboBox();
            this.lbContaDebito = new System.Windows.Forms.Label();
            this.btSelecionarContaContabil = new System.Windows.Forms.Button();
            this.tbNomeDaContaDebito = new System.Windows.Forms.TextBox();
            this.lbVinculacao = new System.Windows.Forms.Label();
            this.panelLayoutExterno = new System.Windows.Forms.TableLayoutPanel();
            this.panelBotoes = new System.Windows.Forms.FlowLayoutPanel();
            this.panelPrincipal = new System.Windows.Forms.Panel();
            this.panelLayoutInterno = new System.Windows.Forms.TableLayoutPanel();
            this.lbGtin = new System.Windows.Forms.Label();
            this.panelLote = new System.Windows.Forms.Panel();
            this.tbDescricaoDoLote = new System.Windows.Forms.TextBox();
            this.panelItemDeImobilizado = new System.Windows.Forms.TableLayoutPanel();
            this.cbEspecialidade = new System.Windows.Forms.ComboBox();
            this.lbItemDeImobilizado = new System.Windows.Forms.Label();
            this.tbLeituraHorimetro = new GRBase.components.NumericTextBox();
            this.lbLeituraHorimetro = new System.Windows.Forms.Label();
            this.lbEspecialidade = new System.Windows.Forms.Label();
            this.lookupItemDoImobilizado = new GRBase.components.LookupTextBox();
            this.panelContaDebito = new System.Windows.Forms.FlowLayoutPanel();
            this.panelItemDeEstoque = new System.Windows.Forms.FlowLayoutPanel();
            this.lookupItemDeEstoque = new GRBase.components.LookupTextBox();
            this.lbAbreviaturaDaUnidadeDeMedida = new System.Windows.Forms.Label();
            this.ckListarApenasItensDisponiveis = new System.Windows.Forms.CheckBox();
            this.lbLote = new System.Windows.Forms.Label();
            this.panelLayoutExterno.SuspendLayout();
            this.panelBotoes.SuspendLayout();
            this.panelPrincipal.SuspendLayout();
            this.panelLayoutInterno.SuspendLayout();
            this.panelLote.SuspendLayout();
            this.panelItemDeImobilizado.SuspendLayout();
            this.panelContaDebito.SuspendLayout();
            this.panelItemDeEstoque.SuspendLayout();
            this.SuspendLayout();
            // 
            // btOk
            // 
            this.btOk.Location = new System.Drawing.Point(745, 6);
            this.btOk.Margin = new System.Windows.Forms.Padding(3, 6, 0, 3);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(75, 23);
            this.btOk.TabIndex = 0;
            this.btOk.Text = "&Ok";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Click += new System.EventHandler(this.btOk_Click);
            // 
            // btCancelar
            // 
            this.btCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancelar.Location = new System.Drawing.Point(823, 6);
            this.btCancelar.Margin = new System.Windows.Forms.Padding(3, 6, 0, 3);
            this.btCancelar.Name = "btCancelar";
            this.btCancelar.Size = new System.Drawing.Size(75, 23);
            this.btCancelar.TabIndex = 1;
            this.btCancelar.Text = "&Cancelar";
            this.btCancelar.UseVisualStyleBackColor = true;
            // 
            // label13
            // 
            this.label13.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(3, 78);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(100, 13);
            this.label13.TabIndex = 5;
            this.label13.Text = "Unidade: *";
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(3, 132);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "Quantidade: *";
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(3, 34);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Item de estoque: *";
            // 
            // tbQuantidade
            // 
            this.tbQuantidade.AllowedDecimalPlaces = 4;
            this.tbQuantidade.AllowGroupSeparator = false;
            this.tbQuantidade.AllowNegative = false;
            this.tbQuantidade.AllowSpace = false;
            this.tbQuantidade.CustomFormat = null;
            this.tbQuantidade.Location = new System.Drawing.Point(109, 128);
            this.tbQuantidade.Name = "tbQuantidade";
            this.tbQuantidade.Size = new System.Drawing.Size(121, 21);
            this.tbQuantidade.TabIndex = 10;
            this.tbQuantidade.Validating += new System.ComponentModel.CancelEventHandler(this.numericTextBox_Validating);
            // 
            // tbGtin
            // 
            this.tbGtin.Location = new System.Drawing.Point(109, 3);
            this.tbGtin.MaxLength = 14;
            this.tbGtin.Name = "tbGtin";
            this.tbGtin.Size = new System.Drawing.Size(114, 21);
            this.tbGtin.TabIndex = 1;
            this.toolTip.SetToolTip(this.tbGtin, "Informe o Global Trade Item Number (código de barras)");
            // 
            // btSelecionarLote
            // 
            this.btSelecionarLote.AutoSize = true;
            this.btSelecionarLote.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btSelecionarLote.Location = new System.Drawing.Point(469, 2);
            this.btSelecionarLote.Margin = new System.Windows.Forms.Padding(0, 2, 2, 2);
            this.btSelecionarLote.Name = "btSelecionarLote";
            this.btSelecionarLote.Size = new System.Drawing.Size(29, 23);
            this.btSelecionarLote.TabIndex = 39;
            this.btSelecionarLote.Text = "...";
            this.toolTip.SetToolTip(this.btSelecionarLote, "Selecionar");
            this.btSelecionarLote.UseVisualStyleBackColor = true;
            this.btSelecionarLote.Click += new System.EventHandler(this.btSelecionarLote_Click);
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(3, 186);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "Destino: *";
            // 
            // cbDestino
            // 
            this.cbDestino.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDestino.FormattingEnabled = true;
            this.cbDestino.Location = new System.Drawing.Point(109, 182);
            this.cbDestino.Name = "cbDestino";
            this.cbDestino.Size = new System.Drawing.Size(232, 21);
            this.cbDestino.TabIndex = 14;
            this.cbDestino.SelectedIndexChanged += new System.EventHandler(this.cbDestino_SelectedIndexChanged);
            // 
            // lbContaDebito
            // 
            this.lbContaDebito.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbContaDebito.ForeColor = System.Drawing.Color.Black;
            this.lbContaDebito.Location = new System.Drawing.Point(3, 159);
            this.lbContaDebito.Name = "lbContaDebito";
            this.lbContaDebito.Size = new System.Drawing.Size(100, 13);
            this.lbContaDebito.TabIndex = 11;
            this.lbContaDebito.Text = "Conta débito: *";
            // 
            // btSelecionarContaContabil
            // 
            this.btSelecionarContaContabil.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btSelecionarContaContabil.AutoSize = true;
            this.btSelecionarContaContabil.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btSelecionarContaContabil.BackColor = System.Drawing.Color.Transparent;
            this.btSelecionarContaContabil.FlatAppearance.BorderSize = 0;
            this.btSelecionarContaContabil.Location = new System.Drawing.Point(469, 2);
            this.btSelecionarContaContabil.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.btSelecionarContaContabil.Name = "btSelecionarContaContabil";
            this.btSelecionarContaContabil.Size = new System.Drawing.Size(29, 23);
            this.btSelecionarContaContabil.TabIndex = 1;
            this.btSelecionarContaContabil.Text = "...";
            this.btSelecionarContaContabil.UseVisualStyleBackColor = false;
            this.btSelecionarContaContabil.Click += new System.EventHandler(this.btSelecionarContaContabil_Click);
            // 
            // tbNomeDaContaDebito
            // 
            this.tbNomeDaContaDebito.BackColor = System.Drawing.SystemColors.Window;
            this.tbNomeDaContaDebito.Enabled = false;
            this.tbNomeDaContaDebito.Location = new System.Drawing.Point(3, 3);
            this.tbNomeDaContaDebito.Name = "tbNomeDaContaDebito";
            this.tbNomeDaContaDebito.ReadOnly = true;
            this.tbNomeDaContaDebito.Size = new System.Drawing.Size(463, 21);
            this.tbNomeDaContaDebito.TabIndex = 0;
            this.tbNomeDaContaDebito.TabStop = false;
            // 
            // lbVinculacao
            // 
            this.lbVinculacao.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbVinculacao.ForeColor = System.Drawing.Color.Black;
            this.lbVinculacao.Location = new System.Drawing.Point(3, 234);
            this.lbVinculacao.Margin = new System.Windows.Forms.Padding(3, 20, 3, 0);
            this.lbVinculacao.Name = "lbVinculacao";
            this.lbVinculacao.Size = new System.Drawing.Size(100, 13);
            this.lbVinculacao.TabIndex = 15;
            this.lbVinculacao.Text = "Vinculação: *";
            // 
            // panelLayoutExterno
            // 
            this.panelLayoutExterno.AutoSize = true;
            this.panelLayoutExterno.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelLayoutExterno.ColumnCount = 1;
            this.panelLayoutExterno.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.panelLayoutExterno.Controls.Add(this.panelBotoes, 0, 1);
            this.panelLayoutExterno.Controls.Add(this.panelPrincipal, 0, 0);
            this.panelLayoutExterno.Location = new System.Drawing.Point(0, 0);
            this.panelLayoutExterno.Margin = new System.Windows.Forms.Padding(0);
            this.panelLayoutExterno.Name = "panelLayoutExterno";
            this.panelLayoutExterno.Padding = new System.Windows.Forms.Padding(10);
            this.panelLayoutExterno.RowCount = 2;
            this.panelLayoutExterno.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelLayoutExterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayoutExterno.Size = new System.Drawing.Size(918, 353);
            this.panelLayoutExterno.TabIndex = 0;
            // 
            // panelBotoes
            // 
            this.panelBotoes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBotoes.AutoSize = true;
            this.panelBotoes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelBotoes.Controls.Add(this.btCancelar);
            this.panelBotoes.Controls.Add(this.btOk);
            this.panelBotoes.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.panelBotoes.Location = new System.Drawing.Point(10, 311);
            this.panelBotoes.Margin = new System.Windows.Forms.Padding(0);
            this.panelBotoes.Name = "panelBotoes";
            this.panelBotoes.Size = new System.Drawing.Size(898, 32);
            this.panelBotoes.TabIndex = 1;
            // 
            // panelPrincipal
            // 
            this.panelPrincipal.AutoSize = true;
            this.panelPrincipal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelPrincipal.BackColor = System.Drawing.Color.White;
            this.panelPrincipal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelPrincipal.Controls.Add(this.panelLayoutInterno);
            this.panelPrincipal.Location = new System.Drawing.Point(10, 10);
            this.panelPrincipal.Margin = new System.Windows.Forms.Padding(0);
            this.panelPrincipal.Name = "panelPrincipal";
            this.panelPrincipal.Padding = new System.Windows.Forms.Padding(20);
            this.panelPrincipal.Size = new System.Drawing.Size(898, 301);
            this.panelPrincipal.TabIndex = 0;
            // 
            // panelLayoutInterno
            // 
            this.panelLayoutInterno.AutoSize = true;
            this.panelLayoutInterno.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelLayoutInterno.ColumnCount = 2;
            this.panelLayoutInterno.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.panelLayoutInterno.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.panelLayoutInterno.Controls.Add(this.tbGtin, 1, 0);
            this.panelLayoutInterno.Controls.Add(this.lbGtin, 0, 0);
            this.panelLayoutInterno.Controls.Add(this.panelLote, 1, 4);
            this.panelLayoutInterno.Controls.Add(this.panelItemDeImobilizado, 1, 8);
            this.panelLayoutInterno.Controls.Add(this.panelContaDebito, 1, 6);
            this.panelLayoutInterno.Controls.Add(this.panelItemDeEstoque, 1, 1);
            this.panelLayoutInterno.Controls.Add(this.cbDestino, 1, 7);
            this.panelLayoutInterno.Controls.Add(this.lbContaDebito, 0, 6);
            this.panelLayoutInterno.Controls.Add(this.label5, 0, 1);
            this.panelLayoutInterno.Controls.Add(this.tbQuantidade, 1, 5);
            this.panelLayoutInterno.Controls.Add(this.label2, 0, 7);
            this.panelLayoutInterno.Controls.Add(this.lbAbreviaturaDaUnidadeDeMedida, 1, 3);
            this.panelLayoutInterno.Controls.Add(this.label13, 0, 3);
            this.panelLayoutInterno.Controls.Add(this.lbVinculacao, 0, 8);
            this.panelLayoutInterno.Controls.Add(this.ckListarApenasItensDisponiveis, 1, 2);
            this.panelLayoutInterno.Controls.Add(this.label1, 0, 5);
            this.panelLayoutInterno.Controls.Add(this.lbLote, 0, 4);
            this.panelLayoutInterno.Location = new System.Drawing.Point(20, 20);
            this.panelLayoutInterno.Name = "panelLayoutInterno";
            this.panelLayoutInterno.RowCount = 9;
            this.panelLayoutInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayoutInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayoutInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayoutInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayoutInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayoutInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayoutInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayoutInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayoutInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayoutInterno.Size = new System.Drawing.Size(853, 256);
            this.panelLayoutInterno.TabIndex = 0;
            // 
            // lbGtin
            // 
            this.lbGtin.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbGtin.ForeColor = System.Drawing.Color.Black;
            this.lbGtin.Location = new System.Drawing.Point(3, 7);
            this.lbGtin.Name = "lbGtin";
            this.lbGtin.Size = new System.Drawing.Size(100, 13);
            this.lbGtin.TabIndex = 0;
            this.lbGtin.Text = "Código de barras:";
            // 
            // panelLote
            // 
            this.panelLote.AutoSize = true;
            this.panelLote.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelLote.Controls.Add(this.btSelecionarLote);
            this.panelLote.Controls.Add(this.tbDescricaoDoLote);
            this.panelLote.Location = new System.Drawing.Point(106, 98);
            this.panelLote.Margin = new System.Windows.Forms.Padding(0);
            this.panelLote.Name = "panelLote";
            this.panelLote.Size = new System.Drawing.Size(500, 27);
            this.panelLote.TabIndex = 8;
            // 
            // tbDescricaoDoLote
            // 
            this.tbDescricaoDoLote.Enabled = false;
            this.tbDescricaoDoLote.Location = new System.Drawing.Point(3, 3);
            this.tbDescricaoDoLote.Name = "tbDescricaoDoLote";
            this.tbDescricaoDoLote.Size = new System.Drawing.Size(463, 21);
            this.tbDescricaoDoLote.TabIndex = 2;
            this.tbDescricaoDoLote.TabStop = false;
            // 
            // panelItemDeImobilizado
            // 
            this.panelItemDeImobilizado.AutoSize = true;
            this.panelItemDeImobilizado.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelItemDeImobilizado.ColumnCount = 3;
            this.panelItemDeImobilizado.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.panelItemDeImobilizado.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.panelItemDeImobilizado.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.panelItemDeImobilizado.Controls.Add(this.cbEspecialidade, 2, 1);
            this.panelItemDeImobilizado.Controls.Add(this.lbItemDeImobilizado, 0, 0);
            this.panelItemDeImobilizado.Controls.Add(this.tbLeituraHorimetro, 1, 1);
            this.panelItemDeImobilizado.Controls.Add(this.lbLeituraHorimetro, 1, 0);
            this.panelItemDeImobilizado.Controls.Add(this.lbEspecialidade, 2, 0);
            this.panelItemDeImobilizado.Controls.Add(this.lookupItemDoImobilizado, 0, 1);
            this.panelItemDeImobilizado.Location = new System.Drawing.Point(106, 216);
            this.panelItemDeImobilizado.Margin = new System.Windows.Forms.Padding(0, 10, 0, 2);
            this.panelItemDeImobilizado.Name = "panelItemDeImobilizado";
            this.panelItemDeImobilizado.RowCount = 2;
            this.panelItemDeImobilizado.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.panelItemDeImobilizado.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelItemDeImobilizado.Size = new System.Drawing.Size(747, 38);
            this.panelItemDeImobilizado.TabIndex = 16;
            // 
            // cbEspecialidade
            // 
            this.cbEspecialidade.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cbEspecialidade.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbEspecialidade.DisplayMember = "Caption";
            this.cbEspecialidade.FormattingEnabled = true;
            this.cbEspecialidade.Location = new System.Drawing.Point(557, 14);
            this.cbEspecialidade.MaxLength = 80;
            this.cbEspecialidade.Name = "cbEspecialidade";
            this.cbEspecialidade.Size = new System.Drawing.Size(187, 21);
            this.cbEspecialidade.TabIndex = 5;
            this.cbEspecialidade.ValueMember = "Id";
            // 
            // lbItemDeImobilizado
            // 
            this.lbItemDeImobilizado.AutoSize = true;
            this.lbItemDeImobilizado.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbItemDeImobilizado.ForeColor = System.Drawing.Color.Black;
            this.lbItemDeImobilizado.Location = new System.Drawing.Point(3, 0);
            this.lbItemDeImobilizado.Name = "lbItemDeImobilizado";
            this.lbItemDeImobilizado.Size = new System.Drawing.Size(98, 11);
            this.lbItemDeImobilizado.TabIndex = 0;
            this.lbItemDeImobilizado.Text = "Item do imobilizado: *";
            // 
            // tbLeituraHorimetro
            // 
            this.tbLeituraHorimetro.AllowedDecimalPlaces = 2;
            this.tbLeituraHorimetro.AllowGroupSeparator = false;
            this.tbLeituraHorimetro.AllowNegative = false;
            this.tbLeituraHorimetro.AllowSpace = false;
            this.tbLeituraHorimetro.CustomFormat = null;
            this.tbLeituraHorimetro.Location = new System.Drawing.Point(453, 14);
            this.tbLeituraHorimetro.Name = "tbLeituraHorimetro";
            this.tbLeituraHorimetro.Size = new System.Drawing.Size(98, 21);
            this.tbLeituraHorimetro.TabIndex = 3;
            // 
            // lbLeituraHorimetro
            // 
            this.lbLeituraHorimetro.AutoSize = true;
            this.lbLeituraHorimetro.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbLeituraHorimetro.ForeColor = System.Drawing.Color.Black;
            this.lbLeituraHorimetro.Location = new System.Drawing.Point(453, 0);
            this.lbLeituraHorimetro.Name = "lbLeituraHorimetro";
            this.lbLeituraHorimetro.Size = new System.Drawing.Size(91, 11);
            this.lbLeituraHorimetro.TabIndex = 2;
            this.lbLeituraHorimetro.Text = "Horímetro/odômetro:";
            // 
            // lbEspecialidade
            // 
            this.lbEspecialidade.AutoSize = true;
            this.lbEspecialidade.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbEspecialidade.ForeColor = System.Drawing.Color.Black;
            this.lbEspecialidade.Location = new System.Drawing.Point(557, 0);
            this.lbEspecialidade.Name = "lbEspecialidade";
            this.lbEspecialidade.Size = new System.Drawing.Size(63, 11);
            this.lbEspecialidade.TabIndex = 4;
            this.lbEspecialidade.Text = "Especialidade:";
            // 
            // lookupItemDoImobilizado
            // 
            this.lookupItemDoImobilizado.DataSource = null;
            this.lookupItemDoImobilizado.IsIdVisible = false;
            this.lookupItemDoImobilizado.IsNullableId = false;
            this.lookupItemDoImobilizado.Location = new System.Drawing.Point(3, 14);
            this.lookupItemDoImobilizado.LookupHeight = 162;
            this.lookupItemDoImobilizado.Name = "lookupItemDoImobilizado";
            this.lookupItemDoImobilizado.NextControl = null;
            this.lookupItemDoImobilizado.SelectedId = new System.Nullable<int>();
            this.lookupItemDoImobilizado.Size = new System.Drawing.Size(444, 21);
            this.lookupItemDoImobilizado.TabIndex = 1;
            // 
            // panelContaDebito
            // 
            this.panelContaDebito.AutoSize = true;
            this.panelContaDebito.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelContaDebito.Controls.Add(this.tbNomeDaContaDebito);
            this.panelContaDebito.Controls.Add(this.btSelecionarContaContabil);
            this.panelContaDebito.Location = new System.Drawing.Point(106, 152);
            this.panelContaDebito.Margin = new System.Windows.Forms.Padding(0);
            this.panelContaDebito.Name = "panelContaDebito";
            this.panelContaDebito.Size = new System.Drawing.Size(499, 27);
            this.panelContaDebito.TabIndex = 12;
            // 
            // panelItemDeEstoque
            // 
            this.panelItemDeEstoque.AutoSize = true;
            this.panelItemDeEstoque.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelItemDeEstoque.Controls.Add(this.lookupItemDeEstoque);
            this.panelItemDeEstoque.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.panelItemDeEstoque.Location = new System.Drawing.Point(106, 27);
            this.panelItemDeEstoque.Margin = new System.Windows.Forms.Padding(0);
            this.panelItemDeEstoque.Name = "panelItemDeEstoque";
            this.panelItemDeEstoque.Size = new System.Drawing.Size(494, 27);
            this.panelItemDeEstoque.TabIndex = 3;
            // 
            // lookupItemDeEstoque
            // 
            this.lookupItemDeEstoque.DataSource = null;
            this.lookupItemDeEstoque.IsIdVisible = false;
            this.lookupItemDeEstoque.IsNullableId = false;
            this.lookupItemDeEstoque.Location = new System.Drawing.Point(3, 3);
            this.lookupItemDeEstoque.LookupHeight = 162;
            this.lookupItemDeEstoque.Name = "lookupItemDeEstoque";
            this.lookupItemDeEstoque.NextControl = null;
            this.lookupItemDeEstoque.SelectedId = new System.Nullable<int>();
            this.lookupItemDeEstoque.Size = new System.Drawing.Size(488, 21);
            this.lookupItemDeEstoque.TabIndex = 0;
            // 
            // lbAbreviaturaDaUnidadeDeMedida
            // 
            this.lbAbreviaturaDaUnidadeDeMedida.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbAbreviaturaDaUnidadeDeMedida.AutoSize = true;
            this.lbAbreviaturaDaUnidadeDeMedida.Location = new System.Drawing.Point(109, 78);
            this.lbAbreviaturaDaUnidadeDeMedida.Margin = new System.Windows.Forms.Padding(3, 6, 3, 7);
            this.lbAbreviaturaDaUnidadeDeMedida.Name = "lbAbreviaturaDaUnidadeDeMedida";
            this.lbAbreviaturaDaUnidadeDeMedida.Size = new System.Drawing.Size(171, 13);
            this.lbAbreviaturaDaUnidadeDeMedida.TabIndex = 6;
            this.lbAbreviaturaDaUnidadeDeMedida.Text = "lbAbreviaturaDaUnidadeDeMedida";
            // 
            // ckListarApenasItensDisponiveis
            // 
            this.ckListarApenasItensDisponiveis.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ckListarApenasItensDisponiveis.AutoSize = true;
            this.ckListarApenasItensDisponiveis.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckListarApenasItensDisponiveis.Location = new System.Drawing.Point(109, 54);
            this.ckListarApenasItensDisponiveis.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ckListarApenasItensDisponiveis.Name = "ckListarApenasItensDisponiveis";
            this.ckListarApenasItensDisponiveis.Size = new System.Drawing.Size(147, 15);
            this.ckListarApenasItensDisponiveis.TabIndex = 4;
            this.ckListarApenasItensDisponiveis.TabStop = false;
            this.ckListarApenasItensDisponiveis.Text = "Listar apenas itens disponíveis";
            this.ckListarApenasItensDisponiveis.UseVisualStyleBackColor = true;
            // 
            // lbLote
            // 
            this.lbLote.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbLote.ForeColor = System.Drawing.Color.Black;
            this.lbLote.Location = new System.Drawing.Point(3, 105);
            this.lbLote.Name = "lbLote";
            this.lbLote.Size = new System.Drawing.Size(100, 13);
            this.lbLote.TabIndex = 7;
            this.lbLote.Text = "Lote: *";
            // 
            // ItemDeRequisicaoDeMaterialView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.btCancelar;
            this.ClientSize = new System.Drawing.Size(919, 361);
            this.Controls.Add(this.panelLayoutExterno);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ItemDeRequisicaoDeMaterialView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "042 - Manutenção de item de requisição de material";
            this.Load += new System.EventHandler(this.view_Load);
            this.panelLayoutExterno.ResumeLayout(false);
            this.panelLayoutExterno.PerformLayout();
            this.panelBotoes.ResumeLayout(false);
            this.panelPrincipal.ResumeLayout(false);
            this.panelPrincipal.PerformLayout();
            this.panelLayoutInterno.ResumeLayout(false);
            this.panelLayoutInterno.PerformLayout();
            this.panelLote.ResumeLayout(false);
            this.panelLote.PerformLayout();
            this.panelItemDeImobilizado.ResumeLayout(false);
            this.panelItemDeImobilizado.PerformLayout();
            this.panelContaDebito.ResumeLayout(false);
            this.panelContaDebito.PerformLayout();
            this.panelItemDeEstoque.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
