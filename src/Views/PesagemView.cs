/*
 * Edits a weighing DTO in place in a modal dialog. The constructor lays out the fields and builds
 * the item, farm and crop lists, adding the weighing's own entries when a list lacks them. It then
 * wires its events and loads the DTO's values, in an order that matters because the events fire
 * while loading. lePeso writes a scale reading and its time directly into the DTO, and mostraPesos
 * recomputes the net weight and refreshes the read-only boxes. btOk_Click validates the form,
 * copies the controls into the DTO, saves it through DataLink and, on success, sets DialogResult
 * to OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataTransfer.DTO;
using DataTransfer.Proxy;
using GRBase.generico;
using Infra.Service;
using Listas = Constants.Constants;
using static GRDataLink.DataLinkProxy;

namespace PelviZa.Views
{
    /// <summary>
    /// Weighing dialog: reads the entry and then the exit weight from the scale (each with its
    /// time; the net weight is their difference), and takes the movement type, the item, the farm
    /// and crop, the driver (a known driver's name brings his plates) and the observations. OK
    /// saves the weighing through the data link, writes its Id, Guid, ticket number and TimeStamp
    /// back into the weighing it was given and closes with OK. In view-only mode nothing is read
    /// or saved.
    /// </summary>
    public class PesagemView : GenericFormModal
    {
        private readonly PesagemDTO pesagem;
        private readonly BalancaDTO balanca;
        /// <summary>
        /// Drivers keyed by name; the TextChanged handler looks up the exact text typed in
        /// tbMotorista.
        /// </summary>
        private readonly Dictionary<string, MotoristaDTO> motoristas;
        /// <summary>
        /// No display member: this combo holds plain strings, which btOk_Click casts back with
        /// (string).
        /// </summary>
        private readonly ComboBox cbTipoDeMovimentacao = Lista("cbTipoDeMovimentacao", null);
        private readonly ComboBox cbItemDeEstoque = Lista("cbItemDeEstoque", nameof(ItemDeEstoqueDTO.Nome));
        /// <summary>
        /// The farm combo holds one LavouraProxy per farm, which stands for the farm only through
        /// its IdFazenda and NomeDaFazenda.
        /// </summary>
        private readonly ComboBox cbFazenda = Lista("cbFazenda", nameof(LavouraProxy.NomeDaFazenda));
        private readonly ComboBox cbLavoura = Lista("cbLavoura", nameof(LavouraProxy.Descricao));
        private readonly TextBox tbMotorista = new TextBox { Name = "tbMotorista", Width = 300, AutoCompleteMode = AutoCompleteMode.SuggestAppend, AutoCompleteSource = AutoCompleteSource.CustomSource };
        private readonly TextBox tbPrimeiraPlaca = new TextBox { Name = "tbPrimeiraPlaca", Width = 100, CharacterCasing = CharacterCasing.Upper };
        private readonly TextBox tbSegundaPlaca = new TextBox { Name = "tbSegundaPlaca", Width = 100, CharacterCasing = CharacterCasing.Upper };
        /// <summary>
        /// The entry, exit and net boxes are read-only and are filled only by mostraPesos.
        /// </summary>
        private readonly TextBox tbEntrada = new TextBox { Name = "tbEntrada", Width = 200, ReadOnly = true };
        private readonly TextBox tbSaida = new TextBox { Name = "tbSaida", Width = 200, ReadOnly = true };
        private readonly TextBox tbPesoLiquido = new TextBox { Name = "tbPesoLiquido", Width = 100, ReadOnly = true };
        private readonly TextBox tbObservacoes = new TextBox { Name = "tbObservacoes", Width = 300, Height = 60, Multiline = true };
        private readonly Button btLerPesoDeEntrada = new Button { Name = "btLerPesoDeEntrada", Text = "Ler peso", AutoSize = true };
        private readonly Button btLerPesoDeSaida = new Button { Name = "btLerPesoDeSaida", Text = "Ler peso", AutoSize = true };

        public PesagemView(PesagemDTO pesagem, BalancaDTO balanca, Dictionary<string, MotoristaDTO> motoristas, List<LavouraProxy> lavouras, bool isModoConsulta)
        {
            this.pesagem = pesagem;
            this.balanca = balanca;
            // A null dictionary becomes an empty one, so the autocomplete setup and TryGetValue
            // below work without checks.
            this.motoristas = motoristas ?? new Dictionary<string, MotoristaDTO>();
            // Ticket number 0 marks a weighing not yet saved, since the number comes back from
            // SalvaPesagem.
            Text = pesagem.NumeroDoTicket == 0 ? $"Pesagem - {pesagem.NomeDaBalanca}" : $"Pesagem {pesagem.PrefixoDaBalanca}/{pesagem.NumeroDoTicket} - {pesagem.NomeDaBalanca}";
            MontaCampos(btOk_Click,
                ("Tipo de movimentação", cbTipoDeMovimentacao),
                ("Produto", cbItemDeEstoque),
                ("Fazenda", cbFazenda),
                ("Lavoura", cbLavoura),
                ("Motorista", tbMotorista),
                ("Placas", Linha(tbPrimeiraPlaca, tbSegundaPlaca)),
                ("Entrada", Linha(tbEntrada, btLerPesoDeEntrada)),
                ("Saída", Linha(tbSaida, btLerPesoDeSaida)),
                ("Peso líquido (Kg)", tbPesoLiquido),
                ("Observações", tbObservacoes));

            // The weighing's own item, farm and crop stay offered even when the lists lack them.
            lavouras = lavouras ?? new List<LavouraProxy>();
            // Builds a crop entry from the weighing's own stored fields. Append and ToList create
            // a new list, so the caller's list is not changed. The farm handler below captures
            // this variable, so it sees the extended list.
            if (pesagem.IdLavoura != null && !lavouras.Any(l => l.Id == pesagem.IdLavoura))
                lavouras = lavouras.Append(new LavouraProxy { Id = pesagem.IdLavoura.Value, IdFazenda = pesagem.IdFazenda ?? 0, NomeDaFazenda = pesagem.NomeDaFazenda, NomeDaCultura = pesagem.NomeDaCultura, NomeDoAnoAgricola = pesagem.NomeDoAnoAgricola, Safra = pesagem.Safra, CodigoDoTalhao = pesagem.CodigoDoTalhao, NomeDaVariedade = pesagem.NomeDaVariedade, Area = pesagem.AreaDaLavoura ?? 0 }).ToList();
            // Keeps the first crop of each IdFazenda as that farm's entry; for example, three
            // crops on farm 7 give one entry for farm 7.
            var fazendas = lavouras.GroupBy(l => l.IdFazenda).Select(g => g.First()).ToList();
            // A farm known only from the weighing, with no crop listed, gets an entry holding just
            // its Id and name.
            if (pesagem.IdFazenda != null && !fazendas.Any(f => f.IdFazenda == pesagem.IdFazenda))
                fazendas.Add(new LavouraProxy { IdFazenda = pesagem.IdFazenda.Value, NomeDaFazenda = pesagem.NomeDaFazenda });
            // View-only mode skips the DataLink call, so the list then holds only the weighing's
            // own item, if it has one.
            var itens = isModoConsulta ? new List<ItemDeEstoqueDTO>() : DataLink.ListaItensDeEstoque();
            if (pesagem.IdItemDeEstoque != null && !itens.Any(i => i.Id == pesagem.IdItemDeEstoque))
                itens = itens.Append(new ItemDeEstoqueDTO { Id = pesagem.IdItemDeEstoque.Value, Nome = pesagem.NomeDoItemDeEstoque, IdUnidade = pesagem.IdUnidadeDeMedida ?? 0, Unidade = new UnidadeDeMedidaDTO { Abreviatura = pesagem.AbreviaturaDaUnidadeDeMedida } }).ToList();

            cbTipoDeMovimentacao.Items.AddRange(Listas.TiposDeMovimentacaoDePesagem.Tipos.ToArray());
            // The blank first entry has Id 0, which btOk_Click saves as "no item"; the same holds
            // for the blank farm and crop below.
            cbItemDeEstoque.Items.Add(new ItemDeEstoqueDTO { Nome = string.Empty });
            cbItemDeEstoque.Items.AddRange(itens.OrderBy(i => i.Nome).ToArray());
            cbFazenda.Items.Add(new LavouraProxy { NomeDaFazenda = string.Empty });
            cbFazenda.Items.AddRange(fazendas.OrderBy(f => f.NomeDaFazenda).ToArray());
            // Each farm change rebuilds the crop list as a blank entry plus that farm's crops,
            // then resets the choice to the blank entry. The blank farm has IdFazenda 0, so it
            // lists only crops with IdFazenda 0, such as a weighing's crop whose farm was null.
            cbFazenda.SelectedIndexChanged += (s, e) =>
            {
                var idFazenda = ((LavouraProxy)cbFazenda.SelectedItem).IdFazenda;
                cbLavoura.Items.Clear();
                cbLavoura.Items.Add(new LavouraProxy());
                cbLavoura.Items.AddRange(lavouras.Where(l => l.IdFazenda == idFazenda).ToArray());
                cbLavoura.SelectedIndex = 0;
            };
            tbMotorista.AutoCompleteCustomSource.AddRange(this.motoristas.Keys.ToArray());
            tbMotorista.TextChanged += (s, e) =>
            {
                // Plates are filled only while the first plate box is empty, so plates already
                // typed are never overwritten by the driver lookup.
                if (this.motoristas.TryGetValue(tbMotorista.Text, out var motorista) && string.IsNullOrEmpty(tbPrimeiraPlaca.Text))
                {
                    tbPrimeiraPlaca.Text = motorista.Placa1;
                    tbSegundaPlaca.Text = motorista.Placa2;
                }
            };
            // Each read writes straight into pesagem, not into a control, so the weight and time
            // stay in the DTO whichever button closes the dialog.
            btLerPesoDeEntrada.Click += (s, e) => lePeso(peso => { pesagem.PesoNaEntrada = peso; pesagem.DataEHoraDaEntrada = DateTime.Now; });
            btLerPesoDeSaida.Click += (s, e) => lePeso(peso => { pesagem.PesoNaSaida = peso; pesagem.DataEHoraDaSaida = DateTime.Now; });

            // A null type leaves the combo unselected, and btOk_Click then refuses to save.
            cbTipoDeMovimentacao.SelectedItem = pesagem.TipoDeMovimentacao;
            cbItemDeEstoque.SelectedItem = cbItemDeEstoque.Items.Cast<ItemDeEstoqueDTO>().FirstOrDefault(i => i.Id == pesagem.IdItemDeEstoque) ?? cbItemDeEstoque.Items[0];
            // Selecting the farm raises SelectedIndexChanged, which fills cbLavoura, so this must
            // run before the crop is chosen. With IdFazenda null, no entry matches and the blank
            // entry at index 0 is selected.
            cbFazenda.SelectedItem = cbFazenda.Items.Cast<LavouraProxy>().FirstOrDefault(f => f.IdFazenda == pesagem.IdFazenda) ?? cbFazenda.Items[0];
            // The crop is looked up only among the selected farm's crops; without a match, the
            // blank entry is kept.
            cbLavoura.SelectedItem = cbLavoura.Items.Cast<LavouraProxy>().FirstOrDefault(l => l.Id == pesagem.IdLavoura) ?? cbLavoura.Items[0];
            // Setting the name raises TextChanged, which may fill the plates from the driver's
            // record.
            tbMotorista.Text = pesagem.NomeDoMotorista;
            // Runs after the driver name, so the weighing's own plates replace any filled in by
            // the lookup.
            tbPrimeiraPlaca.Text = pesagem.PrimeiraPlaca;
            tbSegundaPlaca.Text = pesagem.SegundaPlaca;
            tbObservacoes.Text = pesagem.Observacoes;
            // Shows the weights, and the net weight, of a weighing that was already read before
            // this dialog opened.
            mostraPesos();
            if (isModoConsulta)
                AplicaModoConsultaComFechar();
        }

        /// <summary>
        /// Reads the scale (serial or TCP-IP, as the scale is set) and hands the weight, rounded to
        /// the kilogram, to atribui.
        /// </summary>
        private void lePeso(Action<int> atribui)
        {
            try
            {
                showWaitCursor();
                // Only the exact value "Serial" selects the serial reader; any other value uses
                // the TCP/IP reader.
                var peso = balanca.Comunicacao == "Serial" ? new LeitorDeBalancaSerial().LePeso(balanca) : new LeitorDeBalancaTcpIp().LePeso(balanca);
                // Math.Round uses its default midpoint-to-even rule, so 1234.5 becomes 1234 and
                // 1235.5 becomes 1236.
                atribui((int)Math.Round(peso));
                mostraPesos();
            }
            catch (Exception ex)
            {
                // A failed read throws before atribui runs, so the DTO keeps its previous weight
                // and time.
                showMessage(ex);
            }
            finally
            {
                showDefaultCursor();
            }
        }

        /// <summary>
        /// Shows each weight with its time, and the net weight once both are read.
        /// </summary>
        private void mostraPesos()
        {
            // The absolute difference makes the order irrelevant: entry 30,000 and exit 12,500
            // give 17,500, and so do entry 12,500 and exit 30,000. The result is null until both
            // weights are read.
            pesagem.PesoLiquido = pesagem.PesoNaEntrada != null && pesagem.PesoNaSaida != null ? Math.Abs(pesagem.PesoNaEntrada.Value - pesagem.PesoNaSaida.Value) : (int?)null;
            tbEntrada.Text = pesagem.PesoNaEntrada == null ? string.Empty : $"{pesagem.PesoNaEntrada:#,##0} Kg - {pesagem.DataEHoraDaEntrada:dd/MM/yyyy HH:mm}";
            tbSaida.Text = pesagem.PesoNaSaida == null ? string.Empty : $"{pesagem.PesoNaSaida:#,##0} Kg - {pesagem.DataEHoraDaSaida:dd/MM/yyyy HH:mm}";
            // A null net weight gives null text, which leaves the box empty.
            tbPesoLiquido.Text = pesagem.PesoLiquido?.ToString("#,##0");
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            try
            {
                showWaitCursor();
                // These checks run before anything is copied, so a failure shows its message and
                // leaves the DTO and the dialog as they were. An exit weight is not required.
                if (cbTipoDeMovimentacao.SelectedItem == null)
                    throw new Exception("Tipo de movimentação não informado!");
                if (pesagem.PesoNaEntrada == null)
                    throw new Exception("Peso de entrada não lido!");
                if (string.IsNullOrWhiteSpace(tbMotorista.Text))
                    throw new Exception("Motorista não informado!");
                if (string.IsNullOrWhiteSpace(tbPrimeiraPlaca.Text))
                    throw new Exception("Placa não informada!");
                var item = (ItemDeEstoqueDTO)cbItemDeEstoque.SelectedItem;
                var fazenda = (LavouraProxy)cbFazenda.SelectedItem;
                var lavoura = (LavouraProxy)cbLavoura.SelectedItem;
                pesagem.IdEmpresa = balanca.IdEmpresa;
                pesagem.TipoDeMovimentacao = (string)cbTipoDeMovimentacao.SelectedItem;
                // Id 0 comes from the blank entry and is saved as null; the name and unit follow
                // the same rule.
                pesagem.IdItemDeEstoque = item.Id == 0 ? (int?)null : item.Id;
                pesagem.NomeDoItemDeEstoque = pesagem.IdItemDeEstoque == null ? null : item.Nome;
                pesagem.IdUnidadeDeMedida = pesagem.IdItemDeEstoque == null ? (int?)null : item.IdUnidade;
                pesagem.AbreviaturaDaUnidadeDeMedida = item.Unidade?.Abreviatura;
                pesagem.IdFazenda = fazenda.IdFazenda == 0 ? (int?)null : fazenda.IdFazenda;
                // The blank farm's name is an empty string, and that string is what gets stored
                // here.
                pesagem.NomeDaFazenda = fazenda.NomeDaFazenda;
                pesagem.IdLavoura = lavoura.Id == 0 ? (int?)null : lavoura.Id;
                pesagem.NomeDoAnoAgricola = lavoura.NomeDoAnoAgricola;
                pesagem.Safra = lavoura.Safra;
                pesagem.CodigoDoTalhao = lavoura.CodigoDoTalhao;
                pesagem.NomeDaCultura = lavoura.NomeDaCultura;
                pesagem.NomeDaVariedade = lavoura.NomeDaVariedade;
                // The area is kept only when a real crop is chosen.
                pesagem.AreaDaLavoura = pesagem.IdLavoura == null ? (decimal?)null : lavoura.Area;
                pesagem.NomeDoMotorista = tbMotorista.Text.Trim();
                pesagem.PrimeiraPlaca = tbPrimeiraPlaca.Text.Trim();
                pesagem.SegundaPlaca = tbSegundaPlaca.Text.Trim();
                // Observations that are blank or only whitespace are stored as null.
                pesagem.Observacoes = string.IsNullOrWhiteSpace(tbObservacoes.Text) ? null : tbObservacoes.Text.Trim();

                // If the save throws, the fields above are already copied into pesagem, but
                // DialogResult is not set, so the dialog stays open.
                var salva = DataLink.SalvaPesagem(pesagem);
                pesagem.Id = salva.Id;
                pesagem.Guid = salva.Guid;
                pesagem.NumeroDoTicket = salva.NumeroDoTicket;
                pesagem.TimeStamp = salva.TimeStamp;
                // Setting DialogResult on a modal form closes it, and the caller's ShowDialog
                // returns OK.
                DialogResult = DialogResult.OK;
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
    }
}
