// Stand-in for the backend server's stock ledger: balances and average costs computed from the
// stored movements.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Servidor
{
    /// <summary>
    /// The balance of a key (item, location[, lot]) at a date is Σ entries − Σ exits over its
    /// movements up to that date, in quantity and in value. Each exit is valued at the running
    /// average cost of its (item, location) when posted; the value falls to 0 whenever the
    /// quantity does.
    /// </summary>
    public static class Estoque
    {
        public const string Entrada = "ENTRADA";
        public const string Saida = "SAIDA";
        public const string Fabricacao = "FABRICACAO";

        /// <summary>
        /// The balance at the end of the date; a null lot sums every lot.
        /// </summary>
        public static (decimal quantidade, decimal valor) Saldo(Dados dados, int idItem, int idLocal, int? idLote, DateTime data)
        {
            var movimentos = dados.MovimentosDeEstoque.Where(m => m.IdItem == idItem && m.IdLocal == idLocal && (idLote == null || m.IdLote == idLote) && m.Data.Date <= data.Date);
            return (movimentos.Sum(m => sinal(m) * m.Quantidade), movimentos.Sum(m => sinal(m) * m.Valor));
        }

        public static decimal? CustoMedio(decimal quantidade, decimal valor) => quantidade == 0 ? (decimal?)null : Math.Round(valor / quantidade, 4);

        /// <summary>
        /// Stores the movements under new Ids, then values again every exit of the (item,
        /// location) pairs they touch, so that a back-dated movement revalues the later exits.
        /// </summary>
        public static void Lanca(Dados dados, IEnumerable<MovimentoDeEstoque> movimentos)
        {
            var lancados = movimentos.ToList();
            foreach (var movimento in lancados)
            {
                movimento.Id = dados.MovimentosDeEstoque.Select(m => m.Id).DefaultIfEmpty().Max() + 1;
                dados.MovimentosDeEstoque.Add(movimento);
            }
            revaloriza(dados, lancados);
        }

        /// <summary>
        /// Removes the movements of a document and values again the exits they touched.
        /// </summary>
        public static void Exclui(Dados dados, string origem, int idOrigem)
        {
            var excluidos = dados.MovimentosDeEstoque.Where(m => m.Origem == origem && m.IdOrigem == idOrigem).ToList();
            dados.MovimentosDeEstoque.RemoveAll(excluidos.Contains);
            revaloriza(dados, excluidos);
        }

        private static int sinal(MovimentoDeEstoque movimento) => movimento.Natureza == Entrada ? 1 : -1;

        private static void revaloriza(Dados dados, List<MovimentoDeEstoque> movimentos)
        {
            foreach (var (idItem, idLocal) in movimentos.Select(m => (m.IdItem, m.IdLocal)).Distinct())
            {
                decimal quantidade = 0, valor = 0, ultimoCusto = 0;
                foreach (var movimento in dados.MovimentosDeEstoque.Where(m => m.IdItem == idItem && m.IdLocal == idLocal).OrderBy(m => m.Data.Date).ThenBy(m => m.Id))
                {
                    if (movimento.Natureza == Saida)
                        movimento.Valor = Math.Round(movimento.Quantidade * (quantidade > 0 ? valor / quantidade : ultimoCusto), 2);
                    quantidade += sinal(movimento) * movimento.Quantidade;
                    valor += sinal(movimento) * movimento.Valor;
                    if (quantidade == 0)
                        valor = 0;
                    else if (quantidade > 0)
                        ultimoCusto = valor / quantidade;
                }
            }
            // A manufacturing run's product entry is worth what its raw materials' exits cost:
            // when those were valued again, the entry follows, and so do the product's exits.
            var alteradas = new List<MovimentoDeEstoque>();
            foreach (var entrada in dados.MovimentosDeEstoque.Where(m => m.Origem == Fabricacao && m.Natureza == Entrada))
            {
                var valor = dados.MovimentosDeEstoque.Where(m => m.Origem == Fabricacao && m.IdOrigem == entrada.IdOrigem && m.Natureza == Saida).Sum(m => m.Valor);
                if (valor == entrada.Valor)
                    continue;
                entrada.Valor = valor;
                alteradas.Add(entrada);
            }
            if (alteradas.Any())
                revaloriza(dados, alteradas);
        }
    }
}
