/*
 * Shows a romaneio from the given object and the local caches, lets the user change a few of its
 * fields, and copies those changes back into the same object before sending it to the grain
 * service. The constructor fills the crop and storage lists, selects the romaneio's current
 * entries, formats the numbers and lays out the form. MontaCampos receives a confirm action that
 * passes salva to Salva. salva reads the controls, calls Graos.SalvaRomaneioDeEntrada and takes
 * the Id and TimeStamp from the answer, so the caller's object holds the result.
 */
using System.Linq;
using System.Windows.Forms;
using DataTransfer.DTO;
using DataTransfer.Proxy;
using Facilities.Caches;
using Facilities.classes;
using GRBase.generico;
using Infra.TypeExtension;
using WebserviceClients.Services;

namespace PelviZa.Views
{
    /// <summary>
    /// Entry romaneio of the grain of a reception weighing: the weighing, producer, product, year
    /// and season as given; the origin's romaneio number, the crop (of the year, season and
    /// culture), the storage location, the net weight the romaneio takes and the unit value are
    /// typed or chosen. OK saves the romaneio and writes its Id back.
    /// </summary>
    public class RomaneioDeEntradaView : GenericFormModal
    {
        /// <summary>
        /// The caller's own object, edited in place by salva rather than copied.
        /// </summary>
        private readonly RomaneioDeEntradaDTO romaneio;
        private readonly TextBox tbNumeroRomaneioOrigem = new TextBox { Name = "tbNumeroRomaneioOrigem", Width = 100 };
        private readonly ComboBox cbLavoura = Lista("cbLavoura", nameof(LavouraProxy.Descricao));
        private readonly ComboBox cbLocalDeArmazenagem = Lista("cbLocalDeArmazenagem", nameof(LocalDeArmazenagemDTO.Nome));
        private readonly TextBox tbPesoLiquido = new TextBox { Name = "tbPesoLiquido", Width = 100 };
        private readonly TextBox tbValorUnitario = new TextBox { Name = "tbValorUnitario", Width = 100 };

        public RomaneioDeEntradaView(RomaneioDeEntradaDTO romaneio, LavourasDoAnoSafraECulturaDTO lavouras, bool isModoConsulta)
        {
            this.romaneio = romaneio;
            // The title falls back to the sequence when there is no origin number: for example, Id
            // 57 with a null NumeroRomaneioOrigem gives "Romaneio de entrada SEQUENCIA 57".
            Text = romaneio.Id == 0 ? "Romaneio de entrada" : $"Romaneio de entrada {romaneio.NumeroRomaneioOrigem?.ToString() ?? "SEQUENCIA " + romaneio.Id}";
            // The romaneio's own crop stays offered when the list lacks it.
            cbLavoura.Items.AddRange(lavouras.Lavouras.Union(CacheLocal.Lavouras.Where(l => l.Id == romaneio.IdLavoura && !lavouras.Lavouras.Any(o => o.Id == l.Id))).ToArray());
            // When no listed crop has the romaneio's IdLavoura, or IdLavoura is null, nothing is
            // selected, and salva then stores a null IdLavoura.
            cbLavoura.SelectedItem = cbLavoura.Items.Cast<LavouraProxy>().FirstOrDefault(l => l.Id == romaneio.IdLavoura);
            cbLocalDeArmazenagem.Items.AddRange(Cache.LocalDeArmazenagemCache.LocaisPermitidos.ToArray());
            // A location outside LocaisPermitidos is left unselected, and saving without choosing
            // one stores IdLocalDeArmazenagem 0 and a null name.
            cbLocalDeArmazenagem.SelectedItem = cbLocalDeArmazenagem.Items.Cast<LocalDeArmazenagemDTO>().FirstOrDefault(l => l.Id == romaneio.IdLocalDeArmazenagem);
            tbNumeroRomaneioOrigem.Text = romaneio.NumeroRomaneioOrigem?.ToString();
            // No decimals are shown, so 12345.6 displays as 12,346 with the culture's group
            // separator, and the rounded text is what salva reads back.
            tbPesoLiquido.Text = romaneio.PesoLiquido.ToString("#,##0");
            // Shows at least two and at most four decimals: 1.5 becomes 1.50, and 1.23456 becomes
            // 1.2346.
            tbValorUnitario.Text = romaneio.ValorUnitario.ToString("#,##0.00##");
            MontaCampos((s, e) => Salva(salva),
                ("Pesagem", Rotulo(romaneio.DescricaoDaPesagem)),
                ("Data da entrada", Rotulo($"{romaneio.DataDaEntrada:dd/MM/yyyy HH:mm}")),
                ("Romaneio de origem", tbNumeroRomaneioOrigem),
                ("Produtor", Rotulo(romaneio.NomeDoProdutor)),
                ("Produto", Rotulo(romaneio.NomeDoItemDeEstoque)),
                ("Ano agrícola", Rotulo($"{romaneio.AnoFormatado} - {romaneio.Safra}")),
                ("Lavoura", cbLavoura),
                ("Local de armazenagem", cbLocalDeArmazenagem),
                ("Motorista", Rotulo($"{romaneio.NomeDoMotorista} - {romaneio.PlacaDoVeiculo1} {romaneio.PlacaDoVeiculo2}")),
                ("Peso bruto / tara (Kg)", Rotulo($"{romaneio.PesoBruto:#,##0} / {romaneio.Tara:#,##0}")),
                ("Peso líquido (Kg)", tbPesoLiquido),
                ("Valor unitário", tbValorUnitario));
            // Runs after MontaCampos, so the controls it acts on already exist.
            if (isModoConsulta)
                AplicaModoConsultaComFechar();
        }

        private void salva()
        {
            var local = (LocalDeArmazenagemDTO)cbLocalDeArmazenagem.SelectedItem;
            // The decimal-to-int cast drops any fraction, so 12.7 is stored as 12, and a value
            // beyond the int range throws OverflowException.
            romaneio.NumeroRomaneioOrigem = (int?)tbNumeroRomaneioOrigem.Text.ToNullableDecimal("Romaneio de origem");
            romaneio.IdLavoura = ((LavouraProxy)cbLavoura.SelectedItem)?.Id;
            romaneio.IdLocalDeArmazenagem = local?.Id ?? 0;
            romaneio.NomeDoLocalDeArmazenagem = local?.Nome;
            // The clean-and-dry weight is set to the same net weight, and a null reading becomes
            // 0.
            romaneio.PesoLiquido = romaneio.PesoLimpoESeco = tbPesoLiquido.Text.ToNullableDecimal("Peso líquido") ?? 0;
            romaneio.ValorUnitario = tbValorUnitario.Text.ToNullableDecimal("Valor unitário") ?? 0;
            // Every field above is already written before this call, so if it throws, the romaneio
            // keeps the typed values while Id and TimeStamp stay as they were.
            var salvo = Graos.SalvaRomaneioDeEntrada(Login.SessionId, romaneio);
            romaneio.Id = salvo.Id;
            romaneio.TimeStamp = salvo.TimeStamp;
        }
    }
}
