/*
 * Edits one scale record in a detail dialog. Every bound property reads and writes straight
 * through to the BalancaDTO given to the constructor, and a setter raises a change notification
 * only when the value actually differs. The lookup lists for companies, users, farms and candidate
 * auxiliary scales are filtered from caches and built once, on first access; the user and farm
 * lists are built from the record's authorized ids. TestaLeitura reads a weight using the current,
 * unsaved settings. Salva runs valida, copies the checked ids back into the DTO, posts it, stores
 * the returned Id and TimeStamp, and closes the view with true.
 */
using Constants;
using DataTransfer.DTO;
using DataTransfer.Proxy;
using Domain.selectable;
using Facilities.Caches;
using GRBase.generico;
using GRBase.viewModel;
using Infra.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using WebserviceClients;
using WebserviceClients.Rest;

namespace PelviZa.ViewModels
{
    public class BalancaViewModel : VmBase
    {
        private readonly IView view;
        /// <summary>
        /// The record being edited is held by reference, not copied, so the caller's BalancaDTO
        /// sees every edit, along with the Id and TimeStamp that Salva sets.
        /// </summary>
        private readonly BalancaDTO balanca;
        /// <summary>
        /// These four lists are filled lazily, and each stays as first built for the life of this
        /// view model, so later cache changes are not seen here.
        /// </summary>
        private List<EmpresaDTO> empresas;
        private ExtendedSelectableList usuarios;
        private ExtendedSelectableList fazendas;
        private List<BalancaProxy> balancas;

        public bool IsModoConsulta { get; }

        /// <summary>
        /// These flags decide which group of connection fields is shown; any other Comunicacao
        /// value, including null, makes both false.
        /// </summary>
        public bool IsDadosDaComunicacaoTcpIpVisiveis => balanca.Comunicacao == "TCP-IP";
        public bool IsDadosDaComunicacaoSerialVisiveis => balanca.Comunicacao == "Serial";

        public bool Ativa
        {
            get => balanca.Ativa;
            set
            {
                // Returning early on an equal value keeps notify from firing when nothing changed;
                // every setter below uses the same guard.
                if (Ativa == value) return;
                balanca.Ativa = value;
                notify(cd.Ativa);
            }
        }

        public string Nome
        {
            get => balanca.Nome;
            set
            {
                // The comparison is ordinal, so a change of letter case alone, such as "abc" to
                // "ABC", still counts as a change and notifies.
                if (string.Equals(Nome, value, StringComparison.Ordinal)) return;
                balanca.Nome = value;
                notify(cd.Nome);
            }
        }

        public string Prefixo
        {
            get => balanca.Prefixo;
            set
            {
                if (string.Equals(Prefixo, value, StringComparison.Ordinal)) return;
                balanca.Prefixo = value;
                notify(cd.Prefixo);
            }
        }

        public int IdEmpresa
        {
            get => balanca.IdEmpresa;
            set
            {
                if (IdEmpresa == value) return;
                balanca.IdEmpresa = value;
                notify(cd.IdEmpresa);
            }
        }

        public string Comunicacao
        {
            get => balanca.Comunicacao;
            set
            {
                if (string.Equals(Comunicacao, value, StringComparison.Ordinal)) return;
                balanca.Comunicacao = value;
                // The two visibility flags are computed from Comunicacao, so they are announced
                // too; without these calls a bound view would keep showing the previous group of
                // fields.
                notify("IsDadosDaComunicacaoTcpIpVisiveis");
                notify("IsDadosDaComunicacaoSerialVisiveis");
                notify(cd.Comunicacao);
            }
        }

        public string EnderecoIP
        {
            get => balanca.EnderecoIP;
            set
            {
                if (string.Equals(EnderecoIP, value, StringComparison.Ordinal)) return;
                balanca.EnderecoIP = value;
                notify(cd.EnderecoIP);
            }
        }

        public int? NumeroDaPorta
        {
            get => balanca.NumeroDaPorta;
            set
            {
                // Nullable comparison: null against null is equal and returns early, while null
                // against 0 counts as a change.
                if (NumeroDaPorta == value) return;
                balanca.NumeroDaPorta = value;
                notify(cd.NumeroDaPorta);
            }
        }

        public string Porta
        {
            get => balanca.Porta;
            set
            {
                if (string.Equals(Porta, value, StringComparison.Ordinal)) return;
                balanca.Porta = value;
                notify(cd.Porta);
            }
        }

