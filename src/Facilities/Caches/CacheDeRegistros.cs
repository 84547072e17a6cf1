using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using WebserviceClients.Rest;

namespace Facilities.Caches
{
    /// <summary>
    /// A cache of the records that one server route lists, read on first use. The version sums
    /// up the records' contents, so a change made in place shows as a new version.
    /// </summary>
    public abstract class CacheDeRegistros<T> : CacheBase
    {
        private readonly string rota;
        private readonly Func<T, int> id;
        private List<T> registros;

        protected CacheDeRegistros(string rota, Func<T, int> id)
        {
            this.rota = rota;
            this.id = id;
        }

        protected List<T> Registros
        {
            get
            {
                if (registros == null)
                    Carrega();
                return registros;
            }
        }

        public override void Carrega()
        {
            registros = RestClient.Get<List<T>>(rota);
            CalculaVersao();
        }

        public override void CalculaVersao()
        {
            Versao = registros == null ? null : JsonConvert.SerializeObject(registros).GetHashCode().ToString();
        }

        /// <summary>
        /// Adds a record the server has just saved. A cache not yet loaded gets it with its first
        /// load.
        /// </summary>
        public void Adiciona(T registro)
        {
            registros?.Add(registro);
            CalculaVersao();
        }

        public void Exclui(T registro)
        {
            registros?.RemoveAll(r => id(r) == id(registro));
            CalculaVersao();
        }

        /// <summary>
        /// Forgets the records: the next read fetches them again.
        /// </summary>
        public void Limpa()
        {
            registros = null;
            Versao = null;
        }

        public T Consulta(int? idRegistro) => Registros.FirstOrDefault(r => id(r) == idRegistro);
    }
}
