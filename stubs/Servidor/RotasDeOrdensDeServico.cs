// Stand-in for the backend server's service orders (ControleAgricolaAPI/OrdensDeServicos): the
// orders of the data file, each input with its item's name, unit and debit account.
using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;
using DataTransfer.Proxy;
using Newtonsoft.Json;

namespace Servidor
{
    public static class RotasDeOrdensDeServico
    {
        public static void Registra(Dictionary<string, Func<Requisicao, object>> rotas, Dados dados)
        {
            // The orders that no material request holds.
            rotas["ControleAgricolaAPI/OrdensDeServicos/OrdensSemRequisicao"] = r => dados.OrdensDeServico
                .Where(o => !dados.RequisicoesDeMateriais.Any(q => q.Ordens.Any(x => x.IdOrdemDeServico == o.Id)))
                .Select(o => new OrdemDeServicoProxy { Id = o.Id, DataDeEmissao = o.DataDeEmissao, NomeDaCultura = o.NomeDaCultura, CodigosDosTalhoes = o.CodigosDosTalhoes, Situacao = o.Situacao, AreaTotal = o.AreaTotal })
                .ToList();

            rotas["ControleAgricolaAPI/OrdensDeServicos/Identificadas"] = r => r.Le<int[]>().Select(id => completa(dados, id)).ToArray();

            rotas["ControleAgricolaAPI/OrdensDeServicos/Ordem"] = r => completa(dados, r.Id);
        }

        /// <summary>
        /// A copy of the order whose inputs name their item, the item's unit and the cost or
        /// expense account of the item's group, which they are debited to.
        /// </summary>
        private static OrdemDeServicoDTO completa(Dados dados, int id)
        {
            var salva = dados.OrdensDeServico.FirstOrDefault(o => o.Id == id) ?? throw new RecusaException($"Ordem de serviço {id} não encontrada!");
            var ordem = JsonConvert.DeserializeObject<OrdemDeServicoDTO>(JsonConvert.SerializeObject(salva));
            foreach (var insumo in ordem.Insumos)
            {
                var item = dados.ItensDeEstoque.First(i => i.Id == insumo.IdItemDeEstoque);
                insumo.NomeDoItem = item.Nome;
                insumo.NomeDaUnidade = dados.UnidadesDeMedida.FirstOrDefault(u => u.Id == item.IdUnidade)?.Abreviatura;
                insumo.IdContaDebito = dados.GruposDeEstoque.FirstOrDefault(g => g.Id == item.IdGrupo)?.IdCustoDespesa;
                insumo.NomeDaContaDebito = dados.ContasContabeis.FirstOrDefault(c => c.Id == insumo.IdContaDebito)?.Nome;
            }
            return ordem;
        }
    }
}
