using System;

namespace DataTransfer.DTO
{
    /// <summary>
    /// The filter of the request list: the emission dates, each applied only when its Filtrar
    /// flag is set, and the situations to list (awaiting approval; approved with nothing, part or
    /// all withdrawn; closed).
    /// </summary>
    public class FiltroDeRequisicoesDeMateriaisDTO
    {
        public DateTime DataInicial { get; set; }
        public DateTime DataFinal { get; set; }
        public bool FiltrarDataInicial { get; set; }
        public bool FiltrarDataFinal { get; set; }
        public bool FiltrarAguardando { get; set; }
        public bool FiltrarAprovado { get; set; }
        public bool FiltrarComSaldo { get; set; }
        public bool FiltrarSemSaldo { get; set; }
        public bool FiltrarEncerrado { get; set; }

        public FiltroDeRequisicoesDeMateriaisDTO Clone() => (FiltroDeRequisicoesDeMateriaisDTO)MemberwiseClone();

        public static void Copia(FiltroDeRequisicoesDeMateriaisDTO origem, FiltroDeRequisicoesDeMateriaisDTO destino)
        {
            foreach (var propriedade in typeof(FiltroDeRequisicoesDeMateriaisDTO).GetProperties())
                propriedade.SetValue(destino, propriedade.GetValue(origem));
        }
    }
}
