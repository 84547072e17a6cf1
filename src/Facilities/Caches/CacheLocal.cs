/*
 * Lists kept for the session, each fetched from its own server route on first read and kept until
 * a screen assigns null. Assigning a list other than null replaces the kept one without a server
 * call. Racoes is not fetched but filtered from the stock item cache. ItensDeImobilizado has no
 * field here and works through Cache.ItemDeImobilizadoCache.
 */
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;
using DataTransfer.Proxy;
using WebserviceClients.Rest;

namespace Facilities.Caches
{
    /// <summary>
    /// Lists kept for the session that a screen renews by setting them to null: the next read
    /// fetches them again.
    /// </summary>
    public static class CacheLocal
    {
        /// <summary>
        /// A null field means the list was never read or was dropped. A fetched empty list is kept,
        /// so it is not asked for again.
        /// </summary>
        private static List<UsuarioDTO> usuarios;
        private static List<BalancaProxy> balancas;
        private static List<FazendaDTO> fazendas;
        private static List<CulturaDTO> culturas;
        private static List<ItemDeEstoqueDTO> racoes;
        private static List<LavouraProxy> lavouras;
        private static List<InscricaoEstadualDTO> inscricoesEstaduais;
        private static List<TabelaDeClassificacaoDeGraosDTO> tabelasDeClassificacaoDeGraos;
        private static List<CentroDeCustoDTO> centrosDeCustosAtivos;
        private static List<string> nomesDeRequisitantesDeMateriais;
        private static List<string> especialidades;

        public static List<UsuarioDTO> Usuarios
        {
            // The ?? with the assignment fetches once and keeps the result. If the server answers
            // null the field stays null, so the next read asks again.
            get => usuarios ?? (usuarios = RestClient.Get<List<UsuarioDTO>>("SistemaAPI/Usuarios"));
            set => usuarios = value;
        }

        public static List<BalancaProxy> Balancas
        {
            get => balancas ?? (balancas = RestClient.Get<List<BalancaProxy>>("EstoquesAPI/Balancas"));
            set => balancas = value;
        }

        public static List<FazendaDTO> Fazendas
        {
            get => fazendas ?? (fazendas = RestClient.Get<List<FazendaDTO>>("ControleAgricolaAPI/Fazendas"));
            set => fazendas = value;
        }

        public static List<CulturaDTO> Culturas
        {
            get => culturas ?? (culturas = RestClient.Get<List<CulturaDTO>>("ControleAgricolaAPI/Culturas"));
            set => culturas = value;
        }

        public static List<LavouraProxy> Lavouras
        {
            get => lavouras ?? (lavouras = RestClient.Get<List<LavouraProxy>>("ControleAgricolaAPI/Lavouras"));
            set => lavouras = value;
        }

        public static List<InscricaoEstadualDTO> InscricoesEstaduais
        {
            get => inscricoesEstaduais ?? (inscricoesEstaduais = RestClient.Get<List<InscricaoEstadualDTO>>("SistemaAPI/InscricoesEstaduais"));
            set => inscricoesEstaduais = value;
        }

        public static List<TabelaDeClassificacaoDeGraosDTO> TabelasDeClassificacaoDeGraos
        {
            get => tabelasDeClassificacaoDeGraos ?? (tabelasDeClassificacaoDeGraos = RestClient.Get<List<TabelaDeClassificacaoDeGraosDTO>>("GraosAPI/TabelasDeClassificacao"));
            set => tabelasDeClassificacaoDeGraos = value;
        }

        /// <summary>
        /// The items of the feed groups (class "Rações").
        /// </summary>
        public static List<ItemDeEstoqueDTO> Racoes
        {
            // Filtered once, at the first read, so a later change to Cache.ItemDeEstoqueCache
            // shows here only after Racoes is set to null. Items without a group are left out, and
            // the class must match "Rações" exactly.
            get => racoes ?? (racoes = Cache.ItemDeEstoqueCache.Itens.Where(i => i.Grupo?.Classe == "Rações").ToList());
            set => racoes = value;
        }

        public static List<CentroDeCustoDTO> CentrosDeCustosAtivos
        {
            // Inactive cost centres are dropped when the list is fetched, so a centre activated
            // later on the server shows only after this list is set to null.
            get => centrosDeCustosAtivos ?? (centrosDeCustosAtivos = RestClient.Get<List<CentroDeCustoDTO>>("ContabilidadeAPI/CentrosDeCustos").Where(c => c.Ativo).ToList());
            set => centrosDeCustosAtivos = value;
        }

        /// <summary>
        /// The fixed assets of Cache.ItemDeImobilizadoCache; null renews them there.
        /// </summary>
        public static List<ItemDeImobilizadoProxy> ItensDeImobilizado
        {
            get => Cache.ItemDeImobilizadoCache.Itens;
            // The assigned value is ignored: any assignment, null or not, clears the shared cache,
            // and the next read loads it again through Cache.ItemDeImobilizadoCache.
            set => Cache.ItemDeImobilizadoCache.Limpa();
        }

        /// <summary>
        /// The names that requested materials before, in order, offered to the next request.
        /// </summary>
        public static List<string> NomesDeRequisitantesDeMateriais
        {
            // A name first used after this list was fetched shows only once the list is set to
            // null and fetched again.
            get => nomesDeRequisitantesDeMateriais ?? (nomesDeRequisitantesDeMateriais = RestClient.Get<List<string>>("EstoquesAPI/RequisicoesDeMateriais/Requisitantes"));
            set => nomesDeRequisitantesDeMateriais = value;
        }

        /// <summary>
        /// The maintenance specialties (mechanics, electrics, ...) of the materials for a fixed asset.
        /// </summary>
        public static List<string> Especialidades
        {
            get => especialidades ?? (especialidades = RestClient.Get<List<string>>("PatrimonioAPI/Especialidades"));
            set => especialidades = value;
        }
    }
}