        public string TaxaDeTransmissao
        {
            get => balanca.TaxaDeTransmissao;
            set
            {
                if (string.Equals(TaxaDeTransmissao, value, StringComparison.Ordinal)) return;
                balanca.TaxaDeTransmissao = value;
                notify(cd.TaxaDeTransmissao);
            }
        }

        public string BitsDeDados
        {
            get => balanca.BitsDeDados;
            set
            {
                if (string.Equals(BitsDeDados, value, StringComparison.Ordinal)) return;
                balanca.BitsDeDados = value;
                notify(cd.BitsDeDados);
            }
        }

        public string Paridade
        {
            get => balanca.Paridade;
            set
            {
                if (string.Equals(Paridade, value, StringComparison.Ordinal)) return;
                balanca.Paridade = value;
                notify(cd.Paridade);
            }
        }

        public string BitsDeParada
        {
            get => balanca.BitsDeParada;
            set
            {
                if (string.Equals(BitsDeParada, value, StringComparison.Ordinal)) return;
                balanca.BitsDeParada = value;
                notify(cd.BitsDeParada);
            }
        }

        public string ControleDeFluxo
        {
            get => balanca.ControleDeFluxo;
            set
            {
                if (string.Equals(ControleDeFluxo, value, StringComparison.Ordinal)) return;
                balanca.ControleDeFluxo = value;
                notify(cd.ControleDeFluxo);
            }
        }

        public string PadraoDeLeitura
        {
            get => balanca.PadraoDeLeitura;
            set
            {
                if (string.Equals(PadraoDeLeitura, value, StringComparison.Ordinal)) return;
                balanca.PadraoDeLeitura = value;
                notify(cd.PadraoDeLeitura);
            }
        }

        public int? IdBalancaAuxiliar
        {
            get => balanca.IdBalancaAuxiliar;
            set
            {
                if (IdBalancaAuxiliar == value) return;
                balanca.IdBalancaAuxiliar = value;
                notify(cd.IdBalancaAuxiliar);
            }
        }

        public string LayoutTicket
        {
            get => balanca.LayoutTicket;
            set
            {
                if (string.Equals(LayoutTicket, value, StringComparison.Ordinal)) return;
                balanca.LayoutTicket = value;
                notify(cd.LayoutTicket);
            }
        }

        public List<EmpresaDTO> Empresas
        {
            get
            {
                if (empresas is not null) return empresas;
                // Only active companies are listed, ordered by RazaoSocial; the list is built on
                // the first read and reused afterwards.
                empresas = Cache
                    .EmpresaCache
                    .Empresas
                    .Where(e => e.Ativa)
                    .OrderBy(e => e.RazaoSocial)
                    .ToList();
                return empresas;
            }
        }

        public ExtendedSelectableList Usuarios
        {
            get
            {
                if (usuarios is not null) return usuarios;
                // Only active users are offered, ordered by Nome. The factory also receives the
                // record's IdsUsuariosAutorizados, and Salva later reads the checked ids back from
                // this same instance.
                var usus = CacheLocal
                    .Usuarios
                    .Where(u => u.Ativo)
                    .OrderBy(u => u.Nome)
                    .ToList();
                usuarios = new ExtendedSelectableListFactory().Create(usus, balanca.IdsUsuariosAutorizados);
                return usuarios;
            }
        }

        public ExtendedSelectableList Fazendas
        {
            get
            {
                if (fazendas is not null) return fazendas;

                var fazendasCadastradas = CacheLocal
                    .Fazendas
                    .Where(f => f.Ativa == 1)
                    .OrderBy(f => f.Nome)
                    .ToList();

                fazendas = new ExtendedSelectableListFactory().Create(fazendasCadastradas, balanca.IdsFazendasAutorizadas);
                return fazendas;
            }
        }

        public List<BalancaProxy> Balancas
        {
            get
            {
                if (balancas is not null) return balancas;
                // Candidates for the auxiliary scale exclude this record itself and any scale that
                // already has an auxiliary of its own.
                balancas = CacheLocal
                    .Balancas
                    .Where(b => b.Id != balanca.Id && b.IdBalancaAuxiliar is null)
                    .OrderBy(b => b.Nome)
                    .ToList();
                return balancas;
            }
        }

