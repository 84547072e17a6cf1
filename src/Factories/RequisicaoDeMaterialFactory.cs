/*
 * Builds a material requisition DTO from a set of service orders for one agricultural year.
 * CriaRequisicao fills the header and picks the requester from the orders' operators. For each
 * order it then adds an order link via CriaOrdem, its plot records via CriaLavouras and its inputs
 * via CriaItem, merging inputs that share a stock item.
 */
using System;
using System.Collections.Generic;
using DataTransfer;
using DataTransfer.DTO;
using System.Linq;

namespace PelviZa.Factories
{
    public class RequisicaoDeMaterialFactory
    {
        public RequisicaoDeMaterialDTO CriaRequisicao(IEnumerable<OrdemDeServicoDTO> ordensDeServicos, AnoAgricolaDTO anoAgricola, IEnumerable<UnidadeDeMedidaDTO> unidadesDeMedida)
        {
            // Checked before anything is built, so a missing year stops the whole requisition.
            if (anoAgricola is null)
                throw new Exception("Ano não encontrado!");

            var requisicaoDeMaterial = new RequisicaoDeMaterialDTO()
            {
                DataDeEmissao = DateTime.Today,
                IdAnoAgricola = anoAgricola.Id,
                NomeDoAnoAgricola = anoAgricola.AnoFormatado,
                Situacao = "Aguardando aprovação",
                Origem = "Ordem de Serviço",
                Itens = new List<RequisicaoDeMaterialDTO.Item>(),
                Lavouras = new List<RequisicaoDeMaterialDTO.Lavoura>(),
                Movimentos = new List<RequisicaoDeMaterialDTO.Movimento>(),
                Ordens = new List<RequisicaoDeMaterialDTO.Ordem>(),
            };

            var operadores = new List<string>();

            foreach (var ordem in ordensDeServicos)
            {
                operadores.AddRange(ordem.Operadores.Select(o => o.Nome));
            }
            operadores = operadores.Distinct().ToList();

            // The requester is named only when all orders share exactly one distinct operator
            // name; operators A, A and B give two names, so the field is left empty.
            requisicaoDeMaterial.NomeRequisitante = (operadores.Count != 1) ? string.Empty : operadores.First();

            foreach (var ordemDeServico in ordensDeServicos)
            {
                var ordem = CriaOrdem(requisicaoDeMaterial.Id, ordemDeServico);
                requisicaoDeMaterial.Ordens.Add(ordem);

                var lavouras = CriaLavouras(ordemDeServico);
                // Plot records are appended per order with no de-duplication, so a plot shared by
                // two orders appears twice.
                requisicaoDeMaterial.Lavouras.AddRange(lavouras);

                foreach (var insumo in ordemDeServico.Insumos)
                {
                    // Inputs are merged by stock item across all orders: 10 of an item in one
                    // order and 5 in another give one item with 15, which keeps the unit and debit
                    // account of the first input seen.
                    var item = requisicaoDeMaterial.Itens.FirstOrDefault(i => i.IdItemDeEstoque == insumo.IdItemDeEstoque);
                    if (item != null)
                    {
                        item.Quantidade += insumo.QuantidadeTotal;
                        continue;
                    }

                    // The unit is matched by abbreviation against the input's unit name, and only
                    // for new items; no match makes CriaItem throw.
                    var unidadeDeMedida = unidadesDeMedida.Where(u => u.Abreviatura == insumo.NomeDaUnidade).FirstOrDefault();
                    item = CriaItem(requisicaoDeMaterial.Id, insumo, unidadeDeMedida);
                    requisicaoDeMaterial.Itens.Add(item);
                }
            }

            return requisicaoDeMaterial;
        }

        /// <summary>
        /// Maps one input to a requisition item with a fixed destination, throwing when no unit was
        /// found.
        /// </summary>
        public RequisicaoDeMaterialDTO.Item CriaItem(int idRequisicao, OrdemDeServicoDTO.Insumo insumo, UnidadeDeMedidaDTO unidadeDeMedida)
        {
            if (unidadeDeMedida is null)
                throw new Exception("Unidade de medida não encontrada!");

            var item = new RequisicaoDeMaterialDTO.Item()
            {
                IdItemDeEstoque = insumo.IdItemDeEstoque,
                IdRequisicaoDeMaterial = idRequisicao,
                IdUnidadeDeMedida = unidadeDeMedida.Id,
                AbreviaturaDaUnidadeDeMedida = insumo.NomeDaUnidade,
                NomeDoItemDeEstoque = insumo.NomeDoItem,
                Quantidade = insumo.QuantidadeTotal,
                Destino = "Uso geral",
                IdContaDebito = insumo.IdContaDebito,
                NomeDaContaDebito = insumo.NomeDaContaDebito
            };

            return item;
        }

        public RequisicaoDeMaterialDTO.Ordem CriaOrdem(int idRequisicao, OrdemDeServicoDTO ordemDeServico)
        {
            // The order's combined plot codes go into the single plot-code field.
            var ordem = new RequisicaoDeMaterialDTO.Ordem()
            {
                IdRequisicaoDeMaterial = idRequisicao,
                IdOrdemDeServico = ordemDeServico.Id,
                NomeDaCultura = ordemDeServico.NomeDaCultura,
                CodigoDoTalhao = ordemDeServico.CodigosDosTalhoes,
                Situacao = ordemDeServico.Situacao,
                AreaTotal = ordemDeServico.AreaTotal,
                DataDeEmissao = ordemDeServico.DataDeEmissao
            };

            return ordem;
        }

        /// <summary>
        /// Returns one record per plot of the order, each tagged with the order's id so it can be
        /// traced back.
        /// </summary>
        public List<RequisicaoDeMaterialDTO.Lavoura> CriaLavouras(OrdemDeServicoDTO ordemDeServico)
        {
            var lavouras = new List<RequisicaoDeMaterialDTO.Lavoura>();
            foreach (var lavoura in ordemDeServico.Lavouras)
            {
                var lvr = new RequisicaoDeMaterialDTO.Lavoura();
                lvr.Area = lavoura.Area;
                lvr.CodigoDoTalhao = lavoura.CodigoDoTalhao;
                lvr.IdCentroDeCusto = lavoura.IdCentroDeCusto;
                lvr.IdOrdemDeServico = ordemDeServico.Id;
                lavouras.Add(lvr);
            }
            return lavouras;
        }
    }
}
