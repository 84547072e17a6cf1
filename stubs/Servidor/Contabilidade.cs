// Stand-in for the backend server's management accounting: the accounting entries that the
// documents record (origin text and document id), kept in memory, and the route that finds one.
using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;

namespace Servidor
{
    /// <summary>
    /// Each entry holds only the Ids of its accounts; a query fills in their names.
    /// </summary>
    public static class Contabilidade
    {
        public static void Registra(Dictionary<string, Func<Requisicao, object>> rotas, Dados dados)
        {
            // The entry of a document, or null when it has none.
            rotas["ContabilidadeAPI/LancamentosContabeis/ConsultaPorOrigem"] = r =>
            {
                var documento = r.Le<LancamentoContabilDTO>();
                var lancamento = dados.LancamentosContabeis.FirstOrDefault(l => l.Origem == documento.Origem && l.IdOrigem == documento.IdOrigem);
                if (lancamento == null)
                    return null;
                var copia = Domain.service.CloneObject<LancamentoContabilDTO>.Clone(lancamento);
                foreach (var partida in copia.Partidas)
                {
                    var conta = dados.ContasContabeis.FirstOrDefault(c => c.Id == partida.IdContaContabil);
                    partida.NomeDaContaContabil = conta == null ? null : $"{conta.Classificacao} - {conta.Nome}";
                }
                return copia;
            };
        }

        /// <summary>
        /// Records the entry of a document under a new Id, in place of the one it had, without
        /// its lines of no value; an entry of no value is not recorded.
        /// </summary>
        public static void Lanca(Dados dados, LancamentoContabilDTO lancamento)
        {
            Exclui(dados, lancamento.Origem, lancamento.IdOrigem);
            lancamento.Partidas.RemoveAll(p => (p.ValorDebito ?? p.ValorCredito ?? 0) == 0);
            if (lancamento.Partidas.Sum(p => p.ValorDebito ?? 0) == 0)
                return;
            lancamento.Id = dados.LancamentosContabeis.Select(l => l.Id).DefaultIfEmpty().Max() + 1;
            dados.LancamentosContabeis.Add(lancamento);
        }

        /// <summary>
        /// The stock account of the item's group.
        /// </summary>
        public static int ContaDeEstoque(Dados dados, int idItem) => dados.GruposDeEstoque.First(g => g.Id == dados.ItensDeEstoque.First(i => i.Id == idItem).IdGrupo).IdContaContabil;

        public static void Exclui(Dados dados, string origem, int idOrigem) => dados.LancamentosContabeis.RemoveAll(l => l.Origem == origem && l.IdOrigem == idOrigem);
    }
}
