using System.Collections.Generic;
using DataTransfer.Proxy;

namespace DataTransfer.DTO
{
    /// <summary>
    /// The crops of an agricultural year, season and culture that a romaneio may name.
    /// </summary>
    public class LavourasDoAnoSafraECulturaDTO
    {
        public List<LavouraProxy> Lavouras { get; set; } = new List<LavouraProxy>();
    }
}
