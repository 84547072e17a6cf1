/*
 * Shows an item's stock card at a location for a period, fetched from the stock service and bound
 * to a grid. The constructors settle the lot (0 or null meaning every lot) and the period (by
 * default a month back to today), build the grid and toolbar, then call Carrega once. Atualizar
 * and F5 call it again with the dates the pickers hold. Carrega queries with the session, hands
 * the rows to Movimentos and titles the window with item, unit, location and lot.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DataTransfer.DTO;
using Facilities.classes;
using GRBase.generico;
using GRBase.grid;
using Infra.Type;
using WebserviceClients.Services;

namespace GRBase.estoques.Views
{
    /// <summary>
    /// The stock card of an item at a location (of one lot, or of all): the balance before the
    /// period, then each movement of the period with the balance after it. Atualizar (F5) reads
    /// the period's dates again.
    /// </summary>
    public class FichaDeEstoqueView : GenericFormModal
    {
        private readonly int idLocal;
        private readonly int idItem;
        /// <summary>
        /// Null asks for every lot: the int constructor maps 0 to null, and the period constructor
        /// always passes null and names the lot, if any, only by numeroDoLote.
        /// </summary>
        private readonly int? idLote;
        /// <summary>
        /// Sent with every query and, when neither null nor empty, appended to the title as " -
        /// Lote &lt;number&gt;".
        /// </summary>
        private readonly string numeroDoLote;
        private readonly DataGridView gridMovimentos = Grade.Cria("gridMovimentos");
        /// <summary>
        /// These two pickers hold the period of each query.
        /// </summary>
        private readonly DateTimePicker dtpDataInicial = new DateTimePicker { Name = "dtpDataInicial", Format = DateTimePickerFormat.Short, Width = 110 };
        private readonly DateTimePicker dtpDataFinal = new DateTimePicker { Name = "dtpDataFinal", Format = DateTimePickerFormat.Short, Width = 110 };

        /// <summary>
        /// The card of the last month; lot 0 is every lot.
        /// </summary>
        public FichaDeEstoqueView(int idLocal, int idItem, int idLote, string numeroDoLote)
            : this(idLocal, idItem, idLote == 0 ? (int?)null : idLote, numeroDoLote, DateTime.Today.AddMonths(-1), DateTime.Today)
        {
        }

        /// <summary>
        /// The card of the period; a lot number null or empty is every lot.
        /// </summary>
        public FichaDeEstoqueView(int idLocal, int idItem, string numeroDoLote, DateTime dataInicial, DateTime dataFinal)
            : this(idLocal, idItem, null, numeroDoLote, dataInicial, dataFinal)
        {
        }

        /// <summary>
        /// Both public constructors end here. The pickers, the grid and the toolbar must be in
        /// place before the closing Carrega, which reads the dates and fills Movimentos.
        /// </summary>
        private FichaDeEstoqueView(int idLocal, int idItem, int? idLote, string numeroDoLote, DateTime dataInicial, DateTime dataFinal)
        {
            this.idLocal = idLocal;
            this.idItem = idItem;
            this.idLote = idLote;
            this.numeroDoLote = numeroDoLote;
            Text = "Ficha de estoque";
            AutoSize = false;
            Size = new Size(1100, 500);
            // Set before the first Carrega so it asks for the period given. For example, opened on
            // 15/03 by the int constructor, the period is 15/02 to 15/03.
            dtpDataInicial.Value = dataInicial;
            dtpDataFinal.Value = dataFinal;
            gridMovimentos.Columns.AddRange(
                Grade.Coluna(nameof(FichaDeEstoqueDTO.Movimento.Data), "Data"),
                Grade.Coluna(nameof(FichaDeEstoqueDTO.Movimento.Origem), "Origem"),
                Grade.Coluna(nameof(FichaDeEstoqueDTO.Movimento.NumeroDocumento), "Documento"),
                Grade.Coluna(nameof(FichaDeEstoqueDTO.Movimento.NumeroDoLote), "Lote"),
                Grade.Coluna(nameof(FichaDeEstoqueDTO.Movimento.Historico), "Histórico"),
                Grade.Coluna(nameof(FichaDeEstoqueDTO.Movimento.QuantidadeEntrada), "Entrada", "#,##0.00##"),
                Grade.Coluna(nameof(FichaDeEstoqueDTO.Movimento.QuantidadeSaida), "Saída", "#,##0.00##"),
                Grade.Coluna(nameof(FichaDeEstoqueDTO.Movimento.Valor), "Valor", "#,##0.00"),
                Grade.Coluna(nameof(FichaDeEstoqueDTO.Movimento.QuantidadeSaldo), "Saldo", "#,##0.00##"),
                Grade.Coluna(nameof(FichaDeEstoqueDTO.Movimento.ValorSaldo), "Valor do saldo", "#,##0.00"),
                Grade.Coluna(nameof(FichaDeEstoqueDTO.Movimento.CustoMedio), "Custo médio", "#,##0.0000"));
            // Column 0 is Data, the first one added, and it gets a date format here. The numeric
            // columns took theirs from Grade.Coluna.
            gridMovimentos.Columns[0].DefaultCellStyle.Format = "dd/MM/yyyy";
            // Bound once to Movimentos, a get-only list, so each reload changes that list's rows
            // without binding the grid again.
            gridMovimentos.DataSource = Movimentos;
            var btAtualizar = new Button { Name = "btAtualizar", Text = "Atualizar (F5)", AutoSize = true };
            // Reloads with whatever dates the pickers hold at the moment of the click.
            btAtualizar.Click += (s, e) => Carrega();
            MontaLista(gridMovimentos, new Label { Text = "Período:", AutoSize = true, Margin = new Padding(3, 7, 0, 0) }, dtpDataInicial, new Label { Text = "a", AutoSize = true, Margin = new Padding(0, 7, 0, 0) }, dtpDataFinal, btAtualizar);
            // F5 presses Atualizar; AtribuiAtalhos also makes Esc close the window.
            AtribuiAtalhos((Keys.F5, btAtualizar));
            // The first load runs inside the constructor; if it fails, the message is shown and
            // the grid stays empty.
            Carrega();
        }

        /// <summary>
        /// The rows of the card, the balance before the period first.
        /// </summary>
        public ExtendedBindingList<FichaDeEstoqueDTO.Movimento> Movimentos { get; } = new ExtendedBindingList<FichaDeEstoqueDTO.Movimento>();

        public void Carrega()
        {
            try
            {
                showWaitCursor();
                // Only the Date part of each picker is sent, so a time the control may carry is
                // dropped.
                var ficha = Estoques.ConsultaFichaDeEstoque(Login.SessionId, idLocal, idItem, idLote, numeroDoLote, dtpDataInicial.Value.Date, dtpDataFinal.Value.Date);
                Text = $"Ficha de estoque - {ficha.NomeDoItem} ({ficha.Unidade}) - {ficha.NomeDoLocal}" + (string.IsNullOrEmpty(numeroDoLote) ? string.Empty : $" - Lote {numeroDoLote}");
                // Reached only after a successful query, so a failure leaves the earlier rows and
                // title as they were.
                Movimentos.Replace(ficha.Movimentos);
            }
            catch (Exception ex)
            {
                // Any exception ends up here, whether from the service or from building the title.
                // The wait cursor is restored in finally either way.
                showMessage(ex);
            }
            finally
            {
                showDefaultCursor();
            }
        }
    }
}
