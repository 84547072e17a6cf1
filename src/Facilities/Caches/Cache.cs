/*
 * Holds one instance of each cache for the whole session, so every screen reads and changes the
 * same lists. The instances are built when the class is first touched, but building one does not
 * call the server: a record cache fetches on the first read of its records, and the parameter
 * cache on its first lookup.
 */
using System.Collections.Generic;

namespace Facilities.Caches
{
    public static class Cache
    {
        public static UnidadeDeMedidaCache UnidadeDeMedidaCache { get; } = new UnidadeDeMedidaCache();
        public static ParametroDeSistemaCache ParametroDeSistemaCache { get; } = new ParametroDeSistemaCache();
        public static GrupoDeEstoqueCache GrupoDeEstoqueCache { get; } = new GrupoDeEstoqueCache();
        public static ContaContabilCache ContaContabilCache { get; } = new ContaContabilCache();
        public static LocalDeArmazenagemCache LocalDeArmazenagemCache { get; } = new LocalDeArmazenagemCache();
        public static EmpresaCache EmpresaCache { get; } = new EmpresaCache();
        public static UnidadeDeNegocioCache UnidadeDeNegocioCache { get; } = new UnidadeDeNegocioCache();
        public static ItemDeEstoqueCache ItemDeEstoqueCache { get; } = new ItemDeEstoqueCache();
        public static AnoAgricolaCache AnoAgricolaCache { get; } = new AnoAgricolaCache();
        public static ClienteFornecedorCache ClienteFornecedorCache { get; } = new ClienteFornecedorCache();
        public static ItemDeImobilizadoCache ItemDeImobilizadoCache { get; } = new ItemDeImobilizadoCache();

        /// <summary>
        /// Reads the caches again from the server.
        /// </summary>
        public static void Atualiza(List<CacheBase> caches)
        {
            // Loads in the list's order, one request per cache, and each load also recomputes that
            // cache's version. A load that throws stops the loop and leaves the later caches as
            // they were.
            foreach (var cache in caches)
                cache.Carrega();
        }
    }
}
