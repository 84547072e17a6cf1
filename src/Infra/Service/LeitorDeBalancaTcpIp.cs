/*
 * Connects over TCP to the scale's address and port, then hands its ASCII lines to interpreta,
 * which returns the corrected weight.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using DataTransfer.DTO;

namespace Infra.Service
{
    /// <summary>
    /// Reads a scale that sends its weight over TCP from its IP address and port.
    /// </summary>
    public class LeitorDeBalancaTcpIp : LeitorDeBalanca
    {
        public override decimal LePeso(BalancaDTO balanca)
        {
            // ReceiveTimeout bounds each ReadLine to Espera milliseconds.
            using (var cliente = new TcpClient { ReceiveTimeout = Espera })
            {
                var endereco = $"{balanca.EnderecoIP}:{balanca.NumeroDaPorta}";
                try
                {
                    // On timeout, Wait returns false without throwing, and the Connected check
                    // below catches that case. A refused connection arrives wrapped in an
                    // AggregateException. A null port becomes 0.
                    cliente.ConnectAsync(balanca.EnderecoIP, balanca.NumeroDaPorta ?? 0).Wait(Espera);
                }
                catch (AggregateException ex)
                {
                    throw new Exception($"Não foi possível conectar à balança {endereco}: {ex.InnerException.Message}");
                }
                if (!cliente.Connected)
                    throw new Exception($"A balança {endereco} não respondeu!");
                // ReadLine returns null when the scale closes the stream, which ends interpreta's
                // loop.
                using (var leitor = new StreamReader(cliente.GetStream(), Encoding.ASCII))
                    return interpreta(balanca, leitor.ReadLine);
            }
        }
    }
}