        /// <summary>
        /// These option lists come straight from the Constants lists, and valida checks
        /// communication, the serial settings and the reading pattern against the same lists.
        /// </summary>
        public List<string> OpcoesDeComunicacao => Constants.Constants.ComunicacoesBalanca.Valores;
        public List<string> OpcoesDePortasSeriais => Constants.Constants.PortasSeriais.Valores;
        public List<string> OpcoesDeTaxasDeTransmissao => Constants.Constants.TaxasDeTransmissao.Valores;
        public List<string> OpcoesDeBitsDeDados => Constants.Constants.BitsDeDados.Valores;
        public List<string> OpcoesDeParidades => Constants.Constants.Paridades.Valores;
        public List<string> OpcoesDeBitsDeParada => Constants.Constants.BitsDeParada.Valores;
        public List<string> OpcoesDeControleDeFluxo => Constants.Constants.ControlesDeFluxo.Valores;
        public List<string> OpcoesDePadroesDeLeitura => Constants.Constants.PadroesDeLeituraDeBalanca.Padroes;
        public List<string> OpcoesDeLayoutsDeTickets => Constants.Constants.LayoutsTicketsDePesagem.Layouts;

        public BalancaViewModel(IView view, BalancaDTO balanca, bool isModoConsulta)
        {
            this.view = view;
            this.balanca = balanca;
            IsModoConsulta = isModoConsulta;
        }

        public void RemoveBalancaAuxiliar()
        {
            // Clearing the id through the property rather than the DTO field also raises the
            // change notification.
            IdBalancaAuxiliar = null;
        }

        public void ComutaMarcacaoDeUsuario(int numeroDaLinha)
        {
            // A negative row number is ignored; otherwise each call flips that one row's Selected
            // flag.
            if (numeroDaLinha < 0) return;
            Usuarios[numeroDaLinha].Selected = !Usuarios[numeroDaLinha].Selected;
        }

        public void ComutaMarcacaoDeUsuarios()
        {
            // Selects every row unless all are already selected, in which case it clears them all.
            // With 3 of 5 checked, all 5 become checked; with 5 of 5, all are cleared. An empty
            // list takes the clearing branch, since 0 < 0 is false.
            if (Usuarios.Count(u => u.Selected) < Usuarios.Count) marcaUsuarios();
            else desmarcaUsuarios();
            // The items were changed in place, so the bindings are reset to refresh every row at
            // once.
            Usuarios.ResetBindings();
        }

        public void ComutaMarcacaoDeFazenda(int numeroDaLinha)
        {
            if (numeroDaLinha < 0) return;
            Fazendas[numeroDaLinha].Selected = !Fazendas[numeroDaLinha].Selected;
        }

        public void ComutaMarcacaoDeFazendas()
        {
            // Same rule as ComutaMarcacaoDeUsuarios, applied to the farm list.
            if (Fazendas.Count(f => f.Selected) < Fazendas.Count) marcaFazendas();
            else desmarcaFazendas();
            Fazendas.ResetBindings();
        }

