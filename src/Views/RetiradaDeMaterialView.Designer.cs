using System;
using System.Windows.Forms;

namespace PelviZa.Views
{
    partial class RetiradaDeMaterialView
    {
        private System.ComponentModel.IContainer components;
        private DataGridViewTextBoxColumn quantidadeDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn abreviaturaDaUnidadeDeMedidaDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn nomeDoItemDeEstoqueDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn idItemDeEstoqueDataGridViewTextBoxColumn;
        private Button btCancelar;
        private Button btSalvar;
        private Label lbTeclasDeAtalho;
        private BindingSource movimentoBindingSource;
        private CheckBox ckRecibo;
        private Label label4;
        private DataGridView gridMovimentos;
        private GRBase.components.DateTextBox tbData;
        private TableLayoutPanel panelExterno;
        private FlowLayoutPanel panelBotoes;
        private System.Windows.Forms.Panel panelDados;
        private TableLayoutPanel panelLayout;
        private Label lbIdRequisicao;
        private Panel panelMovimentos;
        private DataGridViewTextBoxColumn IdItem;
        private DataGridViewTextBoxColumn NomeDoItem;
        private DataGridViewTextBoxColumn EnderecoDeEstoque;
        private DataGridViewCheckBoxColumn IsEntregaDireta;
        private DataGridViewTextBoxColumn DescricaoDaPesagem;
        private DataGridViewTextBoxColumn NomeDaUnidade;
        private DataGridViewTextBoxColumn Quantidade;

        /// <summary>
        /// The label binds to this property, so its text follows IsPesagemVisivel as read when
        /// bindings are set; F5 is only advertised when weighing columns are shown.
        /// </summary>
        public string TextoTeclasDeAtalho
            => viewModel.IsPesagemVisivel ? "Utilize: DEL para remover materiais da lista de retiradas, F5 para selecionar pesagem" : "Utilize DEL para remover materiais da lista de retiradas";

