/*
 * Lists weighings and forwards every user action to PesagensViewModel, which gets this form as its
 * IPesagensView. The constructor builds the grid columns and toolbar and creates the view model.
 * It then connects each button, menu entry, double-click and header click to a view-model method,
 * usually with the selected row index. On Load it binds the grid and scale combo to the view
 * model's lists and the filter boxes to its properties, then applies the view model's flags to the
 * buttons. The view model calls back through the Edita and Consulta methods below, which open
 * modal dialogs and report whether they ended with OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Constants.VO;
using DataTransfer.DTO;
using DataTransfer.Proxy;
using Facilities.classes;
using GRBase.generico;
using GRBase.grid;
using PelviZa.Interfaces;
using PelviZa.ViewModels;
using WebserviceClients.Services;

namespace PelviZa.Views
{
    /// <summary>
    /// Screen "Pesagens": the weighings of the chosen scale between two dates, with the search box;
    /// a button for each job of the ViewModel, enabled and shown by its flags (Ins, F2, F3, F5 and
    /// double-click as shortcuts); a click on a column header orders the list by it. The row's
    /// colour and icon tell its situation.
    /// </summary>
    public class PesagensView : GenericFormChild, IPesagensView
    {
        private readonly PesagensViewModel viewModel;
        /// <summary>
        /// ValueMember is Id, so SelectedValue is the scale's Id, which is bound to the view
        /// model's IdBalanca.
        /// </summary>
        private readonly ComboBox cbBalanca = new ComboBox { Name = "cbBalanca", Width = 250, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = nameof(BalancaProxy.Nome), ValueMember = nameof(BalancaProxy.Id) };
        private readonly TextBox tbDataInicial = new TextBox { Name = "tbDataInicial", Width = 80 };
        private readonly TextBox tbDataFinal = new TextBox { Name = "tbDataFinal", Width = 80 };
        private readonly Button btFiltrar = botao("btFiltrar", "Filtrar");
        private readonly TextBox tbBusca = new TextBox { Name = "tbBusca", Width = 200 };
        private readonly Button btIncluir = botao("btIncluir", "Incluir");
        private readonly Button btAlterar = botao("btAlterar", "Alterar");
        private readonly Button btConsultar = botao("btConsultar", "Consultar");
        private readonly Button btEmitirTicket = botao("btEmitirTicket", "Emitir ticket");
        private readonly Button btTicketPdf = botao("btTicketPdf", "Ticket em PDF");
        private readonly Button btImprimirTicket = botao("btImprimirTicket", "Imprimir ticket");
        private readonly Button btCancelar = botao("btCancelar", "Cancelar");
        private readonly Button btReabrir = botao("btReabrir", "Reabrir ticket");
        private readonly Button btAtualizar = botao("btAtualizar", "Atualizar");
        private readonly Button btClassificacao = botao("btClassificacao", "Classificação");
        private readonly Button btRomaneio = botao("btRomaneio", "Romaneio de entrada");
        private readonly Button btNotaFiscalDeSaida = botao("btNotaFiscalDeSaida", "NF de saída");
        private readonly Button btNotaFiscalDeFornecedor = botao("btNotaFiscalDeFornecedor", "NF de fornecedor");
        private readonly Button btJustificarDiferenca = botao("btJustificarDiferenca", "Justificar diferença");
        private readonly Button btDocumentosVinculados = botao("btDocumentosVinculados", "Documentos vinculados");
        private readonly Button btDownload = botao("btDownload", "Download de cadastros");
        private readonly Button btUpload = botao("btUpload", "Upload de pesagens");
        private readonly Button btEncerrar = botao("btEncerrar", "Encerrar pesagem offline");
        private readonly ContextMenuStrip mnTiposDeNotaFiscalDeSaida = new ContextMenuStrip();
        private readonly DataGridView gridPesagens = Grade.Cria("gridPesagens");

        public PesagensView()
        {
            Text = "Pesagens";
            Width = 1000;
            Height = 600;
            // The image cell is read from each row's Imagem property.
            gridPesagens.Columns.Add(new DataGridViewImageColumn { DataPropertyName = "Imagem", Name = "Imagem", HeaderText = string.Empty, Width = 24 });
            // The formatting loops below find columns by these same strings, and header clicks
            // send the column's DataPropertyName. A renamed property must be renamed in every
            // place.
            gridPesagens.Columns.AddRange(
                Grade.Coluna("NumeroDoTicket", "Ticket"),
                Grade.Coluna("TipoDeMovimentacao", "Movimentação"),
                Grade.Coluna("NomeDoItemDeEstoque", "Produto"),
                Grade.Coluna("NomeDaFazenda", "Fazenda"),
                Grade.Coluna("DescricaoDaLavoura", "Lavoura"),
                Grade.Coluna("NomeDoMotorista", "Motorista"),
                Grade.Coluna("PrimeiraPlaca", "Placa"),
                Grade.Coluna("DataEHoraDaEntrada", "Entrada"),
                Grade.Coluna("DataEHoraDaSaida", "Saída"),
                Grade.Coluna("PesoNaEntrada", "Peso na entrada"),
                Grade.Coluna("PesoNaSaida", "Peso na saída"),
                Grade.Coluna("PesoLiquido", "Peso líquido"),
                Grade.Coluna("Diferenca", "Diferença"),
                Grade.Coluna("DataEHoraDaEmissaoDoTicket", "Emissão do ticket"),
                Grade.Coluna("IdClassificacao", "Classificação"),
                Grade.Coluna("DataEHoraDoCancelamento", "Cancelamento"),
                Grade.Coluna("DocumentosVinculados", "Documentos vinculados"),
                Grade.Coluna("Observacoes", "Observações"),
                Grade.Coluna("Mensagem", "Situação"));
            foreach (var data in new[] { "DataEHoraDaEntrada", "DataEHoraDaSaida", "DataEHoraDaEmissaoDoTicket", "DataEHoraDoCancelamento" })
                gridPesagens.Columns[data].DefaultCellStyle.Format = "dd/MM/yyyy HH:mm";
            foreach (var peso in new[] { "PesoNaEntrada", "PesoNaSaida", "PesoLiquido", "Diferenca" })
            {
                gridPesagens.Columns[peso].DefaultCellStyle.Format = "#,##0";
                gridPesagens.Columns[peso].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
            // The linked documents come one per line.
            gridPesagens.Columns["DocumentosVinculados"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            // Rows grow to fit the wrapped text of the linked-documents column.
            gridPesagens.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            // With programmatic sort mode, the grid never sorts itself on a header click; the
            // header handler asks the view model to reorder instead.
            foreach (DataGridViewColumn coluna in gridPesagens.Columns)
                coluna.SortMode = DataGridViewColumnSortMode.Programmatic;
            MontaLista(gridPesagens, new Label { Text = "Balança", AutoSize = true }, cbBalanca, new Label { Text = "De", AutoSize = true }, tbDataInicial,
                new Label { Text = "até", AutoSize = true }, tbDataFinal, btFiltrar, new Label { Text = "Buscar", AutoSize = true }, tbBusca,
                btIncluir, btAlterar, btConsultar, btEmitirTicket, btTicketPdf, btImprimirTicket, btCancelar, btReabrir, btAtualizar,
                btClassificacao, btRomaneio, btNotaFiscalDeSaida, btNotaFiscalDeFornecedor, btJustificarDiferenca, btDocumentosVinculados,
                btDownload, btUpload, btEncerrar);
            ((FlowLayoutPanel)tbBusca.Parent).SetFlowBreak(tbBusca, true);

            // The handlers below read this field when they fire, and the view model receives this
            // form so it can call the dialog methods back.
            viewModel = new PesagensViewModel(this);
            btFiltrar.Click += (s, e) => viewModel.AplicaFiltro();
            btIncluir.Click += (s, e) => viewModel.IncluiPesagem();
            btAlterar.Click += (s, e) => viewModel.AlteraPesagem(indice());
            btConsultar.Click += (s, e) => viewModel.ConsultaPesagem(indice());
            // The three ticket buttons call the same method and differ only in the output type.
            btEmitirTicket.Click += (s, e) => viewModel.EmiteTicket(indice(), PesagensViewModel.TipoDeSaida.Nula);
            btTicketPdf.Click += (s, e) => viewModel.EmiteTicket(indice(), PesagensViewModel.TipoDeSaida.Pdf);
            btImprimirTicket.Click += (s, e) => viewModel.EmiteTicket(indice(), PesagensViewModel.TipoDeSaida.Impressa);
            btCancelar.Click += (s, e) => viewModel.CancelaPesagem(indice());
            btReabrir.Click += (s, e) => viewModel.ReabrePesagem(indice());
            btAtualizar.Click += (s, e) => viewModel.AtualizaPesagens();
            btClassificacao.Click += (s, e) => viewModel.IncluiClassificacaoDeProduto(indice());
            btRomaneio.Click += (s, e) => viewModel.IncluiRomaneioDeEntrada(indice());
            // Each menu entry's handler captures its own tipo, because a foreach variable is new
            // on each pass.
            foreach (var tipo in TipoDeNotaFiscalDeSaidaVO.Tipos())
                mnTiposDeNotaFiscalDeSaida.Items.Add(tipo.Nome, null, (s, e) => viewModel.IncluiNotaFiscalDeSaida(indice(), tipo));
            // Opens the invoice-type menu directly below the button, at an offset equal to the
            // button's height.
            btNotaFiscalDeSaida.Click += (s, e) => mnTiposDeNotaFiscalDeSaida.Show(btNotaFiscalDeSaida, 0, btNotaFiscalDeSaida.Height);
            btNotaFiscalDeFornecedor.Click += (s, e) => viewModel.IncluiNotaFiscalDeEntrada(indice());
            btJustificarDiferenca.Click += (s, e) => viewModel.JustificaDiferenca(indice());
            btDocumentosVinculados.Click += (s, e) => viewModel.ConsultaDocumentosVinculados(indice());
            btDownload.Click += (s, e) => viewModel.DownloadCadastros();
            btUpload.Click += (s, e) => viewModel.UploadPesagens();
            btEncerrar.Click += (s, e) => viewModel.EncerraPesagemOffLine();
            // A double-click on the header row (RowIndex -1) is ignored; on a data row it edits
            // that row.
            gridPesagens.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) viewModel.AlteraPesagem(e.RowIndex); };
            // The column's property name is sent; for example, clicking "Peso líquido" sends
            // "PesoLiquido".
            gridPesagens.ColumnHeaderMouseClick += (s, e) => viewModel.OrdenaPesagens(gridPesagens.Columns[e.ColumnIndex].DataPropertyName);
            gridPesagens.CellFormatting += (s, e) =>
            {
                // Only rows bound to a PesagemVM get a text colour; the row's CorDaFonte sets it.
                if (e.RowIndex >= 0 && gridPesagens.Rows[e.RowIndex].DataBoundItem is PesagensViewModel.PesagemVM pesagem)
                    e.CellStyle.ForeColor = pesagem.CorDaFonte;
            };
            AtribuiAtalhos((Keys.Insert, btIncluir), (Keys.F2, btAlterar), (Keys.F3, btConsultar), (Keys.F5, btAtualizar));
            Load += (s, e) =>
            {
                try
                {
                    // Data sources come before bindings, so the scale combo already has its items
                    // when SelectedValue is bound. If any step throws, the message is shown and
                    // the remaining steps are skipped.
                    AtribuiDataSources();
                    AtribuiDataBindings();
                    AtribuiPermissoes();
                }
                catch (Exception ex)
                {
                    showMessage(ex);
                }
            };
        }

        /// <summary>
        /// Static because the field initializers above call it, and field initializers cannot call
        /// instance methods.
        /// </summary>
        private static Button botao(string nome, string texto) => new Button { Name = nome, Text = texto, AutoSize = true };

        private int indice() => Grade.IndiceSelecionado(gridPesagens);

        public override void AtribuiDataSources()
        {
            gridPesagens.DataSource = viewModel.Pesagens;
            cbBalanca.DataSource = viewModel.BalancasAutorizadas;
        }

        /// <summary>
        /// The dates are read when their box is left, so a date half typed is not read.
        /// </summary>
        public override void AtribuiDataBindings()
        {
            // Scale changes and the search text reach the view model at once, on every change or
            // keystroke.
            cbBalanca.DataBindings.Add("SelectedValue", viewModel, nameof(viewModel.IdBalanca), true, DataSourceUpdateMode.OnPropertyChanged);
            tbDataInicial.DataBindings.Add("Text", viewModel, nameof(viewModel.DataInicial), true, DataSourceUpdateMode.OnValidation);
            tbDataFinal.DataBindings.Add("Text", viewModel, nameof(viewModel.DataFinal), true, DataSourceUpdateMode.OnValidation);
            tbBusca.DataBindings.Add("Text", viewModel, nameof(viewModel.TextoBusca), true, DataSourceUpdateMode.OnPropertyChanged);
        }

        public override void AtribuiPermissoes()
        {
            btIncluir.Enabled = viewModel.IsInclusaoDePesagensHabilitada;
            btCancelar.Enabled = viewModel.IsCancelamentoDePesagensHabilitado;
            btReabrir.Enabled = viewModel.IsReaberturaHabilitada;
            // Reopen is shown only online, but its enabled state has a separate flag.
            btReabrir.Visible = viewModel.IsOnline;
            btEmitirTicket.Enabled = btTicketPdf.Enabled = btImprimirTicket.Enabled = viewModel.IsEmissaoDeTicketsHabilitada;
            btClassificacao.Enabled = viewModel.IsInclusaoDeClassificacoesDeProdutosHabilitada;
            btRomaneio.Enabled = viewModel.IsInclusaoDeRomaneiosHabilitada;
            btNotaFiscalDeSaida.Enabled = viewModel.IsInclusaoDeNotasFiscaisDeSaidaHabilitada;
            btNotaFiscalDeFornecedor.Enabled = viewModel.IsInclusaoDeNotasFiscaisDeFornecedoresHabilitada;
            btJustificarDiferenca.Enabled = viewModel.IsJustificacaoDeDiferencaHabilitada;
            // The five document buttons share one visibility flag but each has its own enable
            // flag.
            btClassificacao.Visible = btRomaneio.Visible = btNotaFiscalDeSaida.Visible = btNotaFiscalDeFornecedor.Visible = btJustificarDiferenca.Visible = viewModel.IsInclusaoDeDocumentoVinculadoVisivel;
            btDocumentosVinculados.Enabled = viewModel.IsConsultaDeDocumentoVinculadoHabilitada;
            btDocumentosVinculados.Visible = viewModel.IsApresentacaoDeDocumentoVinculadoVisivel;
            btDownload.Visible = btUpload.Visible = viewModel.IsSincronizacaoVisivel;
            btEncerrar.Visible = viewModel.IsEncerramentoDePesagemOffLineVisivel;
        }

        /// <summary>
        /// Like every Edita method that uses abre, this returns true only when the dialog closes
        /// with OK.
        /// </summary>
        public bool EditaPesagem(PesagemDTO pesagem, BalancaDTO balanca, Dictionary<string, MotoristaDTO> motoristas, List<LavouraProxy> lavouras, bool isModoConsulta) => abre(new PesagemView(pesagem, balanca, motoristas, lavouras, isModoConsulta));

        public string EditaJustificativaDeCancelamento()
        {
            // Returns the typed justification on OK, and null when the dialog is cancelled.
            using (var view = new JustificativaDeCancelamentoDePesagemView())
                return view.ShowDialog(this) == DialogResult.OK ? view.Justificativa : null;
        }

        // The documents made from a weighing: each dialog saves its own document.
        public bool EditaClassificacaoDeProduto(ClassificacaoDeProdutoDTO classificacao, bool isModoConsulta) => abre(new ClassificacaoDeProdutoView(classificacao, isModoConsulta));
        public bool EditaRomaneio(RomaneioDeEntradaDTO romaneio, LavourasDoAnoSafraECulturaDTO lavouras, bool isModoConsulta) => abre(new RomaneioDeEntradaView(romaneio, lavouras, isModoConsulta));
        public bool EditaNotaFiscalDeSaida(NotaFiscalDeSaidaDTO nota, bool isModoConsulta) => abre(new NotaFiscalDeSaidaView(nota, isModoConsulta));
        public bool EditaNotaFiscalDeFornecedor(NotaFiscalDeCompraDTO nota, bool isModoConsulta) => abre(new NotaFiscalDeFornecedorView(nota, isModoConsulta));
        /// <summary>
        /// The requisition is fetched with the session id before the dialog opens, so a failing
        /// fetch throws before any dialog appears.
        /// </summary>
        public bool EditaRequisicaoDeMaterial(int idRequisicao) => abre(new RequisicaoDeMaterialView(Estoques.ConsultaRequisicaoDeMaterial(Login.SessionId, idRequisicao)));
        public bool EditaJustificativaDeDiferenca(JustificativaDeDiferencaDePesagemDTO justificativa, bool isModoConsulta) => abre(new JustificativaDeDiferencaDePesagemView(justificativa, isModoConsulta));

        private bool abre(Form dialogo)
        {
            // ShowDialog does not dispose a modal form, so the using block disposes it once the
            // result is read.
            using (dialogo)
                return dialogo.ShowDialog(this) == DialogResult.OK;
        }

        /// <summary>
        /// Nothing in this module opens a feed-loading order, so there is nothing to show.
        /// </summary>
        public void ConsultaOrdemDeCarregamentoDeRacao(OrdemDeCarregamentoDeRacaoDTO ordem) { }

        /// <summary>
        /// The result is ignored because the order dialog is view-only.
        /// </summary>
        public void ConsultaOrdemDeServico(OrdemDeServicoDTO ordem) => abre(new OrdemDeServicoView(ordem));

        /// <summary>
        /// Signs in again with the login dialog.
        /// </summary>
        public bool RealizaLogin()
        {
            // Reports only whether the login dialog ended with OK.
            using (var view = new LoginView())
                return view.ShowDialog(this) == DialogResult.OK;
        }
    }
}
