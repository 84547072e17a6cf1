// Stand-in for a weighing scale with a TCP-IP output (no such device here): it listens on a port
// of this machine and sends each connection the weight it was given, as one line in the "Linha"
// pattern that the program's LeitorDeBalancaTcpIp reads ("12500.5 kg" and CR LF), then closes
// the connection.
//   mono Balanca.exe <peso em kg> <porta>
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Balanca
{
    public class BalancaTcp : IDisposable
    {
        private readonly TcpListener ouvinte;
        private readonly byte[] linha;
        private volatile bool isParada;

        /// <summary>
        /// Port 0 takes a free port; Porta tells which.
        /// </summary>
        public BalancaTcp(decimal peso, int porta)
        {
            ouvinte = new TcpListener(IPAddress.Loopback, porta);
            linha = Encoding.ASCII.GetBytes($"{peso.ToString(CultureInfo.InvariantCulture)} kg\r\n");
        }

        public int Porta => ((IPEndPoint)ouvinte.LocalEndpoint).Port;

        public void Inicia()
        {
            ouvinte.Start();
            new Thread(atende) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            isParada = true;
            ouvinte.Stop();
        }

        private void atende()
        {
            while (true)
            {
                try
                {
                    using (var cliente = ouvinte.AcceptTcpClient())
                        cliente.GetStream().Write(linha, 0, linha.Length);
                }
                catch (Exception) when (isParada)
                {
                    return;
                }
                catch (IOException)
                {
                    // The client left before the line was sent.
                }
            }
        }

        private static void Main(string[] args)
        {
            using (var balanca = new BalancaTcp(decimal.Parse(args[0], CultureInfo.InvariantCulture), int.Parse(args[1])))
            {
                balanca.Inicia();
                Console.WriteLine($"Balança na porta {balanca.Porta} pesando {args[0]} kg");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