        /// <summary>
        /// Only the designer container is disposed here; the binding source was created with it and
        /// goes with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Grid columns are declared with AutoGenerateColumns off, so only these seven appear, and
        /// AtribuiPermissoes finds three of them by Name, not header.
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            this.quantidadeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.abreviaturaDaUnidadeDeMedidaDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nomeDoItemDeEstoqueDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.idItemDeEstoqueDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btCancelar = new System.Windows.Forms.Button();
            this.btSalvar = new System.Windows.Forms.Button();
            this.lbTeclasDeAtalho = new System.Windows.Forms.Label();
            this.movimentoBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ckRecibo = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbData = new GRBase.components.DateTextBox();
            this.gridMovimentos = new System.Windows.Forms.DataGridView();
            this.panelExterno = new System.Windows.Forms.TableLayoutPanel();
            this.panelBotoes = new System.Windows.Forms.FlowLayoutPanel();
            this.panelDados = new System.Windows.Forms.Panel();
            this.panelLayout = new System.Windows.Forms.TableLayoutPanel();
            this.panelMovimentos = new System.Windows.Forms.Panel();
            this.lbIdRequisicao = new System.Windows.Forms.Label();
            this.IdItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NomeDoItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EnderecoDeEstoque = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IsEntregaDireta = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.DescricaoDaPesagem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NomeDaUnidade = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Quantidade = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.movimentoBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridMovimentos)).BeginInit();
            this.panelExterno.SuspendLayout();
            this.panelBotoes.SuspendLayout();
            this.panelDados.SuspendLayout();
            this.panelLayout.SuspendLayout();
            this.panelMovimentos.SuspendLayout();
            this.SuspendLayout();
            // 
            // quantidadeDataGridViewTextBoxColumn
            // 
            this.quantidadeDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.quantidadeDataGridViewTextBoxColumn.DataPropertyName = "Quantidade";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle1.Format = "N4";
            dataGridViewCellStyle1.NullValue = null;
            this.quantidadeDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle1;
            this.quantidadeDataGridViewTextBoxColumn.HeaderText = "Quantidade";
            this.quantidadeDataGridViewTextBoxColumn.Name = "quantidadeDataGridViewTextBoxColumn";
            this.quantidadeDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.quantidadeDataGridViewTextBoxColumn.Width = 150;
            // 
            // abreviaturaDaUnidadeDeMedidaDataGridViewTextBoxColumn
            // 
            this.abreviaturaDaUnidadeDeMedidaDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.abreviaturaDaUnidadeDeMedidaDataGridViewTextBoxColumn.DataPropertyName = "AbreviaturaDaUnidadeDeMedida";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.abreviaturaDaUnidadeDeMedidaDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle2;
            this.abreviaturaDaUnidadeDeMedidaDataGridViewTextBoxColumn.HeaderText = "Unidade";
            this.abreviaturaDaUnidadeDeMedidaDataGridViewTextBoxColumn.Name = "abreviaturaDaUnidadeDeMedidaDataGridViewTextBoxColumn";
            this.abreviaturaDaUnidadeDeMedidaDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // nomeDoItemDeEstoqueDataGridViewTextBoxColumn
            // 
            this.nomeDoItemDeEstoqueDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.nomeDoItemDeEstoqueDataGridViewTextBoxColumn.DataPropertyName = "NomeDoItemDeEstoque";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.nomeDoItemDeEstoqueDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.nomeDoItemDeEstoqueDataGridViewTextBoxColumn.HeaderText = "Nome";
            this.nomeDoItemDeEstoqueDataGridViewTextBoxColumn.Name = "nomeDoItemDeEstoqueDataGridViewTextBoxColumn";
            this.nomeDoItemDeEstoqueDataGridViewTextBoxColumn.ReadOnly = true;
            this.nomeDoItemDeEstoqueDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // idItemDeEstoqueDataGridViewTextBoxColumn
            // 
            this.idItemDeEstoqueDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.idItemDeEstoqueDataGridViewTextBoxColumn.DataPropertyName = "IdItemDeEstoque";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.idItemDeEstoqueDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.idItemDeEstoqueDataGridViewTextBoxColumn.HeaderText = "Código";
            this.idItemDeEstoqueDataGridViewTextBoxColumn.Name = "idItemDeEstoqueDataGridViewTextBoxColumn";
            this.idItemDeEstoqueDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.idItemDeEstoqueDataGridViewTextBoxColumn.Width = 80;
            // 
            // btCancelar
            // 
            this.btCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancelar.Location = new System.Drawing.Point(717, 10);
            this.btCancelar.Margin = new System.Windows.Forms.Padding(3, 10, 0, 0);
            this.btCancelar.Name = "btCancelar";
            this.btCancelar.Size = new System.Drawing.Size(75, 23);
            this.btCancelar.TabIndex = 1;
            this.btCancelar.Text = "&Cancelar";
            this.btCancelar.UseVisualStyleBackColor = true;
            // 
            // btSalvar
            // 
            this.btSalvar.Location = new System.Drawing.Point(639, 10);
            this.btSalvar.Margin = new System.Windows.Forms.Padding(3, 10, 0, 0);
            this.btSalvar.Name = "btSalvar";
            this.btSalvar.Size = new System.Drawing.Size(75, 23);
            this.btSalvar.TabIndex = 0;
            this.btSalvar.Text = "&Salvar";
            this.btSalvar.UseVisualStyleBackColor = true;
            this.btSalvar.Click += new System.EventHandler(this.btSalvar_Click);
            // 
            // lbTeclasDeAtalho
            // 
            this.lbTeclasDeAtalho.AutoSize = true;
            this.lbTeclasDeAtalho.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTeclasDeAtalho.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), 0);
            this.lbTeclasDeAtalho.Location = new System.Drawing.Point(3, 429);
            this.lbTeclasDeAtalho.Name = "lbTeclasDeAtalho";
            this.lbTeclasDeAtalho.Size = new System.Drawing.Size(312, 11);
            this.lbTeclasDeAtalho.TabIndex = 1;
            this.lbTeclasDeAtalho.Text = "Utilize DEL para remover da lista os materiais que não deseja retirar agora";
            // 
            // movimentoBindingSource
            // 
            this.movimentoBindingSource.DataSource = typeof(PelviZa.ViewModels.RetiradaDeMaterialViewModel.Detalhe);
            // 
            // ckRecibo
            // 
            this.ckRecibo.AutoSize = true;
            this.ckRecibo.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ckRecibo.Location = new System.Drawing.Point(682, 431);
            this.ckRecibo.Name = "ckRecibo";
            this.ckRecibo.Size = new System.Drawing.Size(85, 17);
            this.ckRecibo.TabIndex = 2;
            this.ckRecibo.Text = "Gerar recibo";
            this.ckRecibo.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(3, 46);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(99, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Data da retirada: *";
            // 
            // tbData
            // 
            this.tbData.Location = new System.Drawing.Point(108, 42);
            this.tbData.Name = "tbData";
            this.tbData.Size = new System.Drawing.Size(104, 21);
            this.tbData.TabIndex = 2;
            // 
            // gridMovimentos
            // 
            this.gridMovimentos.AllowUserToAddRows = false;
            this.gridMovimentos.AllowUserToDeleteRows = false;
            this.gridMovimentos.AllowUserToResizeColumns = false;
            this.gridMovimentos.AllowUserToResizeRows = false;
            this.gridMovimentos.AutoGenerateColumns = false;
            this.gridMovimentos.BackgroundColor = System.Drawing.Color.White;
            this.gridMovimentos.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridMovimentos.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridMovimentos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.gridMovimentos.ColumnHeadersHeight = 48;
            this.gridMovimentos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridMovimentos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IdItem,
            this.NomeDoItem,
            this.EnderecoDeEstoque,
            this.IsEntregaDireta,
            this.DescricaoDaPesagem,
            this.NomeDaUnidade,
            this.Quantidade});
            this.gridMovimentos.DataSource = this.movimentoBindingSource;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.MenuHighlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridMovimentos.DefaultCellStyle = dataGridViewCellStyle6;
            this.gridMovimentos.GridColor = System.Drawing.SystemColors.ControlLight;
            this.gridMovimentos.Location = new System.Drawing.Point(3, 12);
            this.gridMovimentos.Margin = new System.Windows.Forms.Padding(0);
            this.gridMovimentos.MultiSelect = false;
            this.gridMovimentos.Name = "gridMovimentos";
            this.gridMovimentos.RowHeadersVisible = false;
            this.gridMovimentos.RowHeadersWidth = 16;
            this.gridMovimentos.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gridMovimentos.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridMovimentos.RowTemplate.Height = 18;
            this.gridMovimentos.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.gridMovimentos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gridMovimentos.ShowCellToolTips = false;
            this.gridMovimentos.ShowEditingIcon = false;
            this.gridMovimentos.Size = new System.Drawing.Size(764, 410);
            this.gridMovimentos.TabIndex = 0;
            this.gridMovimentos.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridMovimentos_CellDoubleClick);
            this.gridMovimentos.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.gridMovimentos_DataError);
            this.gridMovimentos.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridMovimentos_KeyUp);
            this.gridMovimentos.Leave += new System.EventHandler(this.gridMovimentos_Leave);
            // 
            // panelExterno
            // 
            this.panelExterno.AutoSize = true;
            this.panelExterno.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelExterno.ColumnCount = 1;
            this.panelExterno.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelExterno.Controls.Add(this.panelBotoes, 0, 1);
            this.panelExterno.Controls.Add(this.panelDados, 0, 0);
            this.panelExterno.Location = new System.Drawing.Point(0, 0);
            this.panelExterno.Margin = new System.Windows.Forms.Padding(0);
            this.panelExterno.Name = "panelExterno";
            this.panelExterno.Padding = new System.Windows.Forms.Padding(10);
            this.panelExterno.RowCount = 2;
            this.panelExterno.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelExterno.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.panelExterno.Size = new System.Drawing.Size(812, 597);
            this.panelExterno.TabIndex = 0;
            // 
            // panelBotoes
            // 
            this.panelBotoes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBotoes.Controls.Add(this.btCancelar);
            this.panelBotoes.Controls.Add(this.btSalvar);
            this.panelBotoes.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.panelBotoes.Location = new System.Drawing.Point(10, 554);
            this.panelBotoes.Margin = new System.Windows.Forms.Padding(0);
            this.panelBotoes.Name = "panelBotoes";
            this.panelBotoes.Size = new System.Drawing.Size(792, 33);
            this.panelBotoes.TabIndex = 1;
            // 
            // panelDados
            // 
            this.panelDados.AutoSize = true;
            this.panelDados.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelDados.BackColor = System.Drawing.Color.White;
            this.panelDados.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelDados.Controls.Add(this.panelLayout);
            this.panelDados.Location = new System.Drawing.Point(10, 10);
            this.panelDados.Margin = new System.Windows.Forms.Padding(0);
            this.panelDados.Name = "panelDados";
            this.panelDados.Padding = new System.Windows.Forms.Padding(10);
            this.panelDados.Size = new System.Drawing.Size(792, 544);
            this.panelDados.TabIndex = 0;
            // 
            // panelLayout
            // 
            this.panelLayout.AutoSize = true;
            this.panelLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            // A third, empty column: Mono sizes the columns without a control that spans into the
            // last one, which cut the materials panel down to the date's width.
            this.panelLayout.ColumnCount = 3;
            this.panelLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.panelLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.panelLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.panelLayout.Controls.Add(this.panelMovimentos, 0, 2);
            this.panelLayout.Controls.Add(this.tbData, 1, 1);
            this.panelLayout.Controls.Add(this.lbIdRequisicao, 1, 0);
            this.panelLayout.Controls.Add(this.label4, 0, 1);
            this.panelLayout.Location = new System.Drawing.Point(10, 10);
            this.panelLayout.Margin = new System.Windows.Forms.Padding(0);
            this.panelLayout.Name = "panelLayout";
            this.panelLayout.RowCount = 3;
            this.panelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelLayout.Size = new System.Drawing.Size(770, 522);
            this.panelLayout.TabIndex = 0;
            // 
            // panelMovimentos
            // 
            this.panelLayout.SetColumnSpan(this.panelMovimentos, 2);
            this.panelMovimentos.Controls.Add(this.lbTeclasDeAtalho);
            this.panelMovimentos.Controls.Add(this.gridMovimentos);
            this.panelMovimentos.Controls.Add(this.ckRecibo);
            this.panelMovimentos.Location = new System.Drawing.Point(0, 66);
            this.panelMovimentos.Margin = new System.Windows.Forms.Padding(0);
            this.panelMovimentos.Name = "panelMovimentos";
            this.panelMovimentos.Size = new System.Drawing.Size(770, 456);
            this.panelMovimentos.TabIndex = 3;
            // 
            // lbIdRequisicao
            // 
            this.lbIdRequisicao.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbIdRequisicao.AutoSize = true;
            this.lbIdRequisicao.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbIdRequisicao.ForeColor = System.Drawing.Color.Black;
            this.lbIdRequisicao.Location = new System.Drawing.Point(668, 6);
            this.lbIdRequisicao.Margin = new System.Windows.Forms.Padding(3, 6, 3, 20);
            this.lbIdRequisicao.Name = "lbIdRequisicao";
            this.lbIdRequisicao.Size = new System.Drawing.Size(99, 13);
            this.lbIdRequisicao.TabIndex = 0;
            this.lbIdRequisicao.Text = "Requisição 0000";
            // 
            // IdItem
            // 
            this.IdItem.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.IdItem.DataPropertyName = "IdItem";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.IdItem.DefaultCellStyle = dataGridViewCellStyle7;
            this.IdItem.HeaderText = "Código";
            this.IdItem.Name = "IdItem";
            this.IdItem.ReadOnly = true;
            this.IdItem.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.IdItem.Width = 46;
            // 
            // NomeDoItem
            // 
            this.NomeDoItem.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.NomeDoItem.DataPropertyName = "NomeDoItem";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.NomeDoItem.DefaultCellStyle = dataGridViewCellStyle9;
            this.NomeDoItem.HeaderText = "Nome";
            this.NomeDoItem.Name = "NomeDoItem";
            this.NomeDoItem.ReadOnly = true;
            this.NomeDoItem.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // EnderecoDeEstoque
            // 
            this.EnderecoDeEstoque.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.EnderecoDeEstoque.DataPropertyName = "EnderecoDeEstoque";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.EnderecoDeEstoque.DefaultCellStyle = dataGridViewCellStyle12;
            this.EnderecoDeEstoque.HeaderText = "Endereço";
            this.EnderecoDeEstoque.Name = "EnderecoDeEstoque";
            this.EnderecoDeEstoque.ReadOnly = true;
            this.EnderecoDeEstoque.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // IsEntregaDireta
            // 
            this.IsEntregaDireta.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.IsEntregaDireta.DataPropertyName = "IsEntregaDireta";
            this.IsEntregaDireta.HeaderText = "Entrega Direta";
            this.IsEntregaDireta.Name = "IsEntregaDireta";
            this.IsEntregaDireta.Width = 75;
            // 
            // DescricaoDaPesagem
            // 
            this.DescricaoDaPesagem.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.DescricaoDaPesagem.DataPropertyName = "DescricaoDaPesagem";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.DescricaoDaPesagem.DefaultCellStyle = dataGridViewCellStyle13;
            this.DescricaoDaPesagem.HeaderText = "Ticket de Pesagem";
            this.DescricaoDaPesagem.Name = "DescricaoDaPesagem";
            this.DescricaoDaPesagem.ReadOnly = true;
            this.DescricaoDaPesagem.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DescricaoDaPesagem.Width = 92;
            // 
            // NomeDaUnidade
            // 
            this.NomeDaUnidade.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.NomeDaUnidade.DataPropertyName = "NomeDaUnidade";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.NomeDaUnidade.DefaultCellStyle = dataGridViewCellStyle15;
            this.NomeDaUnidade.HeaderText = "Unidade";
            this.NomeDaUnidade.Name = "NomeDaUnidade";
            this.NomeDaUnidade.ReadOnly = true;
            this.NomeDaUnidade.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.NomeDaUnidade.Width = 52;
            // 
            // Quantidade
            // 
            this.Quantidade.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Quantidade.DataPropertyName = "Quantidade";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle16.Format = "N4";
            dataGridViewCellStyle16.NullValue = null;
            this.Quantidade.DefaultCellStyle = dataGridViewCellStyle16;
            this.Quantidade.HeaderText = "Quantidade";
            this.Quantidade.Name = "Quantidade";
            this.Quantidade.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Quantidade.Width = 120;
            // 
            // RetiradaDeMaterialView
            // 
            this.AcceptButton = this.btSalvar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.btCancelar;
            this.ClientSize = new System.Drawing.Size(813, 597);
            this.Controls.Add(this.panelExterno);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RetiradaDeMaterialView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "042 - Retirada de materiais";
            this.Load += new System.EventHandler(this.view_Load);
            this.Shown += new System.EventHandler(this.view_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.movimentoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridMovimentos)).EndInit();
            this.panelExterno.ResumeLayout(false);
            this.panelExterno.PerformLayout();
            this.panelBotoes.ResumeLayout(false);
            this.panelDados.ResumeLayout(false);
            this.panelDados.PerformLayout();
            this.panelLayout.ResumeLayout(false);
            this.panelLayout.PerformLayout();
            this.panelMovimentos.ResumeLayout(false);
            this.panelMovimentos.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
