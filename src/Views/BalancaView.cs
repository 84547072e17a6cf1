/*
 * Edit form that wires its designer controls to a BalancaViewModel and hands every user action to
 * it. The constructor builds the controls and then creates the view model with the form, the DTO
 * and the read-only flag. On Load, list sources are assigned before bindings, and read-only mode
 * is applied last when the view model asks for it. The serial fields and the TCP/IP fields are
 * shown or hidden only through Visible bindings to two view-model flags. Grid clicks, the mark-all
 * check boxes and the buttons call view-model methods and keep no state in the form.
 */
using System;
using System.Windows.Forms;
using GRBase.generico;
using GRBase.grid;
using PelviZa.ViewModels;
using Domain.selectable;
using DataTransfer.DTO;

namespace PelviZa.Views
{
    public partial class BalancaView : GenericFormModal
    {
        /// <summary>
        /// Holds all edited state for the form; each handler below delegates to it.
        /// </summary>
        readonly BalancaViewModel viewModel;

        public BalancaView(BalancaDTO balanca, bool modoConsulta)
        {
            InitializeComponent();
            // Created after InitializeComponent, so every control already exists when the view
            // model receives the form.
            viewModel = new BalancaViewModel(this, balanca, modoConsulta);
        }

        public override void AtribuiDataSources()
        {
            // The designer sets DisplayMember "Nome" and ValueMember "Id", so Empresas items need
            // those properties for the SelectedValue binding to IdEmpresa to find a match.
            cbEmpresa.DataSource = viewModel.Empresas;
            // Filled through Items instead of DataSource, so the list is a ToArray snapshot taken
            // now, and calling this method a second time appends the options again.
            cbComunicacao.Items.AddRange(viewModel.OpcoesDeComunicacao.ToArray());
            cbPorta.DataSource = viewModel.OpcoesDePortasSeriais;
            cbTaxaDeTransmissao.DataSource = viewModel.OpcoesDeTaxasDeTransmissao;
            cbBitsDeDados.DataSource = viewModel.OpcoesDeBitsDeDados;
            cbParidade.DataSource = viewModel.OpcoesDeParidades;
            cbControleDeFluxo.DataSource = viewModel.OpcoesDeControleDeFluxo;
            cbBitsDeParada.DataSource = viewModel.OpcoesDeBitsDeParada;
            cbPadraoDeLeitura.DataSource = viewModel.OpcoesDePadroesDeLeitura;
            cbBalancaAuxiliar.DataSource = viewModel.Balancas;
            cbLayoutTicket.DataSource = viewModel.OpcoesDeLayoutsDeTickets;
            // The designer points both grids at one shared bindingSource; replacing DataSource
            // here gives each grid its own list, shown through the fixed Selected and Caption
            // columns because AutoGenerateColumns is false.
            gridUsuariosAutorizados.DataSource = viewModel.Usuarios;
            gridFazendasAutorizadas.DataSource = viewModel.Fazendas;
        }

