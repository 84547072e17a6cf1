/*
 * Runs a modal WinForms dialog for editing one material requisition, with every piece of state
 * held in a RequisicaoDeMaterialViewModel that the constructor creates from this view and the DTO.
 * On Load it fills the lookups, the requester combo and both grids from the view model's lists. It
 * then binds field values and visibility flags to view-model properties, and finally enables the
 * material links from permission flags. Clicks and grid shortcuts are forwarded to the view model,
 * with the selected row index where a row is needed. The view model calls back through
 * SelecionaOrdensDeServico and EditaItem to open child dialogs, and both grids drop their
 * selection after each change.
 */
using DataTransfer.DTO;
using DataTransfer.Proxy;
using Facilities.classes;
using GRBase.generico;
using PelviZa.Interfaces;
using PelviZa.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PelviZa.Views
{
    public class RequisicaoDeMaterialView : GenericFormModal, IRequisicaoDeMaterialView
    {
        /// <summary>
        /// Created in the constructor after InitializeComponent and never replaced; the bindings
        /// and grid sources all point at it, so its properties are the form's data.
        /// </summary>
        private readonly RequisicaoDeMaterialViewModel viewModel;
        /// <summary>
        /// Owns the binding sources and the tooltip created in InitializeComponent, and Dispose
        /// releases them.
        /// </summary>
        private IContainer components;
        private Label label4;
        private Label label3;
        private DataGridView gridOrdens;
        private DataGridView gridItens;
        private Button btCancelar;
        private Button btSalvar;
        private TextBox tbObservacoes;
        private Label lbCentroDeCusto;
        /// <summary>
        /// Set as grid sources in InitializeComponent, but AtribuiDataSources replaces each grid's
        /// DataSource with a view-model list on Load.
        /// </summary>
        private BindingSource itensBindingSource;
        private BindingSource ordensBindingSource;
        private Label lbAnoAgricola;
        private ToolTip toolTip;
        private DataGridViewTextBoxColumn idItemDeEstoqueDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn nomeDoItemDeEstoqueDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn EnderecoDeEstoque;
        private DataGridViewTextBoxColumn abreviaturaDaUnidadeDeMedidaDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn quantidadeDataGridViewTextBoxColumn;
        private ComboBox cbNomeRequisitante;
        private TableLayoutPanel panelExterno;
        private FlowLayoutPanel panelBotoes;
        private Panel panelDados;
        private TableLayoutPanel panelLayout;
        private Panel panelObservacoes;
        private Panel panelItens;
        private Panel panelOrdens;
        private Label label2;
        private Label lbExcluirOrdem;
        private Label lbIncluirOrdens;
        private Label lbAlterarMaterial;
        private Label lbExcluirMaterial;
        private Label lbIncluirMaterial;
        private Label label5;
        private Label label1;
        private GRBase.components.DateTextBox tbDataDeEmissao;
        private Label lbIdRequisicao;
        private Label label7;
        private DataGridViewTextBoxColumn idOrdemDeServicoDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn dataDeEmissaoDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn nomeDaCulturaDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn CodigosDosTalhoes;
        private DataGridViewTextBoxColumn situacaoDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn areaTotalDataGridViewTextBoxColumn;
        private GRBase.components.LookupTextBox lookupAnoAgricola;
        private GRBase.components.LookupTextBox lookupCentroDeCusto;
        private GRBase.components.LookupTextBox lookupLocalDeArmazenagem;
        private Label lbRotuloNumeroOS;
        private TextBox tbNumeroOS;
        private FlowLayoutPanel panelCentroDeCustos;
        private PictureBox btDesvincularCentroDeCusto;

        public RequisicaoDeMaterialView(RequisicaoDeMaterialDTO requisicao)
        {
            InitializeComponent();
            // Receives this form as its view interface; no data reaches the controls until the
            // Load handler runs.
            viewModel = new RequisicaoDeMaterialViewModel(this, requisicao);
        }

        public override void AtribuiDataSources()
        {
            lookupAnoAgricola.DataSource = viewModel.AnosAgricolas;
            lookupLocalDeArmazenagem.DataSource = viewModel.LocaisDeArmazenagem;
            lookupCentroDeCusto.DataSource = viewModel.CentrosDeCustos;
            // AddRange appends, so a second call would list every requester name twice.
            cbNomeRequisitante.Items.AddRange(viewModel.NomesDeRequisitantes.ToArray());
            gridOrdens.DataSource = viewModel.Ordens;
            gridItens.DataSource = viewModel.Itens;
        }

        public override void AtribuiDataBindings()
        {
            lbIdRequisicao.DataBindings.Add("Text", viewModel, "IdRequisicao");

            // With formatting on and OnPropertyChanged, each edit to the date text is written back
            // to the view model at once, not on leaving the field.
            tbDataDeEmissao.TextBox.DataBindings.Add("Text", viewModel, "DataDeEmissao", true,
                DataSourceUpdateMode.OnPropertyChanged);

            cbNomeRequisitante.DataBindings.Add("Text", viewModel, "NomeRequisitante");

            lookupAnoAgricola.DataBindings.Add("SelectedId", viewModel, "IdAnoAgricola", true,
                DataSourceUpdateMode.OnPropertyChanged);

            // Never stops the display text from writing back: the chosen record flows only through
            // SelectedId, while the view model supplies the name shown.
            lookupAnoAgricola.TextBox.DataBindings.Add("Text", viewModel, "NomeDoAnoAgricola", true,
                DataSourceUpdateMode.Never);

            lookupLocalDeArmazenagem.DataBindings.Add("SelectedId", viewModel, "IdLocalDeArmazenagem", true,
                DataSourceUpdateMode.OnPropertyChanged);

            lookupLocalDeArmazenagem.TextBox.DataBindings.Add("Text", viewModel, "NomeDoLocalDeArmazenagem", true,
                DataSourceUpdateMode.Never);

            lookupCentroDeCusto.DataBindings.Add("SelectedId", viewModel, "IdCentroDeCusto", true,
                DataSourceUpdateMode.OnPropertyChanged);

            lookupCentroDeCusto.TextBox.DataBindings.Add("Text", viewModel, "NomeDoCentroDeCusto", true,
                DataSourceUpdateMode.Never);

            tbObservacoes.DataBindings.Add("Text", viewModel, "Observacao", true, 
                DataSourceUpdateMode.OnPropertyChanged);

            tbNumeroOS.DataBindings.Add("Text", viewModel, "NumeroOS", true,
                DataSourceUpdateMode.OnPropertyChanged);

            lbRotuloNumeroOS.DataBindings.Add("Text", viewModel, "RotuloNumeroOS", true,
                DataSourceUpdateMode.OnPropertyChanged);

            // These flags decide which optional fields and whether the orders panel appear, so the
            // form's layout follows the view model's state.
            lbIdRequisicao.DataBindings.Add("Visible", viewModel, "IsIdRequisicaoVisivel");
            
            lbCentroDeCusto.DataBindings.Add("Visible", viewModel, "IsCentroDeCustoVisivel");

            lbAnoAgricola.DataBindings.Add("Visible", viewModel, "IsAnoVisivel");

            lookupAnoAgricola.DataBindings.Add("Visible", viewModel, "IsAnoVisivel");

            lookupCentroDeCusto.DataBindings.Add("Visible", viewModel, "IsCentroDeCustoVisivel");

            panelOrdens.DataBindings.Add("Visible", viewModel, "IsOrdensVisiveis");
        }

        public override void AtribuiPermissoes()
        {
            // Read once and not bound, so a later change in the view model's permissions does not
            // update these links.
            lbIncluirMaterial.Enabled = viewModel.IsInclusaoDeMateriaisPermitida;
            lbAlterarMaterial.Enabled = viewModel.IsAlteracaoDeMateriaisPermitida;
            lbExcluirMaterial.Enabled = viewModel.IsExclusaoDeMateriaisPermitida;
        }

        /// <summary>
        /// Returns null when the selection dialog closes with anything other than OK, otherwise the
        /// dialog's selected orders.
        /// </summary>
        public List<OrdemDeServicoProxy> SelecionaOrdensDeServico(List<OrdemDeServicoProxy> ordens)
        {
            using (var form = new GRBase.selecao.FSelecionaOrdemDeServico(ordens, true))
            {
                form.ShowDialog();

                return form.DialogResult != DialogResult.OK ? null : form.OrdensSelecionadas;
            }
        }

        /// <summary>
        /// True only when the item dialog closes with OK; the caller decides what to do with the
        /// edited item.
        /// </summary>
        public bool EditaItem(RequisicaoDeMaterialDTO.Item item, RequisicaoDeMaterialDTO requisicao)
        {
            using (var form = new ItemDeRequisicaoDeMaterialView(item, requisicao))
                return form.ShowDialog() == DialogResult.OK;
        }

        /// <summary>
        /// Data sources go in before bindings so the bound lookups already hold their lists, and
        /// permissions come last.
        /// </summary>
        private void RequisicaoDeMaterialView_Load(object sender, EventArgs e)
        {
            AtribuiDataSources();
            AtribuiDataBindings();
            AtribuiPermissoes();
        }

        /// <summary>
        /// Runs after the form is displayed and clears the row selection the grids make when first
        /// bound.
        /// </summary>
        private void RequisicaoDeMaterialView_Shown(object sender, EventArgs e)
        {
            gridOrdens.ClearSelection();
            gridItens.ClearSelection();
        }

        private void btSalvar_Click(object sender, EventArgs e)
        {
            // btSalvar has no DialogResult, so whether the form closes after saving is left to the
            // view model.
            viewModel.SalvaRequisicao();
        }

        private void lbIncluirOrdens_Click(object sender, EventArgs e)
        {
            viewModel.IncluiOrdens();
            gridOrdens.ClearSelection();
            gridItens.ClearSelection();
        }

        private void lbExcluirOrdem_Click(object sender, EventArgs e)
        {
            // Passes the position of the selected order row; the grids allow one selected row at a
            // time because MultiSelect is off.
            viewModel.ExcluiOrdem(DataGridFacilities.SelectedIndex(gridOrdens));
            gridOrdens.ClearSelection();
            gridItens.ClearSelection();
        }

        private void lbIncluirMaterial_Click(object sender, EventArgs e)
        {
            viewModel.IncluiMaterial();
            gridItens.ClearSelection();
        }

        private void lbAlterarMaterial_Click(object sender, EventArgs e)
        {
            viewModel.AlteraMaterial(DataGridFacilities.SelectedIndex(gridItens));
            gridItens.ClearSelection();
        }

        private void lbExcluirMaterial_Click(object sender, EventArgs e)
        {
            viewModel.ExcluiMaterial(DataGridFacilities.SelectedIndex(gridItens));
            gridItens.ClearSelection();
        }

        /// <summary>
        /// Delete without modifiers, Insert and F2 mirror the three material links, and each key
        /// works only while its link is enabled, so the permission flags gate the keyboard too.
        /// </summary>
        private void gridItens_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && e.Modifiers == Keys.None && lbExcluirMaterial.Enabled)
            {
                lbExcluirMaterial_Click(lbExcluirMaterial, null);
            }
            else if (e.KeyCode == Keys.Insert && lbIncluirMaterial.Enabled)
            {
                lbIncluirMaterial_Click(lbIncluirMaterial, null);
            }
            else if(e.KeyCode == Keys.F2 && lbAlterarMaterial.Enabled)
            {
                lbAlterarMaterial_Click(lbAlterarMaterial, null);
            }
        }

        /// <summary>
        /// A double-click edits the selected material, subject to the same permission as the
        /// Alterar link.
        /// </summary>
        private void gridItens_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (lbAlterarMaterial.Enabled)
            {
                lbAlterarMaterial_Click(lbAlterarMaterial, null);
            }
        }

        /// <summary>
        /// No Enabled check here because AtribuiPermissoes never disables the order links; F6 opens
        /// the order selection.
        /// </summary>
        private void gridOrdens_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && e.Modifiers == Keys.None)
            {
                lbExcluirOrdem_Click(lbExcluirOrdem, null);
            }
            else if (e.KeyCode == Keys.F6)
            {
                lbIncluirOrdens_Click(lbIncluirOrdens, null);
            }
        }

        private void btDesvincularCentroDeCusto_Click(object sender, EventArgs e)
        {
            // Clearing the cost-center link is done entirely by the view model, and the bound
            // lookup shows the result.
            viewModel.DesvinculaCentroDeCusto();
        }

        /// <summary>
        /// Disposes the container-owned components before the base form cleans up its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btSalvar = new System.Windows.Forms.Button();
            this.btCancelar = new System.Windows.Forms.Button();
            this.lbCentroDeCusto = new System.Windows.Forms.Label();
            this.tbObservacoes = new System.Windows.Forms.TextBox();
            this.gridItens = new System.Windows.Forms.DataGridView();
            this.idItemDeEstoqueDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nomeDoItemDeEstoqueDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EnderecoDeEstoque = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.abreviaturaDaUnidadeDeMedidaDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.quantidadeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itensBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridOrdens = new System.Windows.Forms.DataGridView();
            this.idOrdemDeServicoDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataDeEmissaoDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nomeDaCulturaDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CodigosDosTalhoes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.situacaoDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.areaTotalDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ordensBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lbAnoAgricola = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btDesvincularCentroDeCusto = new System.Windows.Forms.PictureBox();
            this.cbNomeRequisitante = new System.Windows.Forms.ComboBox();
            this.panelExterno = new System.Windows.Forms.TableLayoutPanel();
            this.panelBotoes = new System.Windows.Forms.FlowLayoutPanel();
            this.panelDados = new System.Windows.Forms.Panel();
            this.panelLayout = new System.Windows.Forms.TableLayoutPanel();
            this.tbDataDeEmissao = new GRBase.components.DateTextBox();
            this.lbIdRequisicao = new System.Windows.Forms.Label();
            this.tbNumeroOS = new System.Windows.Forms.TextBox();
            this.lbRotuloNumeroOS = new System.Windows.Forms.Label();
            this.lookupLocalDeArmazenagem = new GRBase.components.LookupTextBox();
            this.lookupAnoAgricola = new GRBase.components.LookupTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.panelOrdens = new System.Windows.Forms.Panel();
            this.lbExcluirOrdem = new System.Windows.Forms.Label();
            this.lbIncluirOrdens = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panelItens = new System.Windows.Forms.Panel();
            this.lbAlterarMaterial = new System.Windows.Forms.Label();
            this.lbExcluirMaterial = new System.Windows.Forms.Label();
            this.lbIncluirMaterial = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.panelObservacoes = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panelCentroDeCustos = new System.Windows.Forms.FlowLayoutPanel();
            this.lookupCentroDeCusto = new GRBase.components.LookupTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.gridItens)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itensBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridOrdens)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ordensBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btDesvincularCentroDeCusto)).BeginInit();
            this.panelExterno.SuspendLayout();
            this.panelBotoes.SuspendLayout();
            this.panelDados.SuspendLayout();
            this.panelLayout.SuspendLayout();
            this.panelOrdens.SuspendLayout();
            this.panelItens.SuspendLayout();
            this.panelObservacoes.SuspendLayout();
            this.panelCentroDeCustos.SuspendLayout();
            this.SuspendLayout();
            // 
            // btSalvar
            // 
            this.btSalvar.Location = new System.Drawing.Point(645, 10);
            this.btSalvar.Margin = new System.Windows.Forms.Padding(3, 10, 0, 0);
            this.btSalvar.Name = "btSalvar";
            this.btSalvar.Size = new System.Drawing.Size(75, 23);
            this.btSalvar.TabIndex = 0;
            this.btSalvar.Text = "&Salvar";
            this.btSalvar.UseVisualStyleBackColor = true;
            this.btSalvar.Click += new System.EventHandler(this.btSalvar_Click);
            // 
            // btCancelar
            // 
            this.btCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancelar.Location = new System.Drawing.Point(723, 10);
            this.btCancelar.Margin = new System.Windows.Forms.Padding(3, 10, 0, 0);
            this.btCancelar.Name = "btCancelar";
            this.btCancelar.Size = new System.Drawing.Size(75, 23);
            this.btCancelar.TabIndex = 1;
            this.btCancelar.Text = "&Cancelar";
            this.btCancelar.UseVisualStyleBackColor = true;
            // 
            // lbCentroDeCusto
            // 
            this.lbCentroDeCusto.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbCentroDeCusto.AutoSize = true;
            this.lbCentroDeCusto.ForeColor = System.Drawing.Color.Black;
            this.lbCentroDeCusto.Location = new System.Drawing.Point(3, 169);
            this.lbCentroDeCusto.Name = "lbCentroDeCusto";
            this.lbCentroDeCusto.Size = new System.Drawing.Size(93, 13);
            this.lbCentroDeCusto.TabIndex = 11;
            this.lbCentroDeCusto.Text = "Centro de custos:";
            // 
            // tbObservacoes
            // 
            this.tbObservacoes.AcceptsReturn = true;
            this.tbObservacoes.Location = new System.Drawing.Point(6, 40);
            this.tbObservacoes.MaxLength = 1000;
            this.tbObservacoes.Multiline = true;
            this.tbObservacoes.Name = "tbObservacoes";
            this.tbObservacoes.Size = new System.Drawing.Size(760, 45);
            this.tbObservacoes.TabIndex = 1;
            // 
            // gridItens
            // 
            this.gridItens.AllowUserToAddRows = false;
            this.gridItens.AllowUserToDeleteRows = false;
            this.gridItens.AllowUserToResizeColumns = false;
            this.gridItens.AllowUserToResizeRows = false;
            this.gridItens.AutoGenerateColumns = false;
            this.gridItens.BackgroundColor = System.Drawing.Color.White;
            this.gridItens.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridItens.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleVertical;
            this.gridItens.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridItens.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridItens.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridItens.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.idItemDeEstoqueDataGridViewTextBoxColumn,
            this.nomeDoItemDeEstoqueDataGridViewTextBoxColumn,
            this.EnderecoDeEstoque,
            this.abreviaturaDaUnidadeDeMedidaDataGridViewTextBoxColumn,
            this.quantidadeDataGridViewTextBoxColumn});
            this.gridItens.DataSource = this.itensBindingSource;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.MenuHighlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridItens.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridItens.GridColor = System.Drawing.SystemColors.ControlLight;
            this.gridItens.Location = new System.Drawing.Point(6, 40);
            this.gridItens.Margin = new System.Windows.Forms.Padding(0);
            this.gridItens.MultiSelect = false;
            this.gridItens.Name = "gridItens";
            this.gridItens.ReadOnly = true;
            this.gridItens.RowHeadersVisible = false;
            this.gridItens.RowHeadersWidth = 16;
            this.gridItens.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gridItens.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridItens.RowTemplate.Height = 18;
            this.gridItens.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.gridItens.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridItens.ShowCellToolTips = false;
            this.gridItens.ShowEditingIcon = false;
            this.gridItens.Size = new System.Drawing.Size(760, 150);
            this.gridItens.TabIndex = 4;
            this.gridItens.TabStop = false;
            this.gridItens.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridItens_KeyUp);
            this.gridItens.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.gridItens_MouseDoubleClick);
            // 
            // idItemDeEstoqueDataGridViewTextBoxColumn
            // 
            this.idItemDeEstoqueDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.idItemDeEstoqueDataGridViewTextBoxColumn.DataPropertyName = "IdItemDeEstoque";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.idItemDeEstoqueDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.idItemDeEstoqueDataGridViewTextBoxColumn.HeaderText = "Código";
            this.idItemDeEstoqueDataGridViewTextBoxColumn.Name = "idItemDeEstoqueDataGridViewTextBoxColumn";
            this.idItemDeEstoqueDataGridViewTextBoxColumn.ReadOnly = true;
            this.idItemDeEstoqueDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.idItemDeEstoqueDataGridViewTextBoxColumn.Width = 80;
            // 
            // nomeDoItemDeEstoqueDataGridViewTextBoxColumn
            // 
            this.nomeDoItemDeEstoqueDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.nomeDoItemDeEstoqueDataGridViewTextBoxColumn.DataPropertyName = "NomeDoItemDeEstoque";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.nomeDoItemDeEstoqueDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.nomeDoItemDeEstoqueDataGridViewTextBoxColumn.HeaderText = "Nome";
            this.nomeDoItemDeEstoqueDataGridViewTextBoxColumn.Name = "nomeDoItemDeEstoqueDataGridViewTextBoxColumn";
            this.nomeDoItemDeEstoqueDataGridViewTextBoxColumn.ReadOnly = true;
            this.nomeDoItemDeEstoqueDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // EnderecoDeEstoque
            // 
            this.EnderecoDeEstoque.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.EnderecoDeEstoque.DataPropertyName = "EnderecoDeEstoque";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.EnderecoDeEstoque.DefaultCellStyle = dataGridViewCellStyle5;
            this.EnderecoDeEstoque.HeaderText = "Endereço";
            this.EnderecoDeEstoque.Name = "EnderecoDeEstoque";
            this.EnderecoDeEstoque.ReadOnly = true;
            this.EnderecoDeEstoque.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // abreviaturaDaUnidadeDeMedidaDataGridViewTextBoxColumn
            // 
            this.abreviaturaDaUnidadeDeMedidaDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.abreviaturaDaUnidadeDeMedidaDataGridViewTextBoxColumn.DataPropertyName = "AbreviaturaDaUnidadeDeMedida";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.abreviaturaDaUnidadeDeMedidaDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle6;
            this.abreviaturaDaUnidadeDeMedidaDataGridViewTextBoxColumn.HeaderText = "Unidade";
            this.abreviaturaDaUnidadeDeMedidaDataGridViewTextBoxColumn.Name = "abreviaturaDaUnidadeDeMedidaDataGridViewTextBoxColumn";
            this.abreviaturaDaUnidadeDeMedidaDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // quantidadeDataGridViewTextBoxColumn
            // 
            this.quantidadeDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.quantidadeDataGridViewTextBoxColumn.DataPropertyName = "Quantidade";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "N4";
            dataGridViewCellStyle7.NullValue = null;
            this.quantidadeDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle7;
            this.quantidadeDataGridViewTextBoxColumn.HeaderText = "Quantidade";
            this.quantidadeDataGridViewTextBoxColumn.Name = "quantidadeDataGridViewTextBoxColumn";
            this.quantidadeDataGridViewTextBoxColumn.ReadOnly = true;
            this.quantidadeDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.quantidadeDataGridViewTextBoxColumn.Width = 150;
            // 
            // itensBindingSource
            // 
            this.itensBindingSource.DataSource = typeof(PelviZa.ViewModels.RequisicaoDeMaterialViewModel.Item);
            // 
            // gridOrdens
            // 
            this.gridOrdens.AllowUserToAddRows = false;
            this.gridOrdens.AllowUserToDeleteRows = false;
            this.gridOrdens.AllowUserToResizeColumns = false;
            this.gridOrdens.AllowUserToResizeRows = false;
            this.gridOrdens.AutoGenerateColumns = false;
            this.gridOrdens.BackgroundColor = System.Drawing.Color.White;
            this.gridOrdens.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridOrdens.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleVertical;
            this.gridOrdens.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridOrdens.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.gridOrdens.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridOrdens.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.idOrdemDeServicoDataGridViewTextBoxColumn,
            this.dataDeEmissaoDataGridViewTextBoxColumn,
            this.nomeDaCulturaDataGridViewTextBoxColumn,
            this.CodigosDosTalhoes,
            this.situacaoDataGridViewTextBoxColumn,
            this.areaTotalDataGridViewTextBoxColumn});
            this.gridOrdens.DataSource = this.ordensBindingSource;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.MenuHighlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridOrdens.DefaultCellStyle = dataGridViewCellStyle9;
            this.gridOrdens.GridColor = System.Drawing.SystemColors.ControlLight;
            this.gridOrdens.Location = new System.Drawing.Point(6, 40);
            this.gridOrdens.Margin = new System.Windows.Forms.Padding(0);
            this.gridOrdens.MultiSelect = false;
            this.gridOrdens.Name = "gridOrdens";
            this.gridOrdens.RowHeadersVisible = false;
            this.gridOrdens.RowHeadersWidth = 16;
            this.gridOrdens.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gridOrdens.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridOrdens.RowTemplate.Height = 18;
            this.gridOrdens.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.gridOrdens.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridOrdens.ShowCellToolTips = false;
            this.gridOrdens.ShowEditingIcon = false;
            this.gridOrdens.Size = new System.Drawing.Size(760, 79);
            this.gridOrdens.TabIndex = 3;
            this.gridOrdens.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridOrdens_KeyUp);
            // 
            // idOrdemDeServicoDataGridViewTextBoxColumn
            // 
            this.idOrdemDeServicoDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.idOrdemDeServicoDataGridViewTextBoxColumn.DataPropertyName = "IdOrdemDeServico";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.idOrdemDeServicoDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle10;
            this.idOrdemDeServicoDataGridViewTextBoxColumn.HeaderText = "Código";
            this.idOrdemDeServicoDataGridViewTextBoxColumn.Name = "idOrdemDeServicoDataGridViewTextBoxColumn";
            this.idOrdemDeServicoDataGridViewTextBoxColumn.ReadOnly = true;
            this.idOrdemDeServicoDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.idOrdemDeServicoDataGridViewTextBoxColumn.Width = 80;
            // 
            // dataDeEmissaoDataGridViewTextBoxColumn
            // 
            this.dataDeEmissaoDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataDeEmissaoDataGridViewTextBoxColumn.DataPropertyName = "DataDeEmissao";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle11.Format = "d";
            dataGridViewCellStyle11.NullValue = null;
            this.dataDeEmissaoDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle11;
            this.dataDeEmissaoDataGridViewTextBoxColumn.HeaderText = "Data de emissão";
            this.dataDeEmissaoDataGridViewTextBoxColumn.Name = "dataDeEmissaoDataGridViewTextBoxColumn";
            this.dataDeEmissaoDataGridViewTextBoxColumn.ReadOnly = true;
            this.dataDeEmissaoDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // nomeDaCulturaDataGridViewTextBoxColumn
            // 
            this.nomeDaCulturaDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.nomeDaCulturaDataGridViewTextBoxColumn.DataPropertyName = "NomeDaCultura";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.nomeDaCulturaDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle12;
            this.nomeDaCulturaDataGridViewTextBoxColumn.HeaderText = "Cultura";
            this.nomeDaCulturaDataGridViewTextBoxColumn.Name = "nomeDaCulturaDataGridViewTextBoxColumn";
            this.nomeDaCulturaDataGridViewTextBoxColumn.ReadOnly = true;
            this.nomeDaCulturaDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.nomeDaCulturaDataGridViewTextBoxColumn.Width = 48;
            // 
            // CodigosDosTalhoes
            // 
            this.CodigosDosTalhoes.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.CodigosDosTalhoes.DataPropertyName = "CodigosDosTalhoes";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.CodigosDosTalhoes.DefaultCellStyle = dataGridViewCellStyle13;
            this.CodigosDosTalhoes.HeaderText = "Talhões";
            this.CodigosDosTalhoes.Name = "CodigosDosTalhoes";
            this.CodigosDosTalhoes.ReadOnly = true;
            // 
            // situacaoDataGridViewTextBoxColumn
            // 
            this.situacaoDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.situacaoDataGridViewTextBoxColumn.DataPropertyName = "Situacao";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.situacaoDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle14;
            this.situacaoDataGridViewTextBoxColumn.HeaderText = "Situação";
            this.situacaoDataGridViewTextBoxColumn.Name = "situacaoDataGridViewTextBoxColumn";
            this.situacaoDataGridViewTextBoxColumn.ReadOnly = true;
            this.situacaoDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // areaTotalDataGridViewTextBoxColumn
            // 
            this.areaTotalDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.areaTotalDataGridViewTextBoxColumn.DataPropertyName = "AreaTotal";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle15.Format = "N2";
            dataGridViewCellStyle15.NullValue = null;
            this.areaTotalDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle15;
            this.areaTotalDataGridViewTextBoxColumn.HeaderText = "Área Total";
            this.areaTotalDataGridViewTextBoxColumn.Name = "areaTotalDataGridViewTextBoxColumn";
            this.areaTotalDataGridViewTextBoxColumn.ReadOnly = true;
            this.areaTotalDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.areaTotalDataGridViewTextBoxColumn.Width = 120;
            // 
            // ordensBindingSource
            // 
            this.ordensBindingSource.DataSource = typeof(PelviZa.ViewModels.RequisicaoDeMaterialViewModel.Ordem);
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(3, 86);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(129, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Local de armazenagem: *";
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(3, 59);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(122, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Nome do requisitante: *";
            // 
            // lbAnoAgricola
            // 
            this.lbAnoAgricola.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbAnoAgricola.AutoSize = true;
            this.lbAnoAgricola.ForeColor = System.Drawing.Color.Black;
            this.lbAnoAgricola.Location = new System.Drawing.Point(3, 113);
            this.lbAnoAgricola.Name = "lbAnoAgricola";
            this.lbAnoAgricola.Size = new System.Drawing.Size(82, 13);
            this.lbAnoAgricola.TabIndex = 7;
            this.lbAnoAgricola.Text = "Competência: *";
            // 
            // btDesvincularCentroDeCusto
            // 
            this.btDesvincularCentroDeCusto.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btDesvincularCentroDeCusto.BackColor = System.Drawing.Color.White;
            this.btDesvincularCentroDeCusto.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btDesvincularCentroDeCusto.Image = global::PelviZa.Properties.Resources.edit_clear;
            this.btDesvincularCentroDeCusto.Location = new System.Drawing.Point(618, 5);
            this.btDesvincularCentroDeCusto.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
            this.btDesvincularCentroDeCusto.Name = "btDesvincularCentroDeCusto";
            this.btDesvincularCentroDeCusto.Size = new System.Drawing.Size(17, 17);
            this.btDesvincularCentroDeCusto.TabIndex = 85;
            this.btDesvincularCentroDeCusto.TabStop = false;
            this.toolTip.SetToolTip(this.btDesvincularCentroDeCusto, "Desvincular");
            this.btDesvincularCentroDeCusto.Click += new System.EventHandler(this.btDesvincularCentroDeCusto_Click);
            // 
            // cbNomeRequisitante
            // 
            this.cbNomeRequisitante.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cbNomeRequisitante.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbNomeRequisitante.FormattingEnabled = true;
            this.cbNomeRequisitante.Location = new System.Drawing.Point(138, 55);
            this.cbNomeRequisitante.Name = "cbNomeRequisitante";
            this.cbNomeRequisitante.Size = new System.Drawing.Size(415, 21);
            this.cbNomeRequisitante.TabIndex = 4;
            // 
            // panelExterno
            // 
            this.panelExterno.AutoSize = true;
            this.panelExterno.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelExterno.ColumnCount = 1;
            this.panelExterno.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.panelExterno.Controls.Add(this.panelBotoes, 0, 1);
            this.panelExterno.Controls.Add(this.panelDados, 0, 0);
            this.panelExterno.Location = new System.Drawing.Point(0, 0);
            this.panelExterno.Margin = new System.Windows.Forms.Padding(0);
            this.panelExterno.Name = "panelExterno";
            this.panelExterno.Padding = new System.Windows.Forms.Padding(10);
            this.panelExterno.RowCount = 2;
            this.panelExterno.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelExterno.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.panelExterno.Size = new System.Drawing.Size(818, 687);
            this.panelExterno.TabIndex = 0;
            // 
            // panelBotoes
            // 
            this.panelBotoes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBotoes.AutoSize = true;
            this.panelBotoes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelBotoes.Controls.Add(this.btCancelar);
            this.panelBotoes.Controls.Add(this.btSalvar);
            this.panelBotoes.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.panelBotoes.Location = new System.Drawing.Point(10, 644);
            this.panelBotoes.Margin = new System.Windows.Forms.Padding(0);
            this.panelBotoes.Name = "panelBotoes";
            this.panelBotoes.Size = new System.Drawing.Size(798, 33);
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
            this.panelDados.Size = new System.Drawing.Size(798, 634);
            this.panelDados.TabIndex = 0;
            // 
            // panelLayout
            // 
            this.panelLayout.AutoSize = true;
            this.panelLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelLayout.ColumnCount = 2;
            this.panelLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.panelLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.panelLayout.Controls.Add(this.tbDataDeEmissao, 1, 1);
            this.panelLayout.Controls.Add(this.lbIdRequisicao, 1, 0);
            this.panelLayout.Controls.Add(this.tbNumeroOS, 1, 5);
            this.panelLayout.Controls.Add(this.lbRotuloNumeroOS, 0, 5);
            this.panelLayout.Controls.Add(this.lookupLocalDeArmazenagem, 1, 3);
            this.panelLayout.Controls.Add(this.lookupAnoAgricola, 1, 4);
            this.panelLayout.Controls.Add(this.label7, 0, 1);
            this.panelLayout.Controls.Add(this.label3, 0, 2);
            this.panelLayout.Controls.Add(this.cbNomeRequisitante, 1, 2);
            this.panelLayout.Controls.Add(this.lbAnoAgricola, 0, 4);
            this.panelLayout.Controls.Add(this.label4, 0, 3);
            this.panelLayout.Controls.Add(this.lbCentroDeCusto, 0, 6);
            this.panelLayout.Controls.Add(this.panelOrdens, 0, 7);
            this.panelLayout.Controls.Add(this.panelItens, 0, 8);
            this.panelLayout.Controls.Add(this.panelObservacoes, 0, 9);
            this.panelLayout.Controls.Add(this.panelCentroDeCustos, 1, 6);
            this.panelLayout.Location = new System.Drawing.Point(10, 10);
            this.panelLayout.Name = "panelLayout";
            this.panelLayout.RowCount = 10;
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
            this.panelLayout.Size = new System.Drawing.Size(773, 609);
            this.panelLayout.TabIndex = 0;
            // 
            // tbDataDeEmissao
            // 
            this.tbDataDeEmissao.Location = new System.Drawing.Point(138, 28);
            this.tbDataDeEmissao.Name = "tbDataDeEmissao";
            this.tbDataDeEmissao.Size = new System.Drawing.Size(104, 21);
            this.tbDataDeEmissao.TabIndex = 2;
            // 
            // lbIdRequisicao
            // 
            this.lbIdRequisicao.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbIdRequisicao.AutoSize = true;
            this.lbIdRequisicao.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbIdRequisicao.ForeColor = System.Drawing.Color.Black;
            this.lbIdRequisicao.Location = new System.Drawing.Point(671, 6);
            this.lbIdRequisicao.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.lbIdRequisicao.Name = "lbIdRequisicao";
            this.lbIdRequisicao.Size = new System.Drawing.Size(99, 13);
            this.lbIdRequisicao.TabIndex = 0;
            this.lbIdRequisicao.Text = "Requisição 0000";
            // 
            // tbNumeroOS
            // 
            this.tbNumeroOS.AcceptsReturn = true;
            this.tbNumeroOS.Location = new System.Drawing.Point(138, 136);
            this.tbNumeroOS.MaxLength = 20;
            this.tbNumeroOS.Multiline = true;
            this.tbNumeroOS.Name = "tbNumeroOS";
            this.tbNumeroOS.Size = new System.Drawing.Size(325, 23);
            this.tbNumeroOS.TabIndex = 10;
            this.tbNumeroOS.WordWrap = false;
            // 
            // lbRotuloNumeroOS
            // 
            this.lbRotuloNumeroOS.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbRotuloNumeroOS.AutoSize = true;
            this.lbRotuloNumeroOS.ForeColor = System.Drawing.Color.Black;
            this.lbRotuloNumeroOS.Location = new System.Drawing.Point(3, 141);
            this.lbRotuloNumeroOS.Name = "lbRotuloNumeroOS";
            this.lbRotuloNumeroOS.Size = new System.Drawing.Size(65, 13);
            this.lbRotuloNumeroOS.TabIndex = 9;
            this.lbRotuloNumeroOS.Text = "Número OS:";
            // 
            // lookupLocalDeArmazenagem
            // 
            this.lookupLocalDeArmazenagem.DataSource = null;
            this.lookupLocalDeArmazenagem.IsIdVisible = false;
            this.lookupLocalDeArmazenagem.IsNullableId = false;
            this.lookupLocalDeArmazenagem.Location = new System.Drawing.Point(138, 82);
            this.lookupLocalDeArmazenagem.LookupHeight = 193;
            this.lookupLocalDeArmazenagem.Name = "lookupLocalDeArmazenagem";
            this.lookupLocalDeArmazenagem.NextControl = null;
            this.lookupLocalDeArmazenagem.SelectedId = 0;
            this.lookupLocalDeArmazenagem.Size = new System.Drawing.Size(415, 21);
            this.lookupLocalDeArmazenagem.TabIndex = 6;
            // 
            // lookupAnoAgricola
            // 
            this.lookupAnoAgricola.DataSource = null;
            this.lookupAnoAgricola.IsIdVisible = false;
            this.lookupAnoAgricola.IsNullableId = false;
            this.lookupAnoAgricola.Location = new System.Drawing.Point(138, 109);
            this.lookupAnoAgricola.LookupHeight = 193;
            this.lookupAnoAgricola.Name = "lookupAnoAgricola";
            this.lookupAnoAgricola.NextControl = null;
            this.lookupAnoAgricola.SelectedId = 0;
            this.lookupAnoAgricola.Size = new System.Drawing.Size(137, 21);
            this.lookupAnoAgricola.TabIndex = 8;
            // 
            // label7
            // 
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(3, 32);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(99, 13);
            this.label7.TabIndex = 1;
            this.label7.Text = "Data de emissão: *";
            // 
            // panelOrdens
            // 
            this.panelLayout.SetColumnSpan(this.panelOrdens, 2);
            this.panelOrdens.Controls.Add(this.lbExcluirOrdem);
            this.panelOrdens.Controls.Add(this.lbIncluirOrdens);
            this.panelOrdens.Controls.Add(this.label2);
            this.panelOrdens.Controls.Add(this.gridOrdens);
            this.panelOrdens.Location = new System.Drawing.Point(0, 189);
            this.panelOrdens.Margin = new System.Windows.Forms.Padding(0);
            this.panelOrdens.Name = "panelOrdens";
            this.panelOrdens.Size = new System.Drawing.Size(773, 123);
            this.panelOrdens.TabIndex = 13;
            // 
            // lbExcluirOrdem
            // 
            this.lbExcluirOrdem.AutoSize = true;
            this.lbExcluirOrdem.BackColor = System.Drawing.SystemColors.Control;
            this.lbExcluirOrdem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbExcluirOrdem.ForeColor = System.Drawing.Color.Blue;
            this.lbExcluirOrdem.Location = new System.Drawing.Point(728, 23);
            this.lbExcluirOrdem.Name = "lbExcluirOrdem";
            this.lbExcluirOrdem.Size = new System.Drawing.Size(38, 13);
            this.lbExcluirOrdem.TabIndex = 2;
            this.lbExcluirOrdem.Text = "Excluir";
            this.lbExcluirOrdem.Click += new System.EventHandler(this.lbExcluirOrdem_Click);
            // 
            // lbIncluirOrdens
            // 
            this.lbIncluirOrdens.AutoSize = true;
            this.lbIncluirOrdens.BackColor = System.Drawing.SystemColors.Control;
            this.lbIncluirOrdens.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbIncluirOrdens.ForeColor = System.Drawing.Color.Blue;
            this.lbIncluirOrdens.Location = new System.Drawing.Point(683, 23);
            this.lbIncluirOrdens.Name = "lbIncluirOrdens";
            this.lbIncluirOrdens.Size = new System.Drawing.Size(36, 13);
            this.lbIncluirOrdens.TabIndex = 1;
            this.lbIncluirOrdens.Text = "Incluir";
            this.lbIncluirOrdens.Click += new System.EventHandler(this.lbIncluirOrdens_Click);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.Control;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(6, 20);
            this.label2.Margin = new System.Windows.Forms.Padding(0, 3, 0, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(760, 18);
            this.label2.TabIndex = 0;
            this.label2.Text = "Ordens de serviço";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelItens
            // 
            this.panelLayout.SetColumnSpan(this.panelItens, 2);
            this.panelItens.Controls.Add(this.lbAlterarMaterial);
            this.panelItens.Controls.Add(this.lbExcluirMaterial);
            this.panelItens.Controls.Add(this.lbIncluirMaterial);
            this.panelItens.Controls.Add(this.label5);
            this.panelItens.Controls.Add(this.gridItens);
            this.panelItens.Location = new System.Drawing.Point(0, 312);
            this.panelItens.Margin = new System.Windows.Forms.Padding(0);
            this.panelItens.Name = "panelItens";
            this.panelItens.Size = new System.Drawing.Size(773, 194);
            this.panelItens.TabIndex = 14;
            // 
            // lbAlterarMaterial
            // 
            this.lbAlterarMaterial.AutoSize = true;
            this.lbAlterarMaterial.BackColor = System.Drawing.SystemColors.Control;
            this.lbAlterarMaterial.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbAlterarMaterial.ForeColor = System.Drawing.Color.Blue;
            this.lbAlterarMaterial.Location = new System.Drawing.Point(680, 23);
            this.lbAlterarMaterial.Name = "lbAlterarMaterial";
            this.lbAlterarMaterial.Size = new System.Drawing.Size(40, 13);
            this.lbAlterarMaterial.TabIndex = 2;
            this.lbAlterarMaterial.Text = "Alterar";
            this.lbAlterarMaterial.Click += new System.EventHandler(this.lbAlterarMaterial_Click);
            // 
            // lbExcluirMaterial
            // 
            this.lbExcluirMaterial.AutoSize = true;
            this.lbExcluirMaterial.BackColor = System.Drawing.SystemColors.Control;
            this.lbExcluirMaterial.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbExcluirMaterial.ForeColor = System.Drawing.Color.Blue;
            this.lbExcluirMaterial.Location = new System.Drawing.Point(728, 23);
            this.lbExcluirMaterial.Name = "lbExcluirMaterial";
            this.lbExcluirMaterial.Size = new System.Drawing.Size(38, 13);
            this.lbExcluirMaterial.TabIndex = 3;
            this.lbExcluirMaterial.Text = "Excluir";
            this.lbExcluirMaterial.Click += new System.EventHandler(this.lbExcluirMaterial_Click);
            // 
            // lbIncluirMaterial
            // 
            this.lbIncluirMaterial.AutoSize = true;
            this.lbIncluirMaterial.BackColor = System.Drawing.SystemColors.Control;
            this.lbIncluirMaterial.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbIncluirMaterial.ForeColor = System.Drawing.Color.Blue;
            this.lbIncluirMaterial.Location = new System.Drawing.Point(634, 23);
            this.lbIncluirMaterial.Name = "lbIncluirMaterial";
            this.lbIncluirMaterial.Size = new System.Drawing.Size(36, 13);
            this.lbIncluirMaterial.TabIndex = 1;
            this.lbIncluirMaterial.Text = "Incluir";
            this.lbIncluirMaterial.Click += new System.EventHandler(this.lbIncluirMaterial_Click);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.SystemColors.Control;
            this.label5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(6, 20);
            this.label5.Margin = new System.Windows.Forms.Padding(0, 3, 0, 6);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(760, 18);
            this.label5.TabIndex = 0;
            this.label5.Text = "Materiais";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelObservacoes
            // 
            this.panelLayout.SetColumnSpan(this.panelObservacoes, 2);
            this.panelObservacoes.Controls.Add(this.label1);
            this.panelObservacoes.Controls.Add(this.tbObservacoes);
            this.panelObservacoes.Location = new System.Drawing.Point(0, 506);
            this.panelObservacoes.Margin = new System.Windows.Forms.Padding(0);
            this.panelObservacoes.Name = "panelObservacoes";
            this.panelObservacoes.Size = new System.Drawing.Size(773, 103);
            this.panelObservacoes.TabIndex = 15;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(6, 20);
            this.label1.Margin = new System.Windows.Forms.Padding(0, 3, 0, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(760, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "Observações";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelCentroDeCustos
            // 
            this.panelCentroDeCustos.AutoSize = true;
            this.panelCentroDeCustos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelCentroDeCustos.Controls.Add(this.lookupCentroDeCusto);
            this.panelCentroDeCustos.Controls.Add(this.btDesvincularCentroDeCusto);
            this.panelCentroDeCustos.Location = new System.Drawing.Point(135, 162);
            this.panelCentroDeCustos.Margin = new System.Windows.Forms.Padding(0);
            this.panelCentroDeCustos.Name = "panelCentroDeCustos";
            this.panelCentroDeCustos.Size = new System.Drawing.Size(636, 27);
            this.panelCentroDeCustos.TabIndex = 16;
            // 
            // lookupCentroDeCusto
            // 
            this.lookupCentroDeCusto.DataSource = null;
            this.lookupCentroDeCusto.IsIdVisible = false;
            this.lookupCentroDeCusto.IsNullableId = false;
            this.lookupCentroDeCusto.Location = new System.Drawing.Point(3, 3);
            this.lookupCentroDeCusto.LookupHeight = 193;
            this.lookupCentroDeCusto.Name = "lookupCentroDeCusto";
            this.lookupCentroDeCusto.NextControl = null;
            this.lookupCentroDeCusto.SelectedId = 0;
            this.lookupCentroDeCusto.Size = new System.Drawing.Size(611, 21);
            this.lookupCentroDeCusto.TabIndex = 12;
            // 
            // RequisicaoDeMaterialView
            // 
            this.AcceptButton = this.btSalvar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.btCancelar;
            this.ClientSize = new System.Drawing.Size(819, 659);
            this.Controls.Add(this.panelExterno);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RequisicaoDeMaterialView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "042 - Manutenção de requisição de materiais";
            this.Load += new System.EventHandler(this.RequisicaoDeMaterialView_Load);
            this.Shown += new System.EventHandler(this.RequisicaoDeMaterialView_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.gridItens)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itensBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridOrdens)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ordensBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btDesvincularCentroDeCusto)).EndInit();
            this.panelExterno.ResumeLayout(false);
            this.panelExterno.PerformLayout();
            this.panelBotoes.ResumeLayout(false);
            this.panelDados.ResumeLayout(false);
            this.panelDados.PerformLayout();
            this.panelLayout.ResumeLayout(false);
            this.panelLayout.PerformLayout();
            this.panelOrdens.ResumeLayout(false);
            this.panelOrdens.PerformLayout();
            this.panelItens.ResumeLayout(false);
            this.panelItens.PerformLayout();
            this.panelObservacoes.ResumeLayout(false);
            this.panelObservacoes.PerformLayout();
            this.panelCentroDeCustos.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
