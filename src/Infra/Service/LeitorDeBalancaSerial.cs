/*
 * Opens the scale's serial port for one reading, with settings held as text in BalancaDTO
 * converted to SerialPort's types, and hands its lines to interpreta.
 */
using System;
using System.IO.Ports;
using DataTransfer.DTO;

namespace Infra.Service
{
    /// <summary>
    /// Reads a scale on a serial port with the scale's baud rate, data bits, parity, stop bits
    /// and flow control.
    /// </summary>
    public class LeitorDeBalancaSerial : LeitorDeBalanca
    {
        public override decimal LePeso(BalancaDTO balanca)
        {
            // Dots are dropped, so a rate written "9.600" becomes 9600.
            var taxa = int.Parse(balanca.TaxaDeTransmissao.Replace(".", string.Empty));
            // The text must name a Parity member, such as "None" or "Even", or Enum.Parse throws.
            var paridade = (Parity)Enum.Parse(typeof(Parity), balanca.Paridade);
            var bitsDeParada = balanca.BitsDeParada switch
            {
                "1" => StopBits.One,
                "1,5" => StopBits.OnePointFive,
                "2" => StopBits.Two,
                _ => throw new Exception("Bits de parada inválidos!")
            };
            using (var porta = new SerialPort(balanca.Porta, taxa, paridade, int.Parse(balanca.BitsDeDados), bitsDeParada))
            {
                porta.Handshake = (Handshake)Enum.Parse(typeof(Handshake), balanca.ControleDeFluxo);
                // A scale that sends nothing ends the read with a timeout exception after Espera
                // milliseconds.
                porta.ReadTimeout = Espera;
                porta.Open();
                // The using block closes the port once the weight is read or the read fails.
                return interpreta(balanca, porta.ReadLine);
            }
        }
    }
}
