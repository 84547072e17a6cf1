using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DataTransfer.DTO;
using WebserviceClients.Rest;

namespace Facilities.Caches
{
    /// <summary>
    /// The system parameters, read by name; a parameter the server does not hold reads as null,
    /// false or zero.
    /// </summary>
    public class ParametroDeSistemaCache : CacheBase
    {
        private List<ParametroDeSistemaDTO> parametros;

        public override void Carrega()
        {
            parametros = RestClient.Get<List<ParametroDeSistemaDTO>>("SistemaAPI/ParametrosDeSistema");
            CalculaVersao();
        }

        public override void CalculaVersao()
        {
            Versao = parametros == null ? null : string.Join(";", parametros.Select(p => p.Nome + "=" + p.Valor));
        }

        public string ValorDeParametro(string nome) => Consulta(nome)?.Valor;

        /// <summary>
        /// The parameter, or null when the server does not hold it.
        /// </summary>
        public ParametroDeSistemaDTO Consulta(string nome)
        {
            if (parametros == null)
                Carrega();
            return parametros.FirstOrDefault(p => p.Nome == nome);
        }

        public bool ValorDeParametroAsBool(string nome) => bool.TryParse(ValorDeParametro(nome), out var valor) && valor;

        public bool IsVerticalAgricola => ValorDeParametro("VERTICAL") == "Agrícola";

        public int ValorDeParametroAsInt(string nome) => int.TryParse(ValorDeParametro(nome), NumberStyles.Integer, CultureInfo.InvariantCulture, out var valor) ? valor : 0;

        public decimal ValorDeParametroAsDecimal(string nome) => decimal.TryParse(ValorDeParametro(nome), NumberStyles.Number, CultureInfo.InvariantCulture, out var valor) ? valor : 0m;
    }
}
