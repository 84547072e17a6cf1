using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;
using WebserviceClients.Rest;

namespace Facilities.Caches
{
    public class UnidadeDeMedidaCache : CacheBase
    {
        private List<UnidadeDeMedidaDTO> unidades;

        public List<UnidadeDeMedidaDTO> Unidades
        {
            get
            {
                if (unidades == null)
                    Carrega();
                return unidades;
            }
        }

        public override void Carrega()
        {
            unidades = RestClient.Get<List<UnidadeDeMedidaDTO>>("EstoquesAPI/UnidadesDeMedida");
            CalculaVersao();
        }

        /// <summary>
        /// The version is the count and the newest TimeStamp of the units held.
        /// </summary>
        public override void CalculaVersao()
        {
            Versao = unidades == null ? null : $"{unidades.Count}:{unidades.Select(u => u.TimeStamp.Ticks).DefaultIfEmpty().Max()}";
        }

        /// <summary>
        /// Adds a unit the server has just saved. A cache not yet loaded gets it with its first
        /// load.
        /// </summary>
        public void Adiciona(UnidadeDeMedidaDTO unidade)
        {
            unidades?.Add(unidade);
            CalculaVersao();
        }

        public void Exclui(UnidadeDeMedidaDTO unidade)
        {
            unidades?.RemoveAll(u => u.Id == unidade.Id);
            CalculaVersao();
        }
    }
}
