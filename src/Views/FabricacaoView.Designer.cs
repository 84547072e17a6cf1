namespace PelviZa.Views
{
    partial class FabricacaoView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle67 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle68 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle69 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle70 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle71 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle72 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btCancelar = new System.Windows.Forms.Button();
            this.btSalvar = new System.Windows.Forms.Button();
            this.panelExterno = new System.Windows.Forms.TableLayoutPanel();
            this.panelBotoes = new System.Windows.Forms.Panel();
            this.panelDados = new System.Windows.Forms.Panel();
            this.panelInterno = new System.Windows.Forms.TableLayoutPanel();
            this.panelLoteDeMateriaPrima = new System.Windows.Forms.Panel();
            this.btSelecionarLoteDeMateriaPrima = new System.Windows.Forms.Button();
            this.tbDescricaoDoLoteDeMateriaPrima = new System.Windows.Forms.TextBox();
            this.tbNumeroProducao = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lbId = new System.Windows.Forms.Label();
            this.tbDataReferencia = new GRBase.components.DateTextBox();
            this.lbDataReferencia = new System.Windows.Forms.Label();
            this.lbRotuloId = new System.Windows.Forms.Label();
            this.tbQuantidadeDeProduto = new GRBase.components.NumericTextBox();
            this.lbQuantidade = new System.Windows.Forms.Label();
            this.lbNumeroDoLote = new System.Windows.Forms.Label();
            this.lbLocalDeOrigem = new System.Windows.Forms.Label();
            this.lbItemDeEstoque = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panelProdutos = new System.Windows.Forms.Panel();
            this.lbExcluir = new System.Windows.Forms.Label();
            this.lbIncluir = new System.Windows.Forms.Label();
            this.lbQuantidadeTotalDeProduto = new System.Windows.Forms.Label();
            this.gridMateriasPrimas = new System.Windows.Forms.DataGridView();
            this.NomeDoItemDeEstoque = new System.Windows.Forms.DataGridViewLinkColumn();
            this.NomeDoLocalDeArmazenagem = new System.Windows.Forms.DataGridViewLinkColumn();
            this.NumeroDoLote = new System.Windows.Forms.DataGridViewLinkColumn();
            this.Quantidade = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.tbNomeDoProduto = new GRBase.components.LookupTextBox();
            this.tbNomeDoLocalDeArmazenagemDoProduto = new GRBase.components.LookupTextBox();
            this.panelExterno.SuspendLayout();
            this.panelBotoes.SuspendLayout();
            this.panelDados.SuspendLayout();
            this.panelInterno.SuspendLayout();
            this.panelLoteDeMateriaPrima.SuspendLayout();
            this.panelProdutos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMateriasPrimas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // btCancelar
            // 
            this.btCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancelar.AutoSize = true;
            this.btCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancelar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btCancelar.Location = new System.Drawing.Point(659, 14);
            this.btCancelar.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.btCancelar.Name = "btCancelar";
            this.btCancelar.Size = new System.Drawing.Size(75, 23);
            this.btCancelar.TabIndex = 1;
            this.btCancelar.Text = "&Cancelar";
            this.btCancelar.UseVisualStyleBackColor = true;
            // 
            // btSalvar
            // 
            this.btSalvar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalvar.AutoSize = true;
            this.btSalvar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btSalvar.Location = new System.Drawing.Point(578, 14);
            this.btSalvar.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.btSalvar.Name = "btSalvar";
            this.btSalvar.Size = new System.Drawing.Size(75, 23);
            this.btSalvar.TabIndex = 0;
            this.btSalvar.Text = "&Salvar";
            this.btSalvar.UseVisualStyleBackColor = true;
            this.btSalvar.Click += new System.EventHandler(this.btSalvar_Click);
            // 
            // panelExterno
            // 
            this.panelExterno.AutoSize = true;
            this.panelExterno.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelExterno.ColumnCount = 1;
            this.panelExterno.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.panelExterno.Controls.Add(this.panelBotoes, 0, 1);
            this.panelExterno.Controls.Add(this.panelDados, 0, 0);
            this.panelExterno.Location = new System.Drawing.Point(0, 0);
            this.panelExterno.Margin = new System.Windows.Forms.Padding(0);
            this.panelExterno.Name = "panelExterno";
            this.panelExterno.Padding = new System.Windows.Forms.Padding(10);
            this.panelExterno.RowCount = 2;
            this.panelExterno.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.panelExterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelExterno.Size = new System.Drawing.Size(754, 545);
            this.panelExterno.TabIndex = 0;
            // 
            // panelBotoes
            // 
            this.panelBotoes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBotoes.Controls.Add(this.btCancelar);
            this.panelBotoes.Controls.Add(this.btSalvar);
            this.panelBotoes.Location = new System.Drawing.Point(10, 492);
            this.panelBotoes.Margin = new System.Windows.Forms.Padding(0);
            this.panelBotoes.Name = "panelBotoes";
            this.panelBotoes.Size = new System.Drawing.Size(734, 43);
            this.panelBotoes.TabIndex = 1;
            // 
            // panelDados
            // 
            this.panelDados.AutoSize = true;
            this.panelDados.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelDados.BackColor = System.Drawing.Color.White;
            this.panelDados.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelDados.Controls.Add(this.panelInterno);
            this.panelDados.Location = new System.Drawing.Point(10, 10);
            this.panelDados.Margin = new System.Windows.Forms.Padding(0);
            this.panelDados.Name = "panelDados";
            this.panelDados.Padding = new System.Windows.Forms.Padding(20, 30, 20, 30);
            this.panelDados.Size = new System.Drawing.Size(734, 482);
            this.panelDados.TabIndex = 0;
            // 
            // panelInterno
            // 
            this.panelInterno.AutoSize = true;
            this.panelInterno.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelInterno.ColumnCount = 2;
            this.panelInterno.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.panelInterno.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.panelInterno.Controls.Add(this.panelLoteDeMateriaPrima, 1, 6);
            this.panelInterno.Controls.Add(this.tbNumeroProducao, 1, 2);
            this.panelInterno.Controls.Add(this.label4, 0, 2);
            this.panelInterno.Controls.Add(this.lbId, 1, 0);
            this.panelInterno.Controls.Add(this.tbDataReferencia, 1, 1);
            this.panelInterno.Controls.Add(this.lbDataReferencia, 0, 1);
            this.panelInterno.Controls.Add(this.lbRotuloId, 0, 0);
            this.panelInterno.Controls.Add(this.tbQuantidadeDeProduto, 1, 7);
            this.panelInterno.Controls.Add(this.lbQuantidade, 0, 7);
            this.panelInterno.Controls.Add(this.lbNumeroDoLote, 0, 6);
            this.panelInterno.Controls.Add(this.lbLocalDeOrigem, 0, 5);
            this.panelInterno.Controls.Add(this.lbItemDeEstoque, 0, 4);
            this.panelInterno.Controls.Add(this.label1, 0, 3);
            this.panelInterno.Controls.Add(this.panelProdutos, 0, 8);
            this.panelInterno.Controls.Add(this.tbNomeDoProduto, 1, 4);
            this.panelInterno.Controls.Add(this.tbNomeDoLocalDeArmazenagemDoProduto, 1, 5);
            this.panelInterno.Location = new System.Drawing.Point(20, 30);
            this.panelInterno.Margin = new System.Windows.Forms.Padding(0);
            this.panelInterno.Name = "panelInterno";
            this.panelInterno.RowCount = 9;
            this.panelInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelInterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelInterno.Size = new System.Drawing.Size(692, 420);
            this.panelInterno.TabIndex = 0;
            // 
            // panelLoteDeMateriaPrima
            // 
            this.panelLoteDeMateriaPrima.AutoSize = true;
            this.panelLoteDeMateriaPrima.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelLoteDeMateriaPrima.Controls.Add(this.btSelecionarLoteDeMateriaPrima);
            this.panelLoteDeMateriaPrima.Controls.Add(this.tbDescricaoDoLoteDeMateriaPrima);
            this.panelLoteDeMateriaPrima.Location = new System.Drawing.Point(135, 179);
            this.panelLoteDeMateriaPrima.Margin = new System.Windows.Forms.Padding(0);
            this.panelLoteDeMateriaPrima.Name = "panelLoteDeMateriaPrima";
            this.panelLoteDeMateriaPrima.Size = new System.Drawing.Size(486, 27);
            this.panelLoteDeMateriaPrima.TabIndex = 12;
            // 
            // btSelecionarLoteDeMateriaPrima
            // 
            this.btSelecionarLoteDeMateriaPrima.AutoSize = true;
            this.btSelecionarLoteDeMateriaPrima.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btSelecionarLoteDeMateriaPrima.Location = new System.Drawing.Point(455, 2);
            this.btSelecionarLoteDeMateriaPrima.Margin = new System.Windows.Forms.Padding(0, 2, 2, 2);
            this.btSelecionarLoteDeMateriaPrima.Name = "btSelecionarLoteDeMateriaPrima";
            this.btSelecionarLoteDeMateriaPrima.Size = new System.Drawing.Size(29, 23);
            this.btSelecionarLoteDeMateriaPrima.TabIndex = 39;
            this.btSelecionarLoteDeMateriaPrima.Text = "...";
            this.btSelecionarLoteDeMateriaPrima.UseVisualStyleBackColor = true;
            this.btSelecionarLoteDeMateriaPrima.Click += new System.EventHandler(this.btSelecionarLoteDeProduto_Click);
            // 
            // tbDescricaoDoLoteDeMateriaPrima
            // 
            this.tbDescricaoDoLoteDeMateriaPrima.Enabled = false;
            this.tbDescricaoDoLoteDeMateriaPrima.Location = new System.Drawing.Point(3, 3);
            this.tbDescricaoDoLoteDeMateriaPrima.Name = "tbDescricaoDoLoteDeMateriaPrima";
            this.tbDescricaoDoLoteDeMateriaPrima.Size = new System.Drawing.Size(449, 21);
            this.tbDescricaoDoLoteDeMateriaPrima.TabIndex = 2;
            this.tbDescricaoDoLoteDeMateriaPrima.TabStop = false;
            // 
            // tbNumeroProducao
            // 
            this.tbNumeroProducao.Location = new System.Drawing.Point(138, 57);
            this.tbNumeroProducao.MaxLength = 10;
            this.tbNumeroProducao.Name = "tbNumeroProducao";
            this.tbNumeroProducao.Size = new System.Drawing.Size(91, 21);
            this.tbNumeroProducao.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.DimGray;
            this.label4.Location = new System.Drawing.Point(3, 61);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(114, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Numero da Produção: ";
            // 
            // lbId
            // 
            this.lbId.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbId.AutoSize = true;
            this.lbId.ForeColor = System.Drawing.Color.Black;
            this.lbId.Location = new System.Drawing.Point(138, 7);
            this.lbId.Margin = new System.Windows.Forms.Padding(3, 7, 3, 7);
            this.lbId.Name = "lbId";
            this.lbId.Size = new System.Drawing.Size(25, 13);
            this.lbId.TabIndex = 1;
            this.lbId.Text = "lbId";
            this.lbId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbDataReferencia
            // 
            this.tbDataReferencia.Location = new System.Drawing.Point(138, 30);
            this.tbDataReferencia.Name = "tbDataReferencia";
            this.tbDataReferencia.Size = new System.Drawing.Size(104, 21);
            this.tbDataReferencia.TabIndex = 3;
            // 
            // lbDataReferencia
            // 
            this.lbDataReferencia.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbDataReferencia.AutoSize = true;
            this.lbDataReferencia.ForeColor = System.Drawing.Color.DimGray;
            this.lbDataReferencia.Location = new System.Drawing.Point(3, 34);
            this.lbDataReferencia.Name = "lbDataReferencia";
            this.lbDataReferencia.Size = new System.Drawing.Size(43, 13);
            this.lbDataReferencia.TabIndex = 2;
            this.lbDataReferencia.Text = "Data: *";
            this.lbDataReferencia.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbRotuloId
            // 
            this.lbRotuloId.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbRotuloId.AutoSize = true;
            this.lbRotuloId.ForeColor = System.Drawing.Color.DimGray;
            this.lbRotuloId.Location = new System.Drawing.Point(3, 7);
            this.lbRotuloId.Name = "lbRotuloId";
            this.lbRotuloId.Size = new System.Drawing.Size(48, 13);
            this.lbRotuloId.TabIndex = 0;
            this.lbRotuloId.Text = "Número:";
            this.lbRotuloId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbQuantidadeDeProduto
            // 
            this.tbQuantidadeDeProduto.AllowedDecimalPlaces = 2;
            this.tbQuantidadeDeProduto.AllowGroupSeparator = true;
            this.tbQuantidadeDeProduto.AllowNegative = false;
            this.tbQuantidadeDeProduto.AllowSpace = false;
            this.tbQuantidadeDeProduto.CustomFormat = null;
            this.tbQuantidadeDeProduto.Location = new System.Drawing.Point(138, 209);
            this.tbQuantidadeDeProduto.Name = "tbQuantidadeDeProduto";
            this.tbQuantidadeDeProduto.Size = new System.Drawing.Size(91, 21);
            this.tbQuantidadeDeProduto.TabIndex = 14;
            this.tbQuantidadeDeProduto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbQuantidadeDeProduto.Validating += new System.ComponentModel.CancelEventHandler(this.tbQuantidadeDeProduto_Validating);
            // 
            // lbQuantidade
            // 
            this.lbQuantidade.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbQuantidade.AutoSize = true;
            this.lbQuantidade.ForeColor = System.Drawing.Color.DimGray;
            this.lbQuantidade.Location = new System.Drawing.Point(3, 213);
            this.lbQuantidade.Name = "lbQuantidade";
            this.lbQuantidade.Size = new System.Drawing.Size(76, 13);
            this.lbQuantidade.TabIndex = 13;
            this.lbQuantidade.Text = "Quantidade: *";
            // 
            // lbNumeroDoLote
            // 
            this.lbNumeroDoLote.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbNumeroDoLote.AutoSize = true;
            this.lbNumeroDoLote.ForeColor = System.Drawing.Color.DimGray;
            this.lbNumeroDoLote.Location = new System.Drawing.Point(3, 186);
            this.lbNumeroDoLote.Name = "lbNumeroDoLote";
            this.lbNumeroDoLote.Size = new System.Drawing.Size(41, 13);
            this.lbNumeroDoLote.TabIndex = 11;
            this.lbNumeroDoLote.Text = "Lote: *";
            this.lbNumeroDoLote.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbLocalDeOrigem
            // 
            this.lbLocalDeOrigem.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbLocalDeOrigem.AutoSize = true;
            this.lbLocalDeOrigem.ForeColor = System.Drawing.Color.DimGray;
            this.lbLocalDeOrigem.Location = new System.Drawing.Point(3, 159);
            this.lbLocalDeOrigem.Name = "lbLocalDeOrigem";
            this.lbLocalDeOrigem.Size = new System.Drawing.Size(129, 13);
            this.lbLocalDeOrigem.TabIndex = 9;
            this.lbLocalDeOrigem.Text = "Local de armazenagem: *";
            this.lbLocalDeOrigem.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbItemDeEstoque
            // 
            this.lbItemDeEstoque.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbItemDeEstoque.AutoSize = true;
            this.lbItemDeEstoque.ForeColor = System.Drawing.Color.DimGray;
            this.lbItemDeEstoque.Location = new System.Drawing.Point(3, 132);
            this.lbItemDeEstoque.Name = "lbItemDeEstoque";
            this.lbItemDeEstoque.Size = new System.Drawing.Size(99, 13);
            this.lbItemDeEstoque.TabIndex = 7;
            this.lbItemDeEstoque.Text = "Item de estoque: *";
            this.lbItemDeEstoque.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelInterno.SetColumnSpan(this.label1, 2);
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(0, 101);
            this.label1.Margin = new System.Windows.Forms.Padding(0, 20, 0, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(689, 18);
            this.label1.TabIndex = 6;
            this.label1.Text = "Produto";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelProdutos
            // 
            this.panelProdutos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelInterno.SetColumnSpan(this.panelProdutos, 2);
            this.panelProdutos.Controls.Add(this.lbExcluir);
            this.panelProdutos.Controls.Add(this.lbIncluir);
            this.panelProdutos.Controls.Add(this.lbQuantidadeTotalDeProduto);
            this.panelProdutos.Controls.Add(this.gridMateriasPrimas);
            this.panelProdutos.Controls.Add(this.label2);
            this.panelProdutos.Location = new System.Drawing.Point(0, 233);
            this.panelProdutos.Margin = new System.Windows.Forms.Padding(0);
            this.panelProdutos.Name = "panelProdutos";
            this.panelProdutos.Size = new System.Drawing.Size(692, 187);
            this.panelProdutos.TabIndex = 15;
            // 
            // lbExcluir
            // 
            this.lbExcluir.AutoSize = true;
            this.lbExcluir.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbExcluir.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbExcluir.ForeColor = System.Drawing.Color.Blue;
            this.lbExcluir.Location = new System.Drawing.Point(649, 30);
            this.lbExcluir.Name = "lbExcluir";
            this.lbExcluir.Size = new System.Drawing.Size(38, 13);
            this.lbExcluir.TabIndex = 2;
            this.lbExcluir.Text = "Excluir";
            this.lbExcluir.Click += new System.EventHandler(this.lbExcluir_Click);
            // 
            // lbIncluir
            // 
            this.lbIncluir.AutoSize = true;
            this.lbIncluir.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbIncluir.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbIncluir.ForeColor = System.Drawing.Color.Blue;
            this.lbIncluir.Location = new System.Drawing.Point(608, 30);
            this.lbIncluir.Name = "lbIncluir";
            this.lbIncluir.Size = new System.Drawing.Size(36, 13);
            this.lbIncluir.TabIndex = 1;
            this.lbIncluir.Text = "Incluir";
            this.lbIncluir.Click += new System.EventHandler(this.lbIncluir_Click);
            // 
            // lbQuantidadeTotalDeProduto
            // 
            this.lbQuantidadeTotalDeProduto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbQuantidadeTotalDeProduto.Location = new System.Drawing.Point(591, 163);
            this.lbQuantidadeTotalDeProduto.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lbQuantidadeTotalDeProduto.Name = "lbQuantidadeTotalDeProduto";
            this.lbQuantidadeTotalDeProduto.Size = new System.Drawing.Size(98, 18);
            this.lbQuantidadeTotalDeProduto.TabIndex = 5;
            this.lbQuantidadeTotalDeProduto.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gridMateriasPrimas
            // 
            this.gridMateriasPrimas.AllowUserToAddRows = false;
            this.gridMateriasPrimas.AllowUserToDeleteRows = false;
            this.gridMateriasPrimas.AllowUserToResizeColumns = false;
            this.gridMateriasPrimas.AllowUserToResizeRows = false;
            this.gridMateriasPrimas.AutoGenerateColumns = false;
            this.gridMateriasPrimas.BackgroundColor = System.Drawing.Color.White;
            this.gridMateriasPrimas.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridMateriasPrimas.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle67.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle67.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle67.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle67.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle67.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle67.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle67.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridMateriasPrimas.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle67;
            this.gridMateriasPrimas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridMateriasPrimas.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NomeDoItemDeEstoque,
            this.NomeDoLocalDeArmazenagem,
            this.NumeroDoLote,
            this.Quantidade});
            this.gridMateriasPrimas.DataSource = this.bindingSource;
            dataGridViewCellStyle68.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle68.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle68.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle68.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle68.SelectionBackColor = System.Drawing.SystemColors.MenuHighlight;
            dataGridViewCellStyle68.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle68.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridMateriasPrimas.DefaultCellStyle = dataGridViewCellStyle68;
            this.gridMateriasPrimas.GridColor = System.Drawing.SystemColors.ControlLight;
            this.gridMateriasPrimas.Location = new System.Drawing.Point(0, 51);
            this.gridMateriasPrimas.Margin = new System.Windows.Forms.Padding(0);
            this.gridMateriasPrimas.MultiSelect = false;
            this.gridMateriasPrimas.Name = "gridMateriasPrimas";
            this.gridMateriasPrimas.RowHeadersVisible = false;
            this.gridMateriasPrimas.RowHeadersWidth = 16;
            this.gridMateriasPrimas.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gridMateriasPrimas.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridMateriasPrimas.RowTemplate.Height = 18;
            this.gridMateriasPrimas.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.gridMateriasPrimas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gridMateriasPrimas.ShowCellToolTips = false;
            this.gridMateriasPrimas.ShowEditingIcon = false;
            this.gridMateriasPrimas.Size = new System.Drawing.Size(689, 110);
            this.gridMateriasPrimas.TabIndex = 3;
            this.gridMateriasPrimas.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridMateriasPrimas_CellContentClick);
            this.gridMateriasPrimas.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridMateriasPrimas_KeyDown);
            this.gridMateriasPrimas.Leave += new System.EventHandler(this.gridMateriasPrimas_Leave);
            // 
            // NomeDoItemDeEstoque
            // 
            this.NomeDoItemDeEstoque.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.NomeDoItemDeEstoque.DataPropertyName = "NomeDoItemDeEstoque";
            dataGridViewCellStyle69.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.NomeDoItemDeEstoque.DefaultCellStyle = dataGridViewCellStyle69;
            this.NomeDoItemDeEstoque.HeaderText = "Item de Estoque";
            this.NomeDoItemDeEstoque.Name = "NomeDoItemDeEstoque";
            this.NomeDoItemDeEstoque.ReadOnly = true;
            this.NomeDoItemDeEstoque.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // NomeDoLocalDeArmazenagem
            // 
            this.NomeDoLocalDeArmazenagem.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.NomeDoLocalDeArmazenagem.DataPropertyName = "NomeDoLocalDeArmazenagem";
            dataGridViewCellStyle70.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.NomeDoLocalDeArmazenagem.DefaultCellStyle = dataGridViewCellStyle70;
            this.NomeDoLocalDeArmazenagem.HeaderText = "Local de Armazenagem";
            this.NomeDoLocalDeArmazenagem.Name = "NomeDoLocalDeArmazenagem";
            this.NomeDoLocalDeArmazenagem.ReadOnly = true;
            this.NomeDoLocalDeArmazenagem.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.NomeDoLocalDeArmazenagem.Width = 123;
            // 
            // NumeroDoLote
            // 
            this.NumeroDoLote.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.NumeroDoLote.DataPropertyName = "NumeroDoLote";
            dataGridViewCellStyle71.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.NumeroDoLote.DefaultCellStyle = dataGridViewCellStyle71;
            this.NumeroDoLote.HeaderText = "Lote";
            this.NumeroDoLote.Name = "NumeroDoLote";
            this.NumeroDoLote.ReadOnly = true;
            this.NumeroDoLote.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.NumeroDoLote.Width = 34;
            // 
            // Quantidade
            // 
            this.Quantidade.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Quantidade.DataPropertyName = "Quantidade";
            dataGridViewCellStyle72.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle72.Format = "#,##0.00";
            this.Quantidade.DefaultCellStyle = dataGridViewCellStyle72;
            this.Quantidade.HeaderText = "Quantidade";
            this.Quantidade.Name = "Quantidade";
            this.Quantidade.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(PelviZa.ViewModels.FabricacaoViewModel.MateriaPrimaVM);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(0, 27);
            this.label2.Margin = new System.Windows.Forms.Padding(0, 3, 0, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(689, 18);
            this.label2.TabIndex = 0;
            this.label2.Text = "Matérias primas";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbNomeDoProduto
            // 
            this.tbNomeDoProduto.DataSource = null;
            this.tbNomeDoProduto.IsIdVisible = false;
            this.tbNomeDoProduto.IsNullableId = false;
            this.tbNomeDoProduto.Location = new System.Drawing.Point(138, 128);
            this.tbNomeDoProduto.LookupHeight = 198;
            this.tbNomeDoProduto.Name = "tbNomeDoProduto";
            this.tbNomeDoProduto.NextControl = null;
            this.tbNomeDoProduto.SelectedId = 0;
            this.tbNomeDoProduto.Size = new System.Drawing.Size(551, 21);
            this.tbNomeDoProduto.TabIndex = 8;
            // 
            // tbNomeDoLocalDeArmazenagemDoProduto
            // 
            this.tbNomeDoLocalDeArmazenagemDoProduto.DataSource = null;
            this.tbNomeDoLocalDeArmazenagemDoProduto.IsIdVisible = false;
            this.tbNomeDoLocalDeArmazenagemDoProduto.IsNullableId = false;
            this.tbNomeDoLocalDeArmazenagemDoProduto.Location = new System.Drawing.Point(138, 155);
            this.tbNomeDoLocalDeArmazenagemDoProduto.LookupHeight = 198;
            this.tbNomeDoLocalDeArmazenagemDoProduto.Name = "tbNomeDoLocalDeArmazenagemDoProduto";
            this.tbNomeDoLocalDeArmazenagemDoProduto.NextControl = null;
            this.tbNomeDoLocalDeArmazenagemDoProduto.SelectedId = 0;
            this.tbNomeDoLocalDeArmazenagemDoProduto.Size = new System.Drawing.Size(551, 21);
            this.tbNomeDoLocalDeArmazenagemDoProduto.TabIndex = 10;
            // 
            // FabricacaoView
            // 
            this.AcceptButton = this.btSalvar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.btCancelar;
            this.ClientSize = new System.Drawing.Size(755, 540);
            this.Controls.Add(this.panelExterno);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FabricacaoView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "262 - Fabricação";
            this.Load += new System.EventHandler(this.view_Load);
            this.panelExterno.ResumeLayout(false);
            this.panelExterno.PerformLayout();
            this.panelBotoes.ResumeLayout(false);
            this.panelBotoes.PerformLayout();
            this.panelDados.ResumeLayout(false);
            this.panelDados.PerformLayout();
            this.panelInterno.ResumeLayout(false);
            this.panelInterno.PerformLayout();
            this.panelLoteDeMateriaPrima.ResumeLayout(false);
            this.panelLoteDeMateriaPrima.PerformLayout();
            this.panelProdutos.ResumeLayout(false);
            this.panelProdutos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMateriasPrimas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button btCancelar;
        private System.Windows.Forms.Button btSalvar;
        private System.Windows.Forms.TableLayoutPanel panelExterno;
        private System.Windows.Forms.Panel panelBotoes;
        private System.Windows.Forms.Panel panelDados;
        private System.Windows.Forms.BindingSource bindingSource;
        private System.Windows.Forms.TableLayoutPanel panelInterno;
        private System.Windows.Forms.Label lbId;
        private GRBase.components.DateTextBox tbDataReferencia;
        private System.Windows.Forms.Label lbDataReferencia;
        private System.Windows.Forms.Label lbRotuloId;
        private GRBase.components.NumericTextBox tbQuantidadeDeProduto;
        private System.Windows.Forms.Label lbQuantidade;
        private System.Windows.Forms.Label lbNumeroDoLote;
        private System.Windows.Forms.Label lbLocalDeOrigem;
        private System.Windows.Forms.Label lbItemDeEstoque;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panelProdutos;
        private System.Windows.Forms.Label lbExcluir;
        private System.Windows.Forms.Label lbIncluir;
        private System.Windows.Forms.Label lbQuantidadeTotalDeProduto;
        private System.Windows.Forms.DataGridView gridMateriasPrimas;
        private System.Windows.Forms.Label label2;
        private GRBase.components.LookupTextBox tbNomeDoProduto;
        private GRBase.components.LookupTextBox tbNomeDoLocalDeArmazenagemDoProduto;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbNumeroProducao;
        private System.Windows.Forms.Panel panelLoteDeMateriaPrima;
        private System.Windows.Forms.Button btSelecionarLoteDeMateriaPrima;
        private System.Windows.Forms.TextBox tbDescricaoDoLoteDeMateriaPrima;
        private System.Windows.Forms.DataGridViewLinkColumn NomeDoItemDeEstoque;
        private System.Windows.Forms.DataGridViewLinkColumn NomeDoLocalDeArmazenagem;
        private System.Windows.Forms.DataGridViewLinkColumn NumeroDoLote;
        private System.Windows.Forms.DataGridViewTextBoxColumn Quantidade;
    }
}
