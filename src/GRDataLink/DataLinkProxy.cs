using System;
using System.Configuration;
using System.IO;

namespace GRDataLink
{
    /// <summary>
    /// The data link of this program: the offline weighing station's store (the file
    /// PesagensOffline.json beside the program) when the setting EstacaoDePesagemOffline is true,
    /// else the server.
    /// </summary>
    public static class DataLinkProxy
    {
        public static IDataLink DataLink { get; set; } = bool.TryParse(ConfigurationManager.AppSettings["EstacaoDePesagemOffline"], out var isOffline) && isOffline
            ? new LocalDataLink(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PesagensOffline.json"))
            : (IDataLink)new RemoteDataLink();
    }
}
