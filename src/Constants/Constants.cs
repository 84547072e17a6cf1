using System.Collections.Generic;
using System.Linq;

namespace Constants
{
    /// <summary>
    /// Fixed lists of values that the screens offer.
    /// </summary>
    public static class Constants
    {
        public static class ClassesDeEstoque
        {
            public static List<string> Classes => new List<string> { "Não Especificada", "Insumos", "Combustíveis", "Peças", "Rações", "Grãos", "Embalagens" };
        }

        /// <summary>
        /// How a scale is read: a serial port or a TCP connection to its IP address.
        /// </summary>
        public static class ComunicacoesBalanca
        {
            public static List<string> Valores => new List<string> { "Serial", "TCP-IP" };
        }

        public static class PortasSeriais
        {
            public static List<string> Valores => Enumerable.Range(1, 16).Select(n => $"COM{n}").ToList();
        }

        /// <summary>
        /// Bits per second, written as the port settings show them ("4.800" is 4800).
        /// </summary>
        public static class TaxasDeTransmissao
        {
            public static List<string> Valores => new List<string> { "1.200", "2.400", "4.800", "9.600", "14.400", "19.200", "38.400", "57.600", "115.200" };
        }

        public static class BitsDeDados
        {
            public static List<string> Valores => new List<string> { "5", "6", "7", "8" };
        }

        /// <summary>
        /// The names of System.IO.Ports.Parity.
        /// </summary>
        public static class Paridades
        {
            public static List<string> Valores => new List<string> { "None", "Odd", "Even", "Mark", "Space" };
        }

        public static class BitsDeParada
        {
            public static List<string> Valores => new List<string> { "1", "1,5", "2" };
        }

        /// <summary>
        /// The names of System.IO.Ports.Handshake.
        /// </summary>
        public static class ControlesDeFluxo
        {
            public static List<string> Valores => new List<string> { "None", "XOnXOff", "RequestToSend", "RequestToSendXOnXOff" };
        }

        /// <summary>
        /// "Linha": the scale sends lines of text, and the first number of a line is the weight in
        /// kg (decimal point or comma).
        /// </summary>
        public static class PadroesDeLeituraDeBalanca
        {
            public static List<string> Padroes => new List<string> { "Linha" };
        }

        public static class LayoutsTicketsDePesagem
        {
            public static List<string> Layouts => new List<string> { "A4", "79mm" };
        }

        /// <summary>
        /// The documents that post stock movements: the code a movement stores as its Origem,
        /// and the name the reports show.
        /// </summary>
        public static class OrigensDeMovimentosDeEstoque
        {
            private static readonly Dictionary<string, string> nomes = new Dictionary<string, string>
            {
                { "IMPLANTACAO", "Implantação de estoque" },
                { "COMPRA", "Compra" },
                { "RETIRADA", "Retirada de material" },
                { "DEVOLUCAO", "Devolução de material" },
                { "TRANSFERENCIA", "Transferência" },
                { "FABRICACAO", "Fabricação" },
                { "QUEBRA_TECNICA", "Quebra técnica" },
                { "AJUSTE", "Ajuste de inventário" },
            };

            /// <summary>
            /// The name of the code; an unknown code shows as it is.
            /// </summary>
            public static string Format(string origem) => origem != null && nomes.TryGetValue(origem, out var nome) ? nome : origem;
        }

        /// <summary>
        /// What a weighed truck does: brings a load in, takes one out, both, or neither (a weighing
        /// with no stock movement).
        /// </summary>
        public static class TiposDeMovimentacaoDePesagem
        {
            public static List<string> Tipos => new List<string> { "Recepção", "Expedição", "Recepção/Expedição", "Pesagem avulsa" };
        }

        public static class NomeDeImposto
        {
            public static List<string> NomesDeImpostosComRetencao => new List<string> { "FUNRURAL", "SENAR", "IRRF", "INSS", "ISS", "PIS", "COFINS", "CSLL" };
        }

        /// <summary>
        /// What the requested materials are for.
        /// </summary>
        public static class DestinosDeMateriais
        {
            public static List<string> Destinos => new List<string> { "Uso geral", "Manutenção corretiva de ativo fixo", "Manutenção preventiva de ativo fixo" };
        }
    }
}