        public override void AtribuiDataBindings()
        {
            // With OnPropertyChanged, each edit is written to the view model immediately rather
            // than when the control loses focus, so its derived flags update while the user types
            // or picks.
            ckAtiva.DataBindings.Add("Checked", viewModel, "Ativa", true, DataSourceUpdateMode.OnPropertyChanged);
            tbNome.DataBindings.Add("Text", viewModel, "Nome", true, DataSourceUpdateMode.OnPropertyChanged);
            tbPrefixo.DataBindings.Add("Text", viewModel, "Prefixo", true, DataSourceUpdateMode.OnPropertyChanged);
            cbEmpresa.DataBindings.Add("SelectedValue", viewModel, "IdEmpresa", true, DataSourceUpdateMode.OnPropertyChanged);
            cbComunicacao.DataBindings.Add("SelectedItem", viewModel, "Comunicacao", true, DataSourceUpdateMode.OnPropertyChanged);
            tbEnderecoIP.DataBindings.Add("Text", viewModel, "EnderecoIP", true, DataSourceUpdateMode.OnPropertyChanged);
            tbNumeroDaPorta.DataBindings.Add("Text", viewModel, "NumeroDaPorta", true, DataSourceUpdateMode.OnPropertyChanged);
            cbPorta.DataBindings.Add("SelectedItem", viewModel, "Porta", true, DataSourceUpdateMode.OnPropertyChanged);
            cbTaxaDeTransmissao.DataBindings.Add("SelectedItem", viewModel, "TaxaDeTransmissao", true, DataSourceUpdateMode.OnPropertyChanged);
            cbBitsDeDados.DataBindings.Add("SelectedItem", viewModel, "BitsDeDados", true, DataSourceUpdateMode.OnPropertyChanged);
            cbParidade.DataBindings.Add("SelectedItem", viewModel, "Paridade", true, DataSourceUpdateMode.OnPropertyChanged);
            cbBitsDeParada.DataBindings.Add("SelectedItem", viewModel, "BitsDeParada", true, DataSourceUpdateMode.OnPropertyChanged);
            cbControleDeFluxo.DataBindings.Add("SelectedItem", viewModel, "ControleDeFluxo", true, DataSourceUpdateMode.OnPropertyChanged);
            cbPadraoDeLeitura.DataBindings.Add("SelectedItem", viewModel, "PadraoDeLeitura", true, DataSourceUpdateMode.OnPropertyChanged);
            cbBalancaAuxiliar.DataBindings.Add("SelectedValue", viewModel, "IdBalancaAuxiliar", true, DataSourceUpdateMode.OnPropertyChanged);
            cbLayoutTicket.DataBindings.Add("SelectedItem", viewModel, "LayoutTicket", true, DataSourceUpdateMode.OnPropertyChanged);

            // The TCP/IP group (address, port number) and the serial group (port, bit rate, data
            // bits, parity, stop bits, flow control) each bind their labels and inputs to one
            // flag. A change of communication type only shows or hides fields if the view model
            // raises change notifications for both flags.
            tbEnderecoIP.DataBindings.Add("Visible", viewModel, "IsDadosDaComunicacaoTcpIpVisiveis", true, DataSourceUpdateMode.OnPropertyChanged);
            tbNumeroDaPorta.DataBindings.Add("Visible", viewModel, "IsDadosDaComunicacaoTcpIpVisiveis", true, DataSourceUpdateMode.OnPropertyChanged);
            cbPorta.DataBindings.Add("Visible", viewModel, "IsDadosDaComunicacaoSerialVisiveis", true, DataSourceUpdateMode.OnPropertyChanged);
            cbTaxaDeTransmissao.DataBindings.Add("Visible", viewModel, "IsDadosDaComunicacaoSerialVisiveis", true, DataSourceUpdateMode.OnPropertyChanged);
            cbBitsDeDados.DataBindings.Add("Visible", viewModel, "IsDadosDaComunicacaoSerialVisiveis", true, DataSourceUpdateMode.OnPropertyChanged);
            cbParidade.DataBindings.Add("Visible", viewModel, "IsDadosDaComunicacaoSerialVisiveis", true, DataSourceUpdateMode.OnPropertyChanged);
            cbBitsDeParada.DataBindings.Add("Visible", viewModel, "IsDadosDaComunicacaoSerialVisiveis", true, DataSourceUpdateMode.OnPropertyChanged);
            cbControleDeFluxo.DataBindings.Add("Visible", viewModel, "IsDadosDaComunicacaoSerialVisiveis", true, DataSourceUpdateMode.OnPropertyChanged);
            lbEnderecoIP.DataBindings.Add("Visible", viewModel, "IsDadosDaComunicacaoTcpIpVisiveis", true, DataSourceUpdateMode.OnPropertyChanged);
            lbNumeroDaPorta.DataBindings.Add("Visible", viewModel, "IsDadosDaComunicacaoTcpIpVisiveis", true, DataSourceUpdateMode.OnPropertyChanged);
            lbPorta.DataBindings.Add("Visible", viewModel, "IsDadosDaComunicacaoSerialVisiveis", true, DataSourceUpdateMode.OnPropertyChanged);
            lbTaxaDeTransmissao.DataBindings.Add("Visible", viewModel, "IsDadosDaComunicacaoSerialVisiveis", true, DataSourceUpdateMode.OnPropertyChanged);
            lbBitsDeDados.DataBindings.Add("Visible", viewModel, "IsDadosDaComunicacaoSerialVisiveis", true, DataSourceUpdateMode.OnPropertyChanged);
            lbParidade.DataBindings.Add("Visible", viewModel, "IsDadosDaComunicacaoSerialVisiveis", true, DataSourceUpdateMode.OnPropertyChanged);
            lbBitsDeParada.DataBindings.Add("Visible", viewModel, "IsDadosDaComunicacaoSerialVisiveis", true, DataSourceUpdateMode.OnPropertyChanged);
            lbControleDeFluxo.DataBindings.Add("Visible", viewModel, "IsDadosDaComunicacaoSerialVisiveis", true, DataSourceUpdateMode.OnPropertyChanged);
        }

        public override void AplicaModoConsulta()
        {
            // The base treatment runs first; the settings below come after it, so they take
            // precedence and leave Testar and the relabelled Fechar button usable in read-only
            // mode.
            base.AplicaModoConsulta(this);

            btTestarLeitura.Visible = true;
            btCancelar.Visible = true;
            btCancelar.Text = "Fechar";
        }

        private void balancaView_Load(object sender, EventArgs e)
        {
            AtribuiDataSources();
            AtribuiDataBindings();

            // Checked after the bindings exist, so read-only mode acts on controls that already
            // show the record.
            if (viewModel.IsModoConsulta)
            {
                AplicaModoConsulta();
            }
        }

        private void btSalvar_Click(object sender, EventArgs e)
        {
            // btSalvar is also the AcceptButton, so Enter reaches here as well; btCancelar closes
            // through DialogResult.Cancel without calling the view model.
            viewModel.Salva();
        }

        private void gridUsuariosAutorizados_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // The grid is read-only and bound straight to Usuarios, so the row index is used as
            // the list position, and a click anywhere in the row toggles that user.
            viewModel.ComutaMarcacaoDeUsuario(e.RowIndex);
        }

        private void gridFazendasAutorizadas_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            viewModel.ComutaMarcacaoDeFazenda(e.RowIndex);
        }

        private void ckMarcarUsuarios_Click(object sender, EventArgs e)
        {
            viewModel.ComutaMarcacaoDeUsuarios();

            // The click has already changed the box's state; resetting it to Indeterminate, as the
            // designer starts it, makes the box act as a toggle button instead of showing a stale
            // all-or-none state.
            ckMarcarUsuarios.CheckState = CheckState.Indeterminate;
        }

        private void ckMarcarFazendas_Click(object sender, EventArgs e)
        {
            viewModel.ComutaMarcacaoDeFazendas();

            // Same reset as for the users box, for the same reason.
            ckMarcarFazendas.CheckState = CheckState.Indeterminate;
        }

        private void btTestarLeitura_Click(object sender, EventArgs e)
        {
            // The read test is handled entirely by the view model, using the values currently
            // bound from the form.
            viewModel.TestaLeitura();
        }

        private void btRemoverBalancaAuxiliar_Click(object sender, EventArgs e)
        {
            // Clears the auxiliary scale through the view model; the SelectedValue binding on
            // IdBalancaAuxiliar shows the change in the combo box.
            viewModel.RemoveBalancaAuxiliar();
        }
    }
}