        public void TestaLeitura()
        {
            try
            {
                view.showWaitCursor();
                // Any Comunicacao other than "Serial", including null, uses the TCP/IP reader;
                // both readers receive the DTO with its current, unsaved settings.
                decimal pesoLido = balanca.Comunicacao == "Serial"
                    ? new LeitorDeBalancaSerial().LePeso(balanca)
                    : new LeitorDeBalancaTcpIp().LePeso(balanca);
                // The format "#,##0.##" drops trailing zeros, so 1250.5 shows as "1,250.5 Kg", and
                // a zero reading as "0 Kg".
                view.showMessage($"Leitura: {pesoLido:#,##0.##} Kg");
            }
            catch (Exception ex)
            {
                // Any failure from the reader is shown to the user and swallowed, and the finally
                // block restores the cursor in both cases.
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        public void Salva()
        {
            try
            {
                view.showWaitCursor();
                // valida throws one exception carrying all its messages, so nothing is posted and
                // the dialog stays open with the message shown.
                valida();
                // The checked rows become the authorized ids only at save time; until then the DTO
                // keeps its original id lists.
                balanca.IdsUsuariosAutorizados = Usuarios.SelectedIds();
                balanca.IdsFazendasAutorizadas = Fazendas.SelectedIds();
                // Copying Id and TimeStamp from the server's answer lets a new record carry its
                // assigned id back to whoever holds this DTO.
                var identificador = RestClient.Post<IdentificadorDTO>("EstoquesAPI/Balancas/Salva", balanca);
                balanca.Id = identificador.Id;
                balanca.TimeStamp = identificador.TimeStamp;
                // The view is closed with true only after a successful post; any exception above
                // skips this line.
                view.Fecha(true);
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

        private void marcaUsuarios()
        {
            foreach (var u in Usuarios)
                u.Selected = true;
        }

        private void desmarcaUsuarios()
        {
            foreach (var u in Usuarios)
                u.Selected = false;
        }

        private void marcaFazendas()
        {
            foreach (var f in Fazendas)
                f.Selected = true;
        }

        private void desmarcaFazendas()
        {
            foreach (var f in Fazendas)
                f.Selected = false;
        }

        private void valida()
        {
            // Problems accumulate into one message so the user sees them all at once; for example,
            // IdEmpresa 0 together with a blank Nome yields two lines.
            var mensagem = new StringBuilder();
            if (balanca.IdEmpresa == 0) mensagem.AppendLine("Empresa não informada!");
            if (string.IsNullOrWhiteSpace(balanca.Nome)) mensagem.AppendLine("Nome não informado!");
            // A null Comunicacao is rejected explicitly before the list lookup.
            if (balanca.Comunicacao is null ||
                !Constants.Constants.ComunicacoesBalanca.Valores.Contains(balanca.Comunicacao))
                mensagem.AppendLine("Comunicação inválida!");
            // Connection fields are checked only for the selected mode; when the value matches
            // neither case, only the checks outside the switch apply.
            switch (balanca.Comunicacao)
            {
                case "TCP-IP":
                    if (!new ValidadorDeEnderecoIP().Valida(balanca.EnderecoIP))
                        mensagem.AppendLine("Endereço IP inválido!");
                    // The port must be between 1 and 65535: null, 0 and 70000 fail, while 80
                    // passes.
                    if (balanca.NumeroDaPorta is null || balanca.NumeroDaPorta < 1 || balanca.NumeroDaPorta > 65535)
                        mensagem.AppendLine("'Número da porta inválido!");
                    break;
                case "Serial":
                    // A prefix is required only for serial scales.
                    if (string.IsNullOrWhiteSpace(balanca.Prefixo)) mensagem.AppendLine("Prefixo não informado!");
                        if (string.IsNullOrWhiteSpace(balanca.Porta))
                            mensagem.AppendLine("Porta de comunicação não informada!");
                        else
                        {
                            // The port is normalized in the DTO itself before the lookup, so "
                            // com1 " is stored as "COM1"; the normalized value stays even if
                            // another check fails.
                            balanca.Porta = balanca.Porta.Trim().ToUpper();
                            if (!Constants.Constants.PortasSeriais.Valores.Contains(balanca.Porta.Trim().ToUpper()))
                                mensagem.AppendLine("Porta de comunicação inválida!");
                        }
                        if (!Constants.Constants.TaxasDeTransmissao.Valores.Contains(balanca.TaxaDeTransmissao))
                            mensagem.AppendLine("Taxa de transmissão (bits por segundo) inválida!");
                        if (!Constants.Constants.BitsDeDados.Valores.Contains(balanca.BitsDeDados))
                            mensagem.AppendLine("Bits de dados inválidos!");
                        if (!Constants.Constants.Paridades.Valores.Contains(balanca.Paridade))
                            mensagem.AppendLine("Paridade inválida!");
                        if (!Constants.Constants.BitsDeParada.Valores.Contains(balanca.BitsDeParada))
                            mensagem.AppendLine("Bits de parada inválidos!");
                        if (!Constants.Constants.ControlesDeFluxo.Valores.Contains(balanca.ControleDeFluxo))
                            mensagem.AppendLine("Controle de fluxo inválido!");
                        break;
            }

            // The reading pattern is checked for every mode, whatever the communication type.
            if (balanca.PadraoDeLeitura is null ||
                !Constants.Constants.PadroesDeLeituraDeBalanca.Padroes.Contains(balanca.PadraoDeLeitura))
                mensagem.AppendLine("Padrão de leitura inválido!");
            // The joined messages travel in a single Exception, which the catch in Salva shows to
            // the user.
            if (mensagem.Length > 0) throw new Exception(mensagem.ToString());
        }
    }
}
