/*
 * Runs the weighing list screen for one scale. It loads the weighings of the selected scale and
 * date range into Pesagens, and wraps each one in a PesagemVM that derives the row's status text,
 * colour and icon. Most row actions take a row index and follow the same path: check a permission,
 * read the full weighing through DataLink or the web services, open a dialog on the IPesagensView,
 * save, queue the weighing for upload when offline, then copy the result into the row's proxy with
 * adapta and call ResetBindings. The scale, lavouras, preferences, drivers and ticket copy count
 * are loaded lazily and kept in fields; changing the scale or refreshing clears some of them. Row
 * actions show their errors through the view, and an index outside the list ends them without a
 * message.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using Constants.VO;
using DataTransfer.DTO;
using DataTransfer.Factory;
using DataTransfer.Proxy;
using Domain.selectable;
using Facilities;
using Facilities.Caches;
using Facilities.classes;
using GRBase.BusinessRules;
using GRBase.generico;
using PelviZa.Interfaces;
using PelviZa.PdfBuilders;
using GRBase.viewModel;
using Infra.Type;
using Infra.TypeExtension;
using Newtonsoft.Json;
using PdfUtility;
using WebserviceClients;
using WebserviceClients.Rest;
using GRDataLink;
using static GRDataLink.DataLinkProxy;
using System.Text;
using System.Drawing;
using GRBase.Properties;

namespace PelviZa.ViewModels
{
    public class PesagensViewModel : VmBase
    {
        /// <summary>
        /// String values passed as tipoDeSaida to EmiteTicket. Impressa prints the ticket PDF and
        /// Pdf opens it in a viewer. Nula, like any value not listed in that switch, emits the
        /// ticket without producing any output.
        /// </summary>
        public static class TipoDeSaida
        {
            public const string Nula = "Nula";
            public const string Impressa = "Impressa";
            public const string Pdf = "Pdf";
        }

        /// <summary>
        /// Row object bound to the grid. It wraps one PesagemProxy, exposes its fields read-only,
        /// and works out Diferenca, the DocumentosVinculados text, Mensagem, CorDaFonte and Imagem
        /// again on every read. Changes made to the proxy therefore show in the grid once
        /// Pesagens.ResetBindings runs.
        /// </summary>
        public class PesagemVM
        {
            public PesagemProxy Pesagem { get; }

            /// <summary>
            /// These properties read straight through to the proxy, so they always show its current
            /// values and never hold copies of their own.
            /// </summary>
            public int NumeroDoTicket => Pesagem.NumeroDoTicket;
            public string TipoDeMovimentacao => Pesagem.TipoDeMovimentacao;
            public string NomeDoItemDeEstoque => Pesagem.NomeDoItemDeEstoque;
            public string NomeDaFazenda => Pesagem.NomeDaFazenda;
            public string DescricaoDaLavoura => Pesagem.DescricaoDaLavoura;
            public string NomeDoMotorista => Pesagem.NomeDoMotorista;
            public string PrimeiraPlaca => Pesagem.PrimeiraPlaca;
            public DateTime? DataEHoraDaEntrada => Pesagem.DataEHoraDaEntrada;
            public DateTime? DataEHoraDaSaida => Pesagem.DataEHoraDaSaida;
            public int? PesoNaEntrada => Pesagem.PesoNaEntrada;
            public int? PesoNaSaida => Pesagem.PesoNaSaida;
            public int? PesoLiquido => Pesagem.PesoLiquido;
            /// <summary>
            /// Balance still to be justified, shown only for an emitted ticket that is not
            /// cancelled. A balance of zero counts as no difference and comes back as null. The
            /// movement type string picks the balance, so a type other than the three listed never
            /// has one. For Recepção/Expedição the larger of the two balances wins: an entry
            /// balance of 300 and an exit balance of 0 give 300.
            /// </summary>
            public int? Diferenca
            {
                get
                {
                    // A ticket not yet emitted, or one already cancelled, never has a difference,
                    // so Mensagem cannot report Diferença for those rows.
                    if (!DataEHoraDaEmissaoDoTicket.HasValue || DataEHoraDoCancelamento.HasValue)
                        return null;

                    switch (TipoDeMovimentacao)
                    {
                        case "Recepção":
                            return Pesagem.SaldoAVincularEntrada != 0 ? (int?)Pesagem.SaldoAVincularEntrada : null;
                        case "Expedição":
                            return Pesagem.SaldoAVincularSaida != 0 ? (int?)Pesagem.SaldoAVincularSaida : null;
                        case "Recepção/Expedição":
                            var diferenca = Math.Max(Pesagem.SaldoAVincularEntrada, Pesagem.SaldoAVincularSaida);
                            return diferenca != 0 ? (int?)diferenca : null;
                        default:
                            return null;
                    }
                }
            }
            public DateTime? DataEHoraDaEmissaoDoTicket => Pesagem.DataEHoraDaEmissaoDoTicket;
            public int? IdClassificacao => Pesagem.IdClassificacao;
            public DateTime? DataEHoraDoCancelamento => Pesagem.DataEHoraDoCancelamento;
            /// <summary>
            /// Builds the multi-line text of linked documents, one line per document, with the
            /// weight grouped by thousands in the current culture. Difference justifications show
            /// only their weight. Other types show type, number and weight, so a romaneio numbered
            /// SEQUENCIA 58 with 15000 kg reads 'ROMANEIO DE ENTRADA SEQUENCIA 58: 15,000 Kg', or
            /// 15.000 under a culture that groups with dots.
            /// </summary>
            public string DocumentosVinculados
            {
                get
                {
                    // Returns null rather than an empty string when the list is missing or empty.
                    if (Pesagem.DocumentosVinculados == null || !Pesagem.DocumentosVinculados.Any())
                        return null;

                    var sb = new StringBuilder();

                    for (var i = 0; i < Pesagem.DocumentosVinculados.Count; ++i)
                    {
                        var doc = Pesagem.DocumentosVinculados[i];
                        var linha = doc.Tipo == "JUSTIFICATIVA DE DIFERENÇA - ENTRADA" || doc.Tipo == "JUSTIFICATIVA DE DIFERENÇA - SAÍDA"
                            ? string.Format("JUSTIFICATIVA DE DIFERENÇA {0:#,##0} Kg", doc.Peso)
                            : string.Format("{0} {1}: {2:#,##0} Kg", doc.Tipo, doc.Numero, doc.Peso);
                        // The last document is appended without a line break, so the cell ends
                        // without an empty line.
                        if (i == Pesagem.DocumentosVinculados.Count - 1)
                        {
                            sb.Append(linha);
                        }
                        else
                        {
                            sb.AppendLine(linha);
                        }
                    }

                    return sb.ToString();
                }
            }
            public string Observacoes => Pesagem.Observacoes;

            /// <summary>
            /// Status text, checked in order of priority. A cancelled ticket reports Cancelado even
            /// when it also has a balance; after that comes a difference, then a ticket still
            /// waiting to be emitted. An emitted ticket with nothing pending gives null. Diferenca
            /// is always null for unemitted tickets, so Diferença and Ticket não emitido never
            /// apply to the same row.
            /// </summary>
            public string Mensagem
            {
                get
                {
                    if (DataEHoraDoCancelamento.HasValue)
                        return "Cancelado";
                    if (Diferenca != null && Diferenca != 0)
                        return "Diferença";
                    if (!DataEHoraDaEmissaoDoTicket.HasValue)
                        return "Ticket não emitido";
                    return null;
                }
            }
            /// <summary>
            /// Maps the Mensagem strings to a font colour. The strings here and in Imagem must
            /// match Mensagem exactly; a mismatch makes the row fall back to black text and the
            /// done icon.
            /// </summary>
            public Color CorDaFonte
            {
                get
                {
                    switch (Mensagem)
                    {
                        case "Cancelado": return Color.Gray;
                        case "Diferença": return Color.Red;
                        case "Ticket não emitido": return Color.Blue;
                        default: return Color.Black;
                    }
                }
            }
            /// <summary>
            /// Icon for the status, taken from the shared resources with the same keys as
            /// CorDaFonte. The property is virtual, so a subclass can choose other icons.
            /// </summary>
            public virtual System.Drawing.Image Imagem
            {
                get
                {
                    switch (Mensagem)
                    {
                        case "Cancelado": return Resources.baseline_delete_outline_black_18dp;
                        case "Diferença": return Resources.baseline_warning_amber_black_18dp;
                        case "Ticket não emitido": return Resources.outline_more_time_black_18dp;
                        default: return Resources.outline_done_black_18dp;
                    }
                }
            }

            public PesagemVM(PesagemProxy pesagem)
            {
                Pesagem = pesagem;
            }
        }

        /// <summary>
        /// The view this class drives. Cursors, messages, confirmations and every edit dialog go
        /// through it.
        /// </summary>
        private readonly IPesagensView view;
        /// <summary>
        /// Drivers keyed by name. The field is null until an insert or edit first needs it;
        /// carregaMotoristas fills it, and atualizaMotoristas then adds each new name.
        /// </summary>
        private Dictionary<string, MotoristaDTO> motoristas;
        /// <summary>
        /// Per-id memo of the companies used in ticket headers. recuperaEmpresa fills it, and
        /// nothing here clears it.
        /// </summary>
        private readonly Dictionary<int, EmpresaDTO> empresas = new Dictionary<int, EmpresaDTO>();
        /// <summary>
        /// Cached result of BalancasAutorizadas. Nothing in this class resets it, so the authorized
        /// list is read once per view model.
        /// </summary>
        private List<BalancaProxy> balancasAutorizadas;
        /// <summary>
        /// Cached record of the scale IdBalanca selects. Null means it is read again on next use;
        /// the IdBalanca setter and AtualizaPesagens set it to null.
        /// </summary>
        private BalancaDTO balanca;
        /// <summary>
        /// Selected scale id. It stays null until the first read, which picks the first authorized
        /// scale.
        /// </summary>
        private int? idBalanca;
        /// <summary>
        /// Date range passed to ListaPesagens. Both ends start at today, so a new screen lists only
        /// today's weighings.
        /// </summary>
        private DateTime dataInicial = DateTime.Today;
        private DateTime dataFinal = DateTime.Today;
        /// <summary>
        /// Zero means the parameter has not been read yet; after the first read of
        /// NumeroDeViasDoTicket the field holds a value from 1 to 3.
        /// </summary>
        private int numeroDeViasDoTicket;
        private string textoBusca;
        private PreferenciasNotaFiscalDeSaidaDTO preferencias;
        /// <summary>
        /// Cached lavouras of the selected scale. The field is null until they load, and stays null
        /// after a failed load.
        /// </summary>
        private List<LavouraProxy> lavouras;

        /// <summary>
        /// Rows shown in the grid. Actions change the wrapped proxies in place, or insert at the
        /// top, and then call ResetBindings so the derived columns are drawn again.
        /// </summary>
        public ExtendedBindingList<PesagemVM> Pesagens { get; } = new ExtendedBindingList<PesagemVM>();

        /// <summary>
        /// The first read picks the first authorized scale, so it throws when the user has none.
        /// Setting a different id drops the cached scale and lavouras, reloads the rows for that
        /// scale and raises notifications for the dependent properties. Setting the id already
        /// selected does nothing.
        /// </summary>
        public int IdBalanca
        {
            get
            {
                if (idBalanca != null)
                    return idBalanca.Value;
                // BalancasAutorizadas throws on an empty list, so First() here always finds an
                // element.
                idBalanca = BalancasAutorizadas.First().Id;
                return idBalanca.Value;
            }
            set
            {
                // The comparison goes through the getter, so setting the id before any read first
                // loads the authorized scales.
                if (IdBalanca == value)
                    return;
                idBalanca = value;
                balanca = null;
                lavouras = null;
                carregaPesagens();
                notify(cd.Balanca);
                notify(cd.Lavouras);
                notify(cd.IdBalanca);
            }
        }

        /// <summary>
        /// Start date as dd/MM/yyyy text; DateTime.MinValue shows as an empty box. The setter only
        /// stores the date and notifies. The rows are reloaded when AplicaFiltro runs.
        /// </summary>
        public string DataInicial
        {
            get
            {
                return dataInicial == DateTime.MinValue ? string.Empty : dataInicial.ToString("dd/MM/yyyy");
            }
            set
            {
                // The new text is compared with the current date already formatted, so entering
                // the same date text again raises no notification.
                if (string.Equals(DataInicial, value, StringComparison.Ordinal))
                    return;
                dataInicial = value.FormatAndParse();
                notify(cd.DataInicial);
            }
        }

        /// <summary>
        /// End of the range, with the same rules as DataInicial: empty for MinValue, no reload
        /// until AplicaFiltro.
        /// </summary>
        public string DataFinal
        {
            get
            {
                return dataFinal == DateTime.MinValue ? string.Empty : dataFinal.ToString("dd/MM/yyyy");
            }
            set
            {
                if (string.Equals(DataFinal, value, StringComparison.Ordinal))
                    return;
                dataFinal = value.FormatAndParse();
                notify(cd.DataFinal);
            }
        }

        /// <summary>
        /// Full record of the selected scale, read through DataLink on first use and kept until the
        /// scale changes or AtualizaPesagens runs. It supplies the id, prefix, name, active flag,
        /// lock time and ticket layout that the actions use.
        /// </summary>
        [SuppressMessage("ReSharper", "ConvertIfStatementToReturnStatement")]
        public BalancaDTO Balanca
        {
            get
            {
                if (balanca != null)
                    return balanca;
                balanca = DataLink.ConsultaBalanca(IdBalanca);
                return balanca;
            }
        }

        /// <summary>
        /// Each read goes to the system parameter cache; this class stores nothing for it.
        /// </summary>
        public decimal ToleranciaDiferencaDePesoRomaneios
        {
            get
            {
                return Cache.ParametroDeSistemaCache.ValorDeParametroAsDecimal("TOLERANCIA_DIFERENCA_PESO_ROMANEIOS");
            }
        }

        /// <summary>
        /// Both compare the exact runtime type of DataLink, so each is true only for that class
        /// itself and false for a subclass. Several actions below are hidden or refused when the
        /// local store is in use.
        /// </summary>
        public bool IsOffLine => DataLink.GetType() == typeof(LocalDataLink);
        public bool IsOnline => DataLink.GetType() == typeof(RemoteDataLink);
        /// <summary>
        /// Each flag asks Login.PodeAcessar about a fixed permission code. Flags that also test the
        /// data link allow their action only with RemoteDataLink, or only when the local store is
        /// not in use.
        /// </summary>
        public bool IsInclusaoDePesagensHabilitada => Login.PodeAcessar(524);
        public bool IsAlteracaoDePesagensHabilitada => Login.PodeAcessar(525);
        public bool IsCancelamentoDePesagensHabilitado => Login.PodeAcessar(526);
        public bool IsReaberturaHabilitada => !IsOffLine && Login.PodeAcessar(1048);
        public bool IsJustificacaoDeDiferencaHabilitada => !IsOffLine && Login.PodeAcessar(1080);
        public bool IsEmissaoDeTicketsHabilitada => Login.PodeAcessar(527);
        public bool IsInclusaoDeClassificacoesDeProdutosHabilitada => DataLink.GetType() == typeof(RemoteDataLink) && Login.PodeAcessar(884);
        public bool IsInclusaoDeRomaneiosHabilitada => DataLink.GetType() == typeof(RemoteDataLink) && Login.PodeAcessar(318);
        public bool IsInclusaoDeNotasFiscaisDeSaidaHabilitada => DataLink.GetType() == typeof(RemoteDataLink) && Login.PodeAcessar(517);
        public bool IsInclusaoDeNotasFiscaisDeFornecedoresHabilitada => DataLink.GetType() == typeof(RemoteDataLink) && Login.PodeAcessar(68);
        public bool IsConsultaDeDocumentoVinculadoHabilitada => DataLink.GetType() == typeof(RemoteDataLink);
        public bool IsInclusaoDeDocumentoVinculadoVisivel => !IsOffLine;
        public bool IsApresentacaoDeDocumentoVinculadoVisivel => !IsOffLine;
        /// <summary>
        /// Synchronization and closing the offline session are offered only while the local store
        /// is in use.
        /// </summary>
        public bool IsSincronizacaoVisivel => IsOffLine;
        public bool IsEncerramentoDePesagemOffLineVisivel => IsOffLine;
        public bool IsIrpfAtivado => Cache.ParametroDeSistemaCache.ValorDeParametroAsBool("IRPF_ATIVADO");

        /// <summary>
        /// Copy count for printed tickets, read from a system parameter and limited to 1 to 3: a
        /// parameter of 0 gives 1 and a parameter of 5 gives 3. The stored value is then always
        /// positive, so the parameter is read only once per view model.
        /// </summary>
        public int NumeroDeViasDoTicket
        {
            get
            {
                if (numeroDeViasDoTicket > 0)
                    return numeroDeViasDoTicket;
                numeroDeViasDoTicket = Cache.ParametroDeSistemaCache.ValorDeParametroAsInt("NUMERO_VIAS_TICKET_PESAGEM");
                if (numeroDeViasDoTicket < 1)
                    numeroDeViasDoTicket = 1;
                if (numeroDeViasDoTicket > 3)
                    numeroDeViasDoTicket = 3;
                return numeroDeViasDoTicket;
            }
        }

        /// <summary>
        /// Search text. Setting a new value filters the loaded rows at once through
        /// procuraPesagens; setting the same value does nothing.
        /// </summary>
        public string TextoBusca
        {
            get { return textoBusca; }
            set
            {
                if (string.Equals(textoBusca, value, StringComparison.Ordinal))
                    return;
                textoBusca = value;
                notify(cd.TextoBusca);
                procuraPesagens();
            }
        }

        /// <summary>
        /// Outgoing-invoice preferences, stored per user as JSON under
        /// PreferenciasNotaFiscalDeSaida. A default DTO is used when nothing is stored. The result
        /// is cached, so the field preferencias holds it once this getter has run.
        /// </summary>
        public PreferenciasNotaFiscalDeSaidaDTO Preferencias
        {
            get
            {
                if (preferencias != null)
                    return preferencias;
                var json = Login.GetPreferencia("PreferenciasNotaFiscalDeSaida", null);
                preferencias = json == null ? new PreferenciasNotaFiscalDeSaidaDTO() : JsonConvert.DeserializeObject<PreferenciasNotaFiscalDeSaidaDTO>(json);
                return preferencias;
            }
        }

        /// <summary>
        /// Scales the user may use, read once. With the local store the query passes user id 0
        /// instead of the logged-in id. An empty list throws, which also makes the first read of
        /// IdBalanca throw.
        /// </summary>
        [SuppressMessage("ReSharper", "ConvertIfStatementToReturnStatement")]
        public List<BalancaProxy> BalancasAutorizadas
        {
            get
            {
                if (balancasAutorizadas != null)
                    return balancasAutorizadas;
                var idUsuario = DataLink.GetType() == typeof(RemoteDataLink) ? Login.IdUsuario : 0;
                balancasAutorizadas = DataLink.ListaBalancasAutorizadas(idUsuario);
                if (!balancasAutorizadas.Any())
                    throw new Exception("Nenhuma balança autorizada ao usuário!");
                return balancasAutorizadas;
            }
        }

        /// <summary>
        /// Lavouras of the selected scale, used by the weighing dialogs and by the outgoing
        /// invoice. A failed load shows the error and returns null; the field stays null, so the
        /// next read tries again.
        /// </summary>
        public List<LavouraProxy> Lavouras
        {
            get
            {
                if (lavouras != null)
                    return lavouras;
                try
                {
                    // The cursor goes back to normal in finally whether the load works or fails.
                    view.showWaitCursor();
                    lavouras = DataLink.ListaLavourasParaPesagem(IdBalanca);
                }
                catch (Exception ex)
                {
                    view.showMessage(ex);
                }
                finally
                {
                    view.showDefaultCursor();
                }
                return lavouras;
            }
        }

        /// <summary>
        /// Refreshes the shared caches that the dialogs and invoices read, then loads today's rows
        /// for the default scale. carregaPesagens catches a failure while loading rows and shows
        /// it, so the constructor does not throw it.
        /// </summary>
        public PesagensViewModel(IPesagensView view)
        {
            this.view = view;
            Cache.Atualiza(new List<CacheBase>
            {
                Cache.EmpresaCache,
                Cache.UnidadeDeMedidaCache,
                Cache.ItemDeEstoqueCache,
                Cache.AnoAgricolaCache,
                Cache.LocalDeArmazenagemCache,
            });
            carregaPesagens();
        }

        /// <summary>
        /// Creates a new weighing on the selected scale and returns true only when the dialog is
        /// confirmed. A missing permission or an invalid scale is shown and gives false. The new
        /// row goes in at the top with an empty proxy, which adapta then fills from the edited DTO.
        /// </summary>
        public bool IncluiPesagem()
        {
            try
            {
                if (!IsInclusaoDePesagensHabilitada)
                    throw new Exception("Sem permissão!");
                validaBalanca();
                // Balanca is read before the field balanca on the next lines, and that read is
                // what fills the field.
                var pesagem = new PesagemDTO
                {
                    IdBalanca = Balanca.Id,
                    PrefixoDaBalanca = Balanca.Prefixo,
                    NomeDaBalanca = balanca.Nome
                };
                // atualizaMotoristas below needs the dictionary, so it is loaded here while it is
                // still null.
                if (motoristas == null)
                    carregaMotoristas();
                if (!view.EditaPesagem(pesagem, Balanca, motoristas, Lavouras, false))
                    return false;
                // With the local store, each saved change is queued for a later upload. Online,
                // nothing is queued.
                if (IsOffLine)
                    PesagensUploader.IncluiPesagemNaFila(pesagem);
                // A new driver name is added to the suggestions for the next edit without any
                // reload.
                atualizaMotoristas(pesagem.NomeDoMotorista, pesagem.PrimeiraPlaca, pesagem.SegundaPlaca);
                var proxy = new PesagemProxy();
                Pesagens.Insert(0, new PesagemVM(proxy));
                adapta(pesagem, proxy);
                Pesagens.ResetBindings();
                return true;
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
                return false;
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Edits a weighing, or opens it read-only when the user may not edit or the ticket is
        /// already emitted. The dialog works on a clone, and its values are copied back into the
        /// DTO only on confirmation, so a cancelled dialog leaves the DTO as it was read.
        /// </summary>
        public void AlteraPesagem(int indice)
        {
            try
            {
                if (!IsAlteracaoDePesagensHabilitada)
                {
                    ConsultaPesagem(indice);
                    return;
                }
                validaBalanca();
                view.showWaitCursor();
                var proxy = Pesagens[indice].Pesagem;
                // The row's proxy holds only list columns, so the full DTO is read through
                // DataLink before the checks and the edit.
                var pesagem = DataLink.ConsultaPesagem(proxy);
                view.showDefaultCursor();
                if (pesagem.DataEHoraDaEmissaoDoTicket != null)
                {
                    ConsultaPesagem(indice);
                    return;
                }
                if (motoristas == null)
                    carregaMotoristas();
                var clone = pesagem.Clona();
                if (!view.EditaPesagem(clone, Balanca, motoristas, Lavouras, false))
                    return;
                // Copia writes the clone's values into the DTO read earlier, and that same object
                // then goes to the upload queue and to adapta.
                PesagemDTO.Copia(clone, pesagem);
                if (IsOffLine)
                    PesagensUploader.IncluiPesagemNaFila(pesagem);
                atualizaMotoristas(pesagem.NomeDoMotorista, pesagem.PrimeiraPlaca, pesagem.SegundaPlaca);
                adapta(pesagem, proxy);
                Pesagens.ResetBindings();
            }
            catch (ArgumentOutOfRangeException)
            {
                // An index outside Pesagens, as when no row is selected, ends the action without a
                // message; every row action below follows the same rule.
                return;
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Emits a ticket if it has not been emitted yet, then outputs it. An unemitted ticket
        /// needs confirmation and gets the current time as its emission time, but it is saved only
        /// when its net weight is known. The PDF is built from the DTO for Impressa and Pdf; Nula
        /// produces no output.
        /// </summary>
        public void EmiteTicket(int indice, string tipoDeSaida)
        {
            try
            {
                if (!IsEmissaoDeTicketsHabilitada)
                    throw new Exception("Sem permissão!");
                view.showWaitCursor();
                var proxy = Pesagens[indice].Pesagem;
                var pesagem = DataLink.ConsultaPesagem(proxy);
                view.showDefaultCursor();
                if (pesagem.DataEHoraDoCancelamento != null)
                {
                    view.showMessage("A pesagem está cancelada!");
                    return;
                }
                // Online, a locked scale cannot emit a new ticket here. An already emitted ticket
                // can still be printed again.
                if (pesagem.DataEHoraDaEmissaoDoTicket == null && DataLink.GetType() == typeof(RemoteDataLink))
                {
                    if (Balanca.DataEHoraDoBloqueio != null)
                        throw new Exception("Para emissão deste ticket, utilize o Gerente Rural Offline!");
                }
                if (pesagem.DataEHoraDaEmissaoDoTicket == null)
                {
                    if (!view.Confirma("Confirma a emissão?"))
                        return;
                    // Without a net weight no emission time is set and nothing is saved, yet the
                    // row is still refreshed and the output is still produced.
                    if (pesagem.PesoLiquido != null)
                    {
                        if (pesagem.DataEHoraDaEmissaoDoTicket == null)
                        {
                            // The emission time is the local clock at the moment the user
                            // confirms.
                            pesagem.DataEHoraDaEmissaoDoTicket = DateTime.Now;
                            view.showWaitCursor();
                            pesagem = DataLink.SalvaPesagem(pesagem);
                            view.showDefaultCursor();
                        }
                    }
                    adapta(pesagem, proxy);
                    Pesagens.ResetBindings();
                }
                // The company name and logo for the ticket header come from the per-id memo, so
                // repeated prints skip the cache lookup.
                var empresa = recuperaEmpresa(pesagem.IdEmpresa);
                if (IsOffLine)
                    PesagensUploader.IncluiPesagemNaFila(pesagem);
                // The PDF gets the ticket copy count and the scale's layout. FileWriter writes it
                // out, and its result goes to the printer or to the viewer.
                switch (tipoDeSaida)
                {
                    case TipoDeSaida.Impressa:
                        ImpressorDeArquivo.Imprime(FileWriter.Write(PesagemPdfBuilder.GeraPdf(pesagem, NumeroDeViasDoTicket, empresa.Nome, empresa.Logotipo, Balanca.LayoutTicket)));
                        break;
                    case TipoDeSaida.Pdf:
                        PdfViewer.View(FileWriter.Write(PesagemPdfBuilder.GeraPdf(pesagem, NumeroDeViasDoTicket, empresa.Nome, empresa.Logotipo, Balanca.LayoutTicket)));
                        break;
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                return;
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Cancels a weighing after asking for a justification. A null justification means the
        /// dialog was cancelled and nothing changes. Otherwise the cancellation time is set, the
        /// weighing is saved, queued when the local store is in use, and copied into the row.
        /// </summary>
        public void CancelaPesagem(int indice)
        {
            try
            {
                if (!IsCancelamentoDePesagensHabilitado)
                    throw new Exception("Sem permissão!");
                // Online, a locked scale refuses cancellation. With the local store the lock is
                // not checked at this point.
                if (DataLink.GetType() == typeof(RemoteDataLink))
                {
                    if (Balanca.DataEHoraDoBloqueio != null)
                        throw new Exception("Balança bloqueada!");
                }
                var proxy = Pesagens[indice].Pesagem;
                // Checked on the cached row, before the weighing is read: any linked document
                // blocks cancellation.
                if (proxy.DocumentosVinculados != null && proxy.DocumentosVinculados.Any())
                    throw new Exception("Operação não permitida para tickets já vinculados a outros documentos. Para cancelar, é necessário primeiro desvincular!");
                view.showWaitCursor();
                var pesagem = DataLink.ConsultaPesagem(proxy);
                view.showDefaultCursor();
                if (pesagem.DataEHoraDoCancelamento != null)
                {
                    view.showMessage("Pesagem já cancelada!");
                    return;
                }
                var justificativa = view.EditaJustificativaDeCancelamento();
                if (justificativa == null)
                    return;
                pesagem.DataEHoraDoCancelamento = DateTime.Now;
                // The justification is appended to the observations: 'Obs' becomes 'Obs -
                // JUSTIFICATIVA CANCELAMENTO: motivo', and a null observation gets only the prefix
                // and the text.
                pesagem.Observacoes = pesagem.Observacoes != null
                    ? pesagem.Observacoes + " - JUSTIFICATIVA CANCELAMENTO: " + justificativa
                    : "JUSTIFICATIVA CANCELAMENTO: " + justificativa;
                view.showWaitCursor();
                pesagem = DataLink.SalvaPesagem(pesagem);
                view.showDefaultCursor();
                if (IsOffLine)
                    PesagensUploader.IncluiPesagemNaFila(pesagem);
                adapta(pesagem, proxy);
                Pesagens.ResetBindings();
            }
            catch (ArgumentOutOfRangeException)
            {
                return;
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Shows the full weighing read-only. No scale and no drivers are passed because nothing is
        /// edited.
        /// </summary>
        public void ConsultaPesagem(int indice)
        {
            try
            {
                view.showWaitCursor();
                var proxy = Pesagens[indice].Pesagem;
                var pesagem = DataLink.ConsultaPesagem(proxy);
                view.showDefaultCursor();
                view.EditaPesagem(pesagem, null, null, Lavouras, true);
            }
            catch (ArgumentOutOfRangeException)
            {
                return;
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Full refresh. The shared caches are updated, and the local lists of farms, lavouras,
        /// state registrations and scales are dropped so they load again. The cached scale and
        /// lavouras are cleared and the rows are reloaded. The authorized scales and the drivers
        /// stay cached. An active search is applied again to the new rows.
        /// </summary>
        public void AtualizaPesagens()
        {
            try
            {
                view.showWaitCursor();
                Cache.Atualiza(new List<CacheBase>
                {
                    Cache.EmpresaCache,
                    Cache.UnidadeDeMedidaCache,
                    Cache.ItemDeEstoqueCache,
                    Cache.AnoAgricolaCache,
                    Cache.LocalDeArmazenagemCache,
                });
                CacheLocal.Fazendas = null;
                CacheLocal.Lavouras = null;
                CacheLocal.InscricoesEstaduais = null;
                CacheLocal.Balancas = null;
                lavouras = null;
                balanca = null;
                carregaPesagens();
                if (textoBusca != null)
                    procuraPesagens();
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Sorts the loaded rows by the named property; nothing is reloaded.
        /// </summary>
        public void OrdenaPesagens(string nomeDaPropriedade)
        {
            Pesagens.Sort(nomeDaPropriedade);
        }

        /// <summary>
        /// Starts a product classification for the row, with at most one per weighing. The
        /// preferred classification table is used only when it belongs to the same crop as the
        /// product. With an item of crop 7, a table of crop 7 fills IdTabela and the table name,
        /// while a table of crop 3 leaves 0 and null.
        /// </summary>
        public void IncluiClassificacaoDeProduto(int indice)
        {
            try
            {
                if (!IsInclusaoDeClassificacoesDeProdutosHabilitada)
                    throw new Exception("Sem permissão!");
                view.showWaitCursor();
                var proxy = Pesagens[indice].Pesagem;
                if (proxy.IdClassificacao != null)
                {
                    view.showInfo("Classificação já incluída para este ticket!");
                    return;
                }
                var idTabela = Login.GetPreferenciaAsInt("ClassificacoesDeProdutosIdTabela", 0);
                var tabela = CacheLocal.TabelasDeClassificacaoDeGraos.FirstOrDefault(t => t.Id == idTabela);
                var itemDeEstoque = Cache.ItemDeEstoqueCache.Consulta(proxy.IdItemDeEstoque);
                // A missing item or an item without a crop gives crop id 0.
                var cultura = CacheLocal.Culturas.FirstOrDefault(c => c.Id == (itemDeEstoque?.IdCultura ?? 0));
                var idCultura = cultura?.Id ?? 0;
                var dto = new ClassificacaoDeProdutoDTO
                {
                    DataEHora = DateTime.Now,
                    IdCultura = idCultura,
                    IdFazenda = proxy.IdFazenda,
                    IdTabela = tabela == null || tabela.IdCultura != idCultura ? 0 : tabela.Id,
                    IdPesagem = proxy.Id,
                    NomeDaCultura = cultura?.Nome,
                    NomeDaFazenda = proxy.NomeDaFazenda,
                    NomeDaTabela = tabela == null || tabela.IdCultura != idCultura ? null : tabela.Nome,
                    NumeroDoTicket = proxy.NumeroDoTicket,
                    PlacaDoVeiculo = proxy.PrimeiraPlaca,
                    PrefixoDaBalanca = proxy.PrefixoDaBalanca,
                    QuantidadeBase = proxy.PesoLiquido,
                    Tipo = proxy.TipoDeMovimentacao == "Expedição" ? "Expedição" : "Recepção de produção de terceiros",
                    Itens = new List<ClassificacaoDeProdutoDTO.Item>()
                };
                // Without a table of the product's crop the classification starts with no items.
                // With one, each table variable becomes an empty item for the user to fill in.
                if (tabela != null && tabela.IdCultura == idCultura)
                {
                    foreach (var variavel in tabela.Variaveis)
                    {
                        var item = new ClassificacaoDeProdutoDTO.Item
                        {
                            IdVariavel = variavel.Id,
                            NomeDaVariavel = variavel.Nome
                        };
                        dto.Itens.Add(item);
                    }
                }
                if (!view.EditaClassificacaoDeProduto(dto, false))
                    return;
                // The classification id is taken from the DTO after the dialog confirms. This
                // marks the row, so a second inclusion on it is refused.
                proxy.IdClassificacao = dto.Id;
                Pesagens.ResetBindings();
            }
            catch (ArgumentOutOfRangeException)
            {
                return;
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Creates an entry romaneio from a closed reception weighing. The weighing is read from
        /// the web service and must pass each check in turn before the dialog opens. The romaneio
        /// starts with the weighing's data, the lavoura's year, farm and producer, and the user's
        /// romaneio preferences.
        /// </summary>
        public void IncluiRomaneioDeEntrada(int indice)
        {
            try
            {
                if (!IsInclusaoDeRomaneiosHabilitada)
                    throw new Exception("Sem permissão!");
                view.showWaitCursor();
                var proxy = Pesagens[indice].Pesagem;
                // Goes straight to the web service; the permission check above already limits this
                // action to RemoteDataLink.
                var pesagem = WebserviceClients.Services.Estoques2.ConsultaPesagem(Login.SessionId, proxy.Id);
                if (pesagem.DataEHoraDaEmissaoDoTicket == null)
                    throw new Exception("Ticket ainda não encerrado!");
                if (!pesagem.IsRecepcao && !pesagem.IsRecepcaoExpedicao)
                    throw new Exception("Operação não permitida para este tipo de movimentação!");
                if (pesagem.IdItemDeEstoque == null)
                    throw new Exception("Produto não informado!");
                if (recuperaIdCultura(pesagem.IdItemDeEstoque) == 0)
                    throw new Exception("Produto não relacionado a uma cultura agrícola!");
                if (pesagem.IsPesagemAvulsa)
                    throw new Exception("Operação não permitida para pesagem avulsa!");
                if (pesagem.DataEHoraDoCancelamento != null)
                    throw new Exception("Operação não permitida para pesagem cancelada!");
                if (pesagem.DataEHoraDaEntrada == null || pesagem.DataEHoraDaSaida == null)
                    throw new Exception("Pesagem ainda não finalizada!");
                // Each side that applies to the movement must still have weight to link. A
                // Recepção/Expedição needs both balances above zero; a Recepção needs only the
                // entry balance.
                if (((pesagem.IsRecepcao || pesagem.IsRecepcaoExpedicao) && pesagem.SaldoAVincularEntrada <= 0) || ((pesagem.IsExpedicao || pesagem.IsRecepcaoExpedicao) && pesagem.SaldoAVincularSaida <= 0))
                    throw new Exception("Pesagem sem saldo a vincular!");
                var itemDeEstoque = Cache.ItemDeEstoqueCache.Consulta(pesagem.IdItemDeEstoque);
                // The lavoura comes from the shared local list, not from the Lavouras property of
                // this scale.
                var lavoura = CacheLocal.Lavouras.FirstOrDefault(l => l.Id == pesagem.IdLavoura);
                if (lavoura == null)
                    throw new Exception("Lavoura não informada!");
                var idTabelaDeClassificacao = Login.GetPreferenciaAsInt("ROMANEIO_ID_TABELA_DE_CLASSIFICACAO", (int?)null);
                // The preferred table is kept below only when its crop matches the product's crop;
                // otherwise IdTabelaDeClassificacao is null.
                var tabelaDeClassificacao = CacheLocal.TabelasDeClassificacaoDeGraos.FirstOrDefault(t => t.Id == idTabelaDeClassificacao);
                var anoAgricola = Cache.AnoAgricolaCache.Consulta(lavoura.IdAnoAgricola);
                var idLocal = Login.GetPreferenciaAsInt("RomaneioIdLocalDeArmazenagem", 0);
                var local = Cache.LocalDeArmazenagemCache.Consulta(idLocal);
                // Gross weight and tare are the larger and the smaller of the two readings,
                // whichever came first: entry 42000 and exit 15000 give gross 42000 and tare
                // 15000. The description shows the ticket with at least three digits, so ticket 7
                // reads as 007.
                var romaneio = new RomaneioDeEntradaDTO
                {
                    AnoFormatado = anoAgricola?.AnoFormatado,
                    DataDaEntrada = pesagem.DataEHoraDaEntrada.Value,
                    Descontos = new List<RomaneioDeEntradaDTO.Desconto>(),
                    DescricaoDaPesagem = string.Format("{0}/{1:000} - {2:dd/MM/yyyy HH:mm} - {3}", pesagem.PrefixoDaBalanca, pesagem.NumeroDoTicket, pesagem.DataEHoraDaSaida.Value, pesagem.PrimeiraPlaca),
                    FretePorTonelada = Login.GetPreferenciaAsDecimal("ROMANEIO_FRETE_POR_TONELADA", 0m),
                    IdAnoAgricola = lavoura.IdAnoAgricola,
                    IdFazenda = lavoura.IdFazenda,
                    IdItemDeEstoque = pesagem.IdItemDeEstoque.Value,
                    IdLavoura = pesagem.IdLavoura,
                    IdLocalDeArmazenagem = idLocal,
                    IdPesagem = pesagem.Id,
                    IdProdutor = lavoura.IdEmpresa,
                    IdTabelaDeClassificacao = tabelaDeClassificacao != null && tabelaDeClassificacao.IdCultura == itemDeEstoque.IdCultura ? (int?)tabelaDeClassificacao.Id : null,
                    IdTransportadora = Login.GetPreferenciaAsInt("ROMANEIO_ID_TRANSPORTADORA", (int?)null),
                    NomeDoItemDeEstoque = itemDeEstoque?.Nome,
                    NomeDoLocalDeArmazenagem = local?.Nome,
                    NomeDoMotorista = pesagem.NomeDoMotorista,
                    NomeDoProdutor = lavoura.NomeDaEmpresa,
                    PlacaDoVeiculo1 = pesagem.PrimeiraPlaca,
                    PlacaDoVeiculo2 = pesagem.SegundaPlaca,
                    PesoBaseFrete = pesagem.PesoLiquido.Value,
                    PesoBruto = Math.Max(pesagem.PesoNaEntrada.Value, pesagem.PesoNaSaida.Value),
                    PesoLimpoESeco = pesagem.PesoLiquido.Value,
                    PesoLiquido = pesagem.PesoLiquido.Value,
                    PrecoReferenciaDescontoFrete = Login.GetPreferenciaAsDecimal("ROMANEIO_PRECO_REFERENCIA_DESCONTO_FRETE", 0m),
                    Safra = lavoura.Safra,
                    Tara = Math.Min(pesagem.PesoNaEntrada.Value, pesagem.PesoNaSaida.Value),
                    TipoDeOrigem = "LAVOURA",
                    ValorUnitario = Login.GetPreferenciaAsDecimal("ROMANEIO_PRECO_DE_PAUTA", 0m)
                };
                view.showWaitCursor();
                // The dialog receives the lavouras of the same agricultural year, harvest and crop
                // for this scale.
                var lavourasDoAnoSafraECultura = WebserviceClients.Services.PlanejamentoAgricola.ListaLavourasDoAnoSafraECultura(Login.SessionId, lavoura.IdAnoAgricola, lavoura.Safra, itemDeEstoque.IdCultura.Value, IdBalanca);
                view.showDefaultCursor();
                if (!view.EditaRomaneio(romaneio, lavourasDoAnoSafraECultura, false))
                    return;
                if (pesagem.DataEHoraDaEmissaoDoTicket == null)
                {
                    pesagem.DataEHoraDaEmissaoDoTicket = pesagem.DataEHoraDaSaida;
                    view.showWaitCursor();
                    var retorno = WebserviceClients.Services.Estoques2.SalvaPesagem(Login.SessionId, pesagem);
                    pesagem.TimeStamp = retorno.TimeStamp;
                }
                view.showDefaultCursor();
                // The row is read again from the server so that its linked weights update. The
                // link itself is then added to the row by hand, because adapta leaves
                // DocumentosVinculados alone.
                adapta(WebserviceClients.Services.Estoques2.ConsultaPesagem(Login.SessionId, pesagem.Id), proxy);
                // A romaneio without an origin number shows its sequence: id 58 gives SEQUENCIA
                // 58.
                var documentoVinculado = new PesagemProxy.DocumentoVinculado
                {
                    DataDeReferencia = romaneio.DataDaEntrada,
                    Id = romaneio.Id,
                    IdPesagem = pesagem.Id,
                    Numero = romaneio.NumeroRomaneioOrigem == null ? string.Format("SEQUENCIA {0}", romaneio.Id) : string.Format("{0}", romaneio.NumeroRomaneioOrigem),
                    Peso = romaneio.PesoLiquido,
                    Tipo = "ROMANEIO DE ENTRADA"
                };
                if (proxy.DocumentosVinculados == null)
                    proxy.DocumentosVinculados = new List<PesagemProxy.DocumentoVinculado>();
                proxy.DocumentosVinculados.Add(documentoVinculado);
                Pesagens.ResetBindings();
            }
            catch (ArgumentOutOfRangeException)
            {
                return;
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Creates an outgoing invoice for an emitted expedition weighing. The nested criaNota
        /// checks the weighing and builds an invoice with one item for the net weight and one
        /// volume. The caller picks the company, state registration and agricultural year from the
        /// user's preferences and records the link after confirmation.
        /// </summary>
        public void IncluiNotaFiscalDeSaida(int indice, TipoDeNotaFiscalDeSaidaVO tipo)
        {
            // Runs the checks in order and throws with the message of the first one that fails.
            // The item goes through ItemDeNotaFiscalDeSaidaBR.Calcula before it is added, and the
            // emission and exit dates are the exit reading's day.
            NotaFiscalDeSaidaDTO criaNota(PesagemDTO pesagem, EmpresaDTO empresa, string serie, InscricaoEstadualDTO inscricaoEstadual, AnoAgricolaDTO anoAgricola, ItemDeEstoqueDTO itemDeEstoque)
            {
                if (empresa == null)
                    throw new Exception("Cadastro da empresa não encontrado!");
                if (pesagem.IdItemDeEstoque == null)
                    throw new Exception("Produto não informado!");
                if (itemDeEstoque == null)
                    throw new Exception("Cadastro do produto não encontrado!");
                // Only Expedição and Recepção/Expedição may produce an outgoing invoice, and only
                // while exit balance remains.
                if (!pesagem.IsExpedicao && !pesagem.IsRecepcaoExpedicao)
                    throw new Exception("Operação não permitida para este tipo de movimentação!");
                if (pesagem.DataEHoraDoCancelamento != null)
                    throw new Exception("Operação não permitida para pesagem cancelada!");
                if (pesagem.DataEHoraDaEntrada == null || pesagem.DataEHoraDaSaida == null)
                    throw new Exception("Pesagem ainda não finalizada!");
                if (pesagem.SaldoAVincularSaida <= 0)
                    throw new Exception("Pesagem sem saldo a vincular!");
                var nota = new NotaFiscalDeSaidaDTO
                {
                    Tipo = tipo,
                    TipoDeNotaFiscal = TipoDeNotaFiscalVO.Saida.Id,
                    DataDeEmissao = pesagem.DataEHoraDaSaida.Value.Date,
                    DataDeSaida = pesagem.DataEHoraDaSaida.Value.Date,
                    IdEmpresa = empresa.Id,
                    NomeDaEmpresa = empresa.Nome,
                    SerieNotaFiscal = serie,
                    IdInscricaoEstadual = inscricaoEstadual?.Id,
                    NumeroDaInscricaoEstadual = inscricaoEstadual?.Numero,
                    DescricaoDaInscricaoEstadual = inscricaoEstadual?.Descricao,
                    IdAnoAgricola = anoAgricola?.Id,
                    NomeDoAnoAgricola = anoAgricola?.AnoFormatado,
                    IdPesagem = pesagem.Id,
                    PrefixoDaBalanca = pesagem.PrefixoDaBalanca,
                    NumeroDoTicketDePesagem = pesagem.NumeroDoTicket,
                    DataEHoraDaPesagem = pesagem.DataEHoraDaEmissaoDoTicket.Value,
                    PlacaDoVeiculo = pesagem.PrimeiraPlaca,
                    PlacaDoReboque = pesagem.SegundaPlaca,
                    PrimeiraPlacaDoVeiculo = pesagem.PrimeiraPlaca,
                    NotasReferenciadas = new List<NotaFiscalDeSaidaDTO.NotaReferenciadaDTO>()
                };
                var item = new NotaFiscalDeSaidaDTO.ItemDTO
                {
                    AbreviaturaDaUnidadeDeMedida = pesagem.AbreviaturaDaUnidadeDeMedida,
                    Especificacoes = pesagem.NomeDoItemDeEstoque,
                    IdUnidadeDeMedida = pesagem.IdUnidadeDeMedida,
                    Quantidade = pesagem.PesoLiquido.Value,
                    ItemDeEstoque = new NotaFiscalDeSaidaDTO.ItemDeEstoqueDTO
                    {
                        Id = pesagem.IdItemDeEstoque.GetValueOrDefault(),
                        IdContaDeEstoque = itemDeEstoque.Grupo.IdContaContabil,
                        IdCultura = itemDeEstoque.IdCultura,
                        IdGrupo = itemDeEstoque.IdGrupo,
                        IdUnidadeDeMedida = itemDeEstoque.IdUnidade,
                        IsIncideIS = itemDeEstoque.IsIncideIS,
                        Nome = pesagem.NomeDoItemDeEstoque
                    }
                };
                ItemDeNotaFiscalDeSaidaBR.Calcula(item);
                nota.Itens.Add(item);
                // A source lavoura is attached only for a pure Expedição whose lavoura is among
                // this scale's lavouras, and it carries the whole net weight.
                if (pesagem.TipoDeMovimentacao == "Expedição" && pesagem.IdLavoura != null)
                {
                    var lavoura = Lavouras.FirstOrDefault(l => l.Id == pesagem.IdLavoura.Value);
                    if (lavoura != null)
                    {
                        item.LavourasDeOrigem = new List<NotaFiscalDeSaidaDTO.LavouraDeOrigemDTO>
                        {
                            new NotaFiscalDeSaidaDTO.LavouraDeOrigemDTO
                            {
                                AreaPlantada = lavoura.Area,
                                CodigoDoTalhao = lavoura.CodigoDoTalhao,
                                IdLavoura = lavoura.Id,
                                NomeDaVariedade = lavoura.NomeDaVariedade,
                                Quantidade = pesagem.PesoLiquido.GetValueOrDefault()
                            }
                        };
                    }
                }
                // The volume uses the exit reading as gross weight and the net weight as both net
                // weight and quantity.
                var volume = new NotaFiscalDeSaidaDTO.VolumeDTO
                {
                    Especie = pesagem.AbreviaturaDaUnidadeDeMedida,
                    PesoBruto = pesagem.PesoNaSaida,
                    PesoLiquido = pesagem.PesoLiquido,
                    Quantidade = pesagem.PesoLiquido
                };
                nota.Volumes.Add(volume);
                return nota;
            }
            try
            {
                if (!IsInclusaoDeNotasFiscaisDeSaidaHabilitada)
                    throw new Exception("Sem permissão!");
                view.showWaitCursor();
                var proxy = Pesagens[indice].Pesagem;
                var pesagem = WebserviceClients.Services.Estoques2.ConsultaPesagem(Login.SessionId, proxy.Id);
                if (pesagem.DataEHoraDaEmissaoDoTicket == null)
                    throw new Exception("Ticket ainda não encerrado!");
                view.showWaitCursor();
                var empresas = Cache.EmpresaCache.EmpresasAtivas.OrderBy(e => e.RazaoSocial).ToList();
                if (!empresas.Any())
                    throw new Exception("Nenhuma empresa ativa encontrada!");
                // A preferred company id of 0 means the first active company by corporate name. A
                // non-zero id that is not among the active companies makes First throw, and the
                // message is shown.
                var empresa = Preferencias.IdEmpresa == 0 ? empresas.First() : empresas.First(c => c.Id == Preferencias.IdEmpresa);
                // Reads the field directly because the Preferencias getter on the line above has
                // just loaded it. An id of 0, or one with no active registration, gives none, and
                // the series is then null.
                var inscricaoEstadual = preferencias.IdInscricaoEstadual == 0 ? null : CacheLocal.InscricoesEstaduais.FirstOrDefault(i => i.Id == preferencias.IdInscricaoEstadual && i.Ativa);
                var idAnoAgricola = Login.GetPreferenciaAsInt("ID_ANO_AGRICOLA", (int?)null);
                var anoAgricola = idAnoAgricola == null ? null : Cache.AnoAgricolaCache.Consulta(idAnoAgricola.Value);
                var itemDeEstoque = Cache.ItemDeEstoqueCache.Consulta(pesagem.IdItemDeEstoque);
                var nota = criaNota(pesagem, empresa, inscricaoEstadual?.SerieNF, inscricaoEstadual, anoAgricola, itemDeEstoque);
                if (!view.EditaNotaFiscalDeSaida(nota, false))
                    return;
                if (pesagem.DataEHoraDaEmissaoDoTicket == null)
                {
                    pesagem.DataEHoraDaEmissaoDoTicket = pesagem.DataEHoraDaSaida;
                    view.showWaitCursor();
                    var retorno = WebserviceClients.Services.Estoques2.SalvaPesagem(Login.SessionId, pesagem);
                    pesagem.TimeStamp = retorno.TimeStamp;
                }
                view.showDefaultCursor();
                adapta(WebserviceClients.Services.Estoques2.ConsultaPesagem(Login.SessionId, pesagem.Id), proxy);
                // The link's weight is the sum of the item quantities, and its number reads
                // number/series.
                var documentoVinculado = new PesagemProxy.DocumentoVinculado
                {
                    DataDeReferencia = nota.DataDeEmissao,
                    Id = nota.Id,
                    IdPesagem = pesagem.Id,
                    Numero = nota.NumeroNotaFiscal + "/" + nota.SerieNotaFiscal,
                    Peso = nota.Itens.Sum(i => i.Quantidade),
                    Tipo = "NF DE SAÍDA"
                };
                if (proxy.DocumentosVinculados == null)
                    proxy.DocumentosVinculados = new List<PesagemProxy.DocumentoVinculado>();
                proxy.DocumentosVinculados.Add(documentoVinculado);
                Pesagens.ResetBindings();
            }
            catch (ArgumentOutOfRangeException)
            {
                return;
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Creates a supplier invoice for an emitted weighing of the pure Recepção type. The
        /// quantity is converted from kilograms to the product's unit: 30000 kg with a factor of 60
        /// gives 500 units. Company, state registration and supplier are filled from preferences or
        /// from the first active record.
        /// </summary>
        public void IncluiNotaFiscalDeEntrada(int indice)
        {
            NotaFiscalDeCompraDTO criaNota(PesagemDTO pesagem, ItemDeEstoqueDTO itemDeEstoque, AnoAgricolaDTO anoAgricola)
            {
                if (pesagem.IdItemDeEstoque == null)
                    throw new Exception("Produto não informado!");
                if (itemDeEstoque == null)
                    throw new Exception("Cadastro do produto não encontrado!");
                if (itemDeEstoque.Unidade == null)
                    throw new Exception("Cadastro da unidade de medida não encontrado!");
                if (itemDeEstoque.Unidade.FatorDeConversaoParaKg == null)
                    throw new Exception("Unidade de medida do produto não possui fator de conversão para kg!");
                if (!pesagem.IsRecepcao)
                    throw new Exception("Operação não permitida para este tipo de movimentação!");
                if (pesagem.DataEHoraDoCancelamento != null)
                    throw new Exception("Operação não permitida para pesagem cancelada!");
                if (pesagem.DataEHoraDaEntrada == null || pesagem.DataEHoraDaSaida == null)
                    throw new Exception("Pesagem ainda não finalizada!");
                if (pesagem.SaldoAVincularEntrada <= 0)
                    throw new Exception("Pesagem sem saldo a vincular!");
                var nota = new NotaFiscalDeCompraDTO
                {
                    DataDeEntrada = pesagem.DataEHoraDaSaida.Value.Date,
                    DataDeEmissao = pesagem.DataEHoraDaSaida.Value.Date,
                    IdPesagem = pesagem.Id,
                    IdAnoAgricola = anoAgricola?.Id ?? 0,
                    NomeDoAnoAgricola = anoAgricola?.AnoFormatado,
                    DescricaoDaPesagem = pesagem.Descricao,
                    Empresa = new NotaFiscalDeCompraDTO.EmpresaDTO(),
                    Itens = new ExtendedBindingList<NotaFiscalDeCompraDTO.ItemDTO>(),
                    Retencoes = new NotaFiscalDeCompraDTO.RetencoesDeImpostosDTO { Itens = new List<NotaFiscalDeCompraDTO.RetencaoDTO>() },
                    NotasReferenciadas = new List<NotaFiscalDeCompraDTO.NotaReferenciadaDTO>(),
                    LancamentoContabil = new LancamentoContabilDTO()
                };
                // Adds the retention entries for the taxes that have retention before the item is
                // added.
                nota.MergeRetencoes(Constants.Constants.NomeDeImposto.NomesDeImpostosComRetencao);
                var item = new NotaFiscalDeCompraDTO.ItemDTO
                {
                    AbreviaturaDaUnidade = itemDeEstoque.Unidade.Abreviatura,
                    ClassificacaoContabil = new ClassificacaoContabilFactory().Cria(),
                    Destino = "Consumo",
                    Especificacoes = itemDeEstoque.Nome,
                    FatorDeConversaoParaKg = itemDeEstoque.Unidade.FatorDeConversaoParaKg,
                    IdItem = itemDeEstoque.Id,
                    NomeDoItemDeEstoque = itemDeEstoque.Nome,
                    Quantidade = pesagem.PesoLiquido.Value / itemDeEstoque.Unidade.FatorDeConversaoParaKg.Value
                };
                nota.Itens.AddItem(item);
                return nota;
            }
            try
            {
                if (!IsInclusaoDeNotasFiscaisDeFornecedoresHabilitada)
                    throw new Exception("Sem permissão!");
                view.showWaitCursor();
                var proxy = Pesagens[indice].Pesagem;
                var pesagem = WebserviceClients.Services.Estoques2.ConsultaPesagem(Login.SessionId, proxy.Id);
                if (pesagem == null)
                    throw new Exception("Pesagem não encontrada!");
                if (pesagem.DataEHoraDaEmissaoDoTicket == null)
                    throw new Exception("Ticket ainda não não encerrado!");
                var itemDeEstoque = Cache.ItemDeEstoqueCache.Consulta(pesagem.IdItemDeEstoque);
                // The agricultural year is looked up by the exit date, not from a preference.
                var anoAgricola = Cache.AnoAgricolaCache.Consulta(pesagem.DataEHoraDaSaida.Value.Date);
                var idEmpresa = Login.GetPreferenciaAsInt("ID_EMPRESA", (int?)null);
                // The preferred company or, when none is stored, the first active company.
                var empresa = idEmpresa == null ? Cache.EmpresaCache.EmpresasAtivas.FirstOrDefault() : Cache.EmpresaCache.Consulta(idEmpresa.Value);
                // Keeps the company's active registrations and, when IRPF is on, only those linked
                // to a main property. One is preselected only when exactly one remains.
                var inscricoesEstaduais = CacheLocal.InscricoesEstaduais.Where(i => i.Ativa && i.IdEmpresa == empresa.Id && (!IsIrpfAtivado || i.IdImovelPrincipal != null)).OrderBy(i => i.Numero).ToList();
                var inscricaoEstadual = inscricoesEstaduais.Count == 1 ? inscricoesEstaduais.First() : null;
                var nota = criaNota(pesagem, itemDeEstoque, anoAgricola);
                nota.DataDeVencimento = null;
                nota.Empresa = new NotaFiscalDeCompraDTO.EmpresaDTO
                {
                    Id = empresa.Id,
                    CnpjCpf = empresa.CnpjCpf,
                    NomeFantasia = empresa.Nome,
                    RazaoSocial = empresa.RazaoSocial
                };
                // The preferred supplier, defaulting to the first active supplier, or 0 when there
                // is none. An id not among the active suppliers leaves the supplier names empty.
                nota.IdFornecedor = Login.GetPreferenciaAsInt("ID_FORNECEDOR", Cache.ClienteFornecedorCache.FornecedoresAtivos.FirstOrDefault()?.Id ?? 0);
                nota.IdInscricaoEstadual = inscricaoEstadual?.Id;
                var fornecedor = Cache.ClienteFornecedorCache.FornecedoresAtivos.FirstOrDefault(f => f.Id == nota.IdFornecedor);
                nota.NomeDoFornecedor = fornecedor == null ? string.Empty : fornecedor.Nome;
                nota.NomeFantasiaDoFornecedor = fornecedor == null ? string.Empty : fornecedor.NomeFantasia;
                nota.IdPesagem = pesagem.Id;
                nota.DescricaoDaPesagem = pesagem.Descricao;
                if (!view.EditaNotaFiscalDeFornecedor(nota, false))
                    return;
                if (pesagem.DataEHoraDaEmissaoDoTicket == null)
                {
                    pesagem.DataEHoraDaEmissaoDoTicket = pesagem.DataEHoraDaSaida;
                    view.showWaitCursor();
                    var retorno = WebserviceClients.Services.Estoques2.SalvaPesagem(Login.SessionId, pesagem);
                    pesagem.TimeStamp = retorno.TimeStamp;
                }
                view.showDefaultCursor();
                adapta(WebserviceClients.Services.Estoques2.ConsultaPesagem(Login.SessionId, pesagem.Id), proxy);
                // The link weight goes back to kilograms and is rounded to a whole number: 500
                // units at a factor of 60 give 30000 kg.
                var documentoVinculado = new PesagemProxy.DocumentoVinculado
                {
                    DataDeReferencia = nota.DataDeEntrada,
                    Id = nota.Id,
                    IdPesagem = pesagem.Id,
                    Numero = string.Format("{0}/{1}", nota.NumeroNotaFiscal, nota.SerieNotaFiscal),
                    Peso = (int)decimal.Round(nota.Itens.Sum(i => i.Quantidade * i.FatorDeConversaoParaKg.GetValueOrDefault()), 0),
                    Tipo = "NF DE FORNECEDOR"
                };
                if (proxy.DocumentosVinculados == null)
                    proxy.DocumentosVinculados = new List<PesagemProxy.DocumentoVinculado>();
                proxy.DocumentosVinculados.Add(documentoVinculado);
                Pesagens.ResetBindings();
            }
            catch (ArgumentOutOfRangeException)
            {
                return;
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Opens a document linked to the row. The link list comes from the web service; when it
        /// has several entries the user picks one, and a null pick ends quietly. Each type needs
        /// its own access code, and most also check a second code that decides whether the dialog
        /// is editable. A type not listed does nothing.
        /// </summary>
        public void ConsultaDocumentosVinculados(int indice)
        {
            try
            {
                view.showWaitCursor();
                var proxy = Pesagens[indice].Pesagem;
                if (proxy == null)
                    return;
                // The count on the cached row is checked first, so rows without links make no
                // request.
                if (proxy.NumeroDeDocumentosVinculados == 0)
                    throw new Exception("Não há documentos vinculados à pesagem selecionada!");
                view.showWaitCursor();
                var vinculos = WebserviceClients.Services.Estoques2.ListaVinculosDePesagem(Login.SessionId, proxy.Id);
                if (vinculos == null || !vinculos.Any())
                    throw new Exception("Os documentos vinculados não foram encontrados!");
                var vinculo = vinculos.First();
                if (vinculos.Length > 1)
                {
                    var selectableList = new ExtendedSelectableListFactory().Create(vinculos);
                    var item = view.SelecionaItem("Selecione o documento desejado", selectableList);
                    if (item == null)
                        return;
                    vinculo = (VinculoDePesagemDTO)item.Objeto;
                }
                switch (vinculo.TipoDeDocumento)
                {
                    case "ROMANEIO DE ENTRADA":
                        if (!Login.PodeAcessar(88))
                            throw new Exception("Acesso não permitido!");
                        view.showWaitCursor();
                        var romaneio = WebserviceClients.Services.Graos.ConsultaRomaneioDeEntrada(Login.SessionId, vinculo.IdDocumento);
                        if (romaneio == null)
                            throw new Exception("Romaneio não encontrado!");
                        // readOnly is declared here and reused by the later cases, each of which
                        // sets it from its own edit code.
                        var readOnly = !Login.PodeAcessar(319);
                        view.EditaRomaneio(romaneio, new LavourasDoAnoSafraECulturaDTO(), readOnly);
                        break;
                    case "NF DE SAÍDA":
                        if (!Login.PodeAcessar(461))
                            throw new Exception("Acesso não permitido!");
                        view.showWaitCursor();
                        var notaFiscalDeSaida = RestClient.Get<NotaFiscalDeSaidaDTO>("VendasAPI/NotasFiscaisDeSaida/Nota", vinculo.IdDocumento);
                        if (notaFiscalDeSaida == null)
                            throw new Exception("Nota fiscal não encontrada!");
                        readOnly = !Login.PodeAcessar(464);
                        view.EditaNotaFiscalDeSaida(notaFiscalDeSaida, readOnly);
                        break;
                    case "NF DE FORNECEDOR":
                        if (!Login.PodeAcessar(67))
                            throw new Exception("Acesso não permitido!");
                        view.showWaitCursor();
                        var notaFiscalDeCompra = WebserviceClients.Services.Compras.ConsultaNotaFiscalDeCompra(Login.SessionId, vinculo.IdDocumento);
                        if (notaFiscalDeCompra == null)
                            throw new Exception("Nota fiscal não encontrada!");
                        readOnly = !Login.PodeAcessar(69);
                        // Item names and unit abbreviations are filled in from the stock item
                        // cache before the invoice is shown.
                        foreach (var item in notaFiscalDeCompra.Itens)
                        {
                            var itemDeEstoque = Cache.ItemDeEstoqueCache.Consulta(item.IdItem);
                            item.NomeDoItemDeEstoque = itemDeEstoque.Nome;
                            item.AbreviaturaDaUnidade = itemDeEstoque.Unidade.Abreviatura;
                        }
                        view.EditaNotaFiscalDeFornecedor(notaFiscalDeCompra, readOnly);
                        break;
                    case "REQUISIÇÃO DE MATERIAL":
                        if (!Login.PodeAcessar(72))
                            throw new Exception("Acesso não permitido!");
                        view.showWaitCursor();
                        view.EditaRequisicaoDeMaterial(vinculo.IdDocumento);
                        break;
                    case "ORDEM DE SERVIÇO":
                        if (!Login.PodeAcessar(62))
                            throw new Exception("Acesso não permitido!");
                        view.showWaitCursor();
                        view.ConsultaOrdemDeServico(RestClient.Get<OrdemDeServicoDTO>("ControleAgricolaAPI/OrdensDeServicos/Ordem", vinculo.IdDocumento));
                        break;
                    case "JUSTIFICATIVA DE DIFERENÇA - ENTRADA":
                    case "JUSTIFICATIVA DE DIFERENÇA - SAÍDA":
                        view.showWaitCursor();
                        var justificativa = WebserviceClients.Services.Estoques2.ConsultaJustificativaDeDiferencaDePesagem(Login.SessionId, vinculo.IdDocumento);
                        if (justificativa == null)
                            throw new Exception("Justificativa não encontrada!");
                        // Excluir closes the dialog confirmed: the row is read again without the
                        // weighing's justifications.
                        if (view.EditaJustificativaDeDiferenca(justificativa, true))
                        {
                            adapta(WebserviceClients.Services.Estoques2.ConsultaPesagem(Login.SessionId, proxy.Id), proxy);
                            proxy.DocumentosVinculados?.RemoveAll(d => d.Tipo.StartsWith("JUSTIFICATIVA DE DIFERENÇA"));
                            Pesagens.ResetBindings();
                        }
                        break;
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                return;
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Reloads the rows for the current scale and date range; this is how date changes take
        /// effect.
        /// </summary>
        public void AplicaFiltro()
        {
            carregaPesagens();
        }

        /// <summary>
        /// Downloads the stock items enabled for weighing and this scale's lavouras from the
        /// server, always through a RemoteDataLink, and stores them through the current DataLink.
        /// Any failure leads to one new authentication with the saved credentials and one retry; a
        /// second failure is shown. The item cache and the lavouras are cleared so they load again
        /// from the stored data.
        /// </summary>
        public void DownloadCadastros()
        {
            try
            {
                view.showWaitCursor();
                try
                {
                    var itens = WebserviceClients.Services.Estoques.ListaItensDeEstoqueComPesagemHabilitada(Login.SessionId).ToList();
                    var lavouras = new RemoteDataLink().ListaLavourasParaPesagem(IdBalanca);
                    DataLink.SalvaItensDeEstoque(itens);
                    DataLink.SalvaLavourasParaPesagem(lavouras);
                    Cache.ItemDeEstoqueCache.Limpa();
                    this.lavouras = null;
                }
                catch
                {
                    // The session is replaced by a fresh authentication before the retry.
                    Login.Session = WebserviceClients.Services.Autenticacao.Autentica(Login.Credenciais, false);
                    var itens = WebserviceClients.Services.Estoques.ListaItensDeEstoqueComPesagemHabilitada(Login.SessionId).ToList();
                    var lavouras = new RemoteDataLink().ListaLavourasParaPesagem(IdBalanca);
                    DataLink.SalvaItensDeEstoque(itens);
                    DataLink.SalvaLavourasParaPesagem(lavouras);
                    Cache.ItemDeEstoqueCache.Limpa();
                    this.lavouras = null;
                }
                view.showInfo("Concluído!");
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Sends the queued offline weighings through PesagensUploader; errors are shown.
        /// </summary>
        public void UploadPesagens()
        {
            try
            {
                view.showWaitCursor();
                PesagensUploader.ProcessaPesagens(null);
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Ends offline weighing for the scale on the server, removes the local user and then
        /// closes the application. It is refused while any weighing is still waiting for upload. As
        /// in DownloadCadastros, a failure leads to one new authentication and one retry, and here
        /// the new session is also passed to RestClient.
        /// </summary>
        public void EncerraPesagemOffLine()
        {
            try
            {
                view.showWaitCursor();
                if (PesagensUploader.NumeroDePesagensParaUpload > 0)
                    throw new Exception("Operação não permitida enquanto houver pesagens para upload!");
                try
                {
                    RestClient.Post("EstoquesAPI/Balancas/EncerraPesagemOffline", IdBalanca);
                    DataLink.ExcluiUsuarioLocal();
                }
                catch
                {
                    Login.Session = WebserviceClients.Services.Autenticacao.Autentica(Login.Credenciais, false);
                    RestClient.SessionId = Login.SessionId;
                    RestClient.Post("EstoquesAPI/Balancas/EncerraPesagemOffline", IdBalanca);
                    DataLink.ExcluiUsuarioLocal();
                }
                view.showInfo("Encerrado!");
                Application.Exit();
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Reopens an emitted, uncancelled ticket by clearing its emission time. The saved DTO that
        /// DataLink returns is copied back into the local one, so the upload queue and the row both
        /// receive the saved state.
        /// </summary>
        public void ReabrePesagem(int indice)
        {
            try
            {
                if (!IsReaberturaHabilitada)
                    throw new Exception("Sem permissão!");
                validaBalanca();
                view.showWaitCursor();
                var proxy = Pesagens[indice].Pesagem;
                // The checks that follow use this fresh read, not the cached row.
                var pesagem = DataLink.ConsultaPesagem(proxy);
                view.showDefaultCursor();
                if (pesagem.DataEHoraDaEmissaoDoTicket == null)
                    throw new Exception("Pesagem ainda não encerrada!");
                if (pesagem.DataEHoraDoCancelamento != null)
                    throw new Exception("Operação não permitida para pesagens canceladas!");
                if (!view.Confirma("Confirma a reabertura do ticket?"))
                    return;
                pesagem.DataEHoraDaEmissaoDoTicket = null;
                PesagemDTO.Copia(DataLink.SalvaPesagem(pesagem), pesagem);
                if (IsOffLine)
                    PesagensUploader.IncluiPesagemNaFila(pesagem);
                adapta(pesagem, proxy);
                Pesagens.ResetBindings();
            }
            catch (ArgumentOutOfRangeException)
            {
                return;
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Records a justification for the remaining balance of an emitted weighing that is neither
        /// cancelled nor standalone. Each movement type needs a non-zero balance on its own side;
        /// Recepção/Expedição needs at least one. The DTO starts with both balances as the weights
        /// to justify.
        /// </summary>
        public void JustificaDiferenca(int indice)
        {
            try
            {
                if (!IsJustificacaoDeDiferencaHabilitada)
                    throw new Exception("Sem permissão!");
                view.showWaitCursor();
                var proxy = Pesagens[indice].Pesagem;
                var pesagem = DataLink.ConsultaPesagem(proxy);
                view.showDefaultCursor();

                if (pesagem.DataEHoraDaEmissaoDoTicket == null)
                    throw new Exception("Pesagem ainda não encerrada!");
                if (pesagem.DataEHoraDoCancelamento != null)
                    throw new Exception("Operação não permitida para pesagens canceladas!");
                if (pesagem.IsPesagemAvulsa)
                    throw new Exception("Operação não permitida para pesagens avulsas!");
                if (pesagem.IsRecepcao && pesagem.SaldoAVincularEntrada == 0)
                    throw new Exception("Não há diferença a justificar!");
                if (pesagem.IsExpedicao && pesagem.SaldoAVincularSaida == 0)
                    throw new Exception("Não há diferença a justificar!");
                if (pesagem.IsRecepcaoExpedicao && pesagem.SaldoAVincularEntrada == 0 && pesagem.SaldoAVincularSaida == 0)
                    throw new Exception("Não há diferença a justificar!");

                var justificativa = new JustificativaDeDiferencaDePesagemDTO
                {
                    Data = DateTime.Today,
                    IdPesagem = pesagem.Id,
                    NomeDaBalanca = Balanca.Nome,
                    NumeroDoTicket = pesagem.NumeroDoTicket,
                    PesoJustificadoEntrada = pesagem.SaldoAVincularEntrada,
                    PesoJustificadoSaida = pesagem.SaldoAVincularSaida,
                    Usuario = new JustificativaDeDiferencaDePesagemDTO.UsuarioDTO
                    {
                        Id = Login.Usuario.Id,
                        Nome = Login.Usuario.Nome
                    }
                };

                if (!view.EditaJustificativaDeDiferenca(justificativa, false))
                    return;

                // The row is read again, so that it counts the justification among its documents
                // and Diferenca drops without reloading the list; as for a romaneio, its links are
                // added to the row by hand.
                adapta(WebserviceClients.Services.Estoques2.ConsultaPesagem(Login.SessionId, pesagem.Id), proxy);
                if (proxy.DocumentosVinculados == null)
                    proxy.DocumentosVinculados = new List<PesagemProxy.DocumentoVinculado>();
                // Adds one link for each side with a non-zero justified weight: an entry of 120
                // and an exit of 0 add only the ENTRADA link, for 120.
                foreach (var (tipo, peso) in new[] { ("JUSTIFICATIVA DE DIFERENÇA - ENTRADA", justificativa.PesoJustificadoEntrada), ("JUSTIFICATIVA DE DIFERENÇA - SAÍDA", justificativa.PesoJustificadoSaida) }.Where(j => j.Item2 != 0))
                    proxy.DocumentosVinculados.Add(new PesagemProxy.DocumentoVinculado { DataDeReferencia = justificativa.Data, IdPesagem = pesagem.Id, Peso = peso, Tipo = tipo });
                Pesagens.ResetBindings();
            }
            catch (ArgumentOutOfRangeException)
            {
                return;
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Same query and the same empty-list check as BalancasAutorizadas, but each call reads
        /// again and nothing is cached.
        /// </summary>
        public List<BalancaProxy> carregaBalancasAutorizadas()
        {
            var idUsuario = DataLink.GetType() == typeof(RemoteDataLink) ? Login.IdUsuario : 0;
            var balancas = DataLink.ListaBalancasAutorizadas(idUsuario);
            if (!balancas.Any())
                throw new Exception("Nenhuma balança autorizada ao usuário!");
            return balancas;
        }

        /// <summary>
        /// Builds the driver dictionary keyed by name; when a name repeats, the first record wins.
        /// With the local store, the drivers and plates of the loaded rows are added as well, for
        /// names not yet present.
        /// </summary>
        private void carregaMotoristas()
        {
            var motoristas = DataLink.ListaMotoristas();
            this.motoristas = new Dictionary<string, MotoristaDTO>();
            foreach (var motorista in motoristas)
            {
                if (!this.motoristas.ContainsKey(motorista.Nome))
                    this.motoristas.Add(motorista.Nome, motorista);
            }
            if (!(DataLink is LocalDataLink))
                return;
            // These drivers come only from the rows of the date range currently loaded.
            foreach (var motorista in Pesagens.Select(p => new MotoristaDTO { Nome = p.Pesagem.NomeDoMotorista, Placa1 = p.Pesagem.PrimeiraPlaca, Placa2 = p.Pesagem.SegundaPlaca }).ToList())
            {
                if (!this.motoristas.ContainsKey(motorista.Nome))
                    this.motoristas.Add(motorista.Nome, motorista);
            }
        }

        /// <summary>
        /// The query runs before ClearAll, so a failed query shows the error and leaves the
        /// previous rows in place.
        /// </summary>
        private void carregaPesagens()
        {
            try
            {
                view.showWaitCursor();
                var pesagens = DataLink.ListaPesagens(IdBalanca, dataInicial, dataFinal);
                Pesagens.ClearAll();
                foreach (var pesagem in pesagens)
                    Pesagens.AddItem(new PesagemVM(pesagem));
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        /// <summary>
        /// Adds a driver only when the name is new; an existing name keeps the plates already
        /// stored for it.
        /// </summary>
        private void atualizaMotoristas(string nomeDoMotorista, string primeiraPlaca, string segundaPlaca)
        {
            if (motoristas.ContainsKey(nomeDoMotorista))
                return;
            var motorista = new MotoristaDTO { Nome = nomeDoMotorista, Placa1 = primeiraPlaca, Placa2 = segundaPlaca };
            motoristas.Add(nomeDoMotorista, motorista);
        }

        /// <summary>
        /// Throws for an inactive scale or one that DataLink reports as locked. Insert, edit and
        /// reopen call it before they read the weighing.
        /// </summary>
        private void validaBalanca()
        {
            if (!Balanca.Ativa)
                throw new Exception("A balança " + Balanca.Nome + " está inativa!");
            if (DataLink.BalancaBloqueada(IdBalanca))
                throw new Exception("Balança bloqueada!");
        }

        /// <summary>
        /// Keeps each company in the empresas field by id for the lifetime of this view model, so
        /// the cache is asked only once per id.
        /// </summary>
        private EmpresaDTO recuperaEmpresa(int idEmpresa)
        {
            if (empresas.ContainsKey(idEmpresa))
                return empresas[idEmpresa];

            var empresa = Cache.EmpresaCache.Consulta(idEmpresa);
            empresas.Add(empresa.Id, empresa);
            return empresa;
        }

        /// <summary>
        /// Returns 0 when there is no item, when the item is not among the active ones, or when it
        /// has no crop.
        /// </summary>
        private int recuperaIdCultura(int? idItemDeEstoque)
        {
            if (idItemDeEstoque == null)
                return 0;
            return Cache.ItemDeEstoqueCache.ItensAtivos.FirstOrDefault(i => i.Id == idItemDeEstoque && i.IdCultura != null)?.IdCultura ?? 0;
        }

        /// <summary>
        /// Copies the list fields of a full weighing into the row's proxy in place, so the row
        /// object stays the same. DocumentosVinculados and IdClassificacao are not copied; callers
        /// that add a link or a classification update the proxy themselves.
        /// </summary>
        private void adapta(PesagemDTO pesagem, PesagemProxy proxy)
        {
            proxy.Guid = pesagem.Guid;
            proxy.Id = pesagem.Id;
            proxy.PrefixoDaBalanca = pesagem.PrefixoDaBalanca;
            proxy.NumeroDoTicket = pesagem.NumeroDoTicket;
            proxy.TipoDeMovimentacao = pesagem.TipoDeMovimentacao;
            proxy.NomeDoMotorista = pesagem.NomeDoMotorista;
            proxy.PrimeiraPlaca = pesagem.PrimeiraPlaca;
            proxy.SegundaPlaca = pesagem.SegundaPlaca;
            proxy.DataEHoraDaEntrada = pesagem.DataEHoraDaEntrada;
            proxy.DataEHoraDaSaida = pesagem.DataEHoraDaSaida;
            proxy.PesoNaEntrada = pesagem.PesoNaEntrada;
            proxy.PesoNaSaida = pesagem.PesoNaSaida;
            proxy.PesoLiquido = pesagem.PesoLiquido;
            proxy.DataEHoraDaEmissaoDoTicket = pesagem.DataEHoraDaEmissaoDoTicket;
            proxy.DataEHoraDoCancelamento = pesagem.DataEHoraDoCancelamento;
            proxy.IdItemDeEstoque = pesagem.IdItemDeEstoque;
            proxy.NomeDoItemDeEstoque = pesagem.NomeDoItemDeEstoque;
            proxy.IdUnidadeDeMedida = pesagem.IdUnidadeDeMedida;
            proxy.AbreviaturaDaUnidadeDeMedida = pesagem.AbreviaturaDaUnidadeDeMedida;
            proxy.NumeroDeDocumentosVinculados = pesagem.NumeroDeDocumentosVinculados;
            proxy.PesoVinculadoEntrada = pesagem.PesoVinculadoEntrada;
            proxy.PesoVinculadoSaida = pesagem.PesoVinculadoSaida;
            proxy.IdFazenda = pesagem.IdFazenda;
            proxy.NomeDaFazenda = pesagem.NomeDaFazenda;
            proxy.IdLavoura = pesagem.IdLavoura;
            proxy.NomeDoAnoAgricola = pesagem.NomeDoAnoAgricola;
            proxy.Safra = pesagem.Safra;
            proxy.CodigoDoTalhao = pesagem.CodigoDoTalhao;
            proxy.NomeDaCultura = pesagem.NomeDaCultura;
            proxy.NomeDaVariedade = pesagem.NomeDaVariedade;
            proxy.AreaDaLavoura = pesagem.AreaDaLavoura;
            proxy.Observacoes = pesagem.Observacoes;
        }

        /// <summary>
        /// Filters the loaded rows by the search text through the list's Search; errors are shown.
        /// </summary>
        private void procuraPesagens()
        {
            try
            {
                view.showWaitCursor();
                Pesagens.Search(textoBusca);
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }
    }
}
