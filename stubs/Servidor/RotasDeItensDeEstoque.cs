// Stand-in for the backend server's stock-item routes (EstoquesAPI/ItensDeEstoque), the items'
// lots, and the crops the items screen reads beside them (its scales come
// from RotasDeBalancas), working on the data in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;

namespace Servidor
{
    public static class RotasDeItensDeEstoque
    {
        private const string Tabela = "ITENS DE ESTOQUE";

        public static void Registra(Dictionary<string, Func<Requisicao, object>> rotas, Dados dados)
        {
            var itens = dados.ItensDeEstoque;

            // Every item, active or not, each with a copy of its group and of its unit.
            rotas["EstoquesAPI/ItensDeEstoque"] = r => itens.Select(i =>
            {
                var copia = i.Clona();
                copia.Grupo = dados.GruposDeEstoque.FirstOrDefault(g => g.Id == i.IdGrupo)?.Clona();
                copia.Unidade = dados.UnidadesDeMedida.FirstOrDefault(u => u.Id == i.IdUnidade)?.Clona();
                if (copia.Unidade != null)
                    copia.Unidade.UnidadeBasica = null;
                return copia;
            }).ToList();

            rotas["EstoquesAPI/ItensDeEstoque/Salva"] = r => Salva(dados, r.Le<ItemDeEstoqueDTO>(), r.Usuario);

            // Refused while the stock ledger holds a movement of the item.
            rotas["EstoquesAPI/ItensDeEstoque/Exclui"] = r =>
            {
                var id = r.Le<int>();
                var item = itens.FirstOrDefault(i => i.Id == id) ?? throw new RecusaException("Item não encontrado!");
                if (dados.MovimentosDeEstoque.Any(m => m.IdItem == id))
                    throw new RecusaException($"O item {item.Nome} possui movimentações de estoque e não pode ser excluído!");
                var requisicao = dados.RequisicoesDeMateriais.FirstOrDefault(q => q.Itens.Any(i => i.IdItemDeEstoque == id));
                if (requisicao != null)
                    throw new RecusaException($"O item {item.Nome} está na requisição de materiais {requisicao.Id} e não pode ser excluído!");
                itens.Remove(item);
                dados.RegistraTransacao(Tabela, id, r.Usuario, "Exclusão");
                return null;
            };

            // The lots of the item (the id).
            rotas["EstoquesAPI/LotesDeEstoque"] = r => dados.LotesDeEstoque.Where(l => l.IdItemDeEstoque == r.Id).ToList();

            rotas["ControleAgricolaAPI/Culturas"] = r => dados.Culturas;
        }

        /// <summary>
        /// Checks again what the item editor checks: a name no other item has, an existing group
        /// and unit.
        /// </summary>
        public static void Confere(Dados dados, ItemDeEstoqueDTO item)
        {
            item.Nome = item.Nome?.Trim();
            if (string.IsNullOrEmpty(item.Nome))
                throw new RecusaException("Informe o nome do item!");
            if (dados.ItensDeEstoque.Any(i => i.Id != item.Id && string.Equals(i.Nome.Trim(), item.Nome, StringComparison.OrdinalIgnoreCase)))
                throw new RecusaException($"Já existe um item com o nome {item.Nome}!");
            if (!dados.GruposDeEstoque.Any(g => g.Id == item.IdGrupo))
                throw new RecusaException("Informe o grupo do item!");
            if (!dados.UnidadesDeMedida.Any(u => u.Id == item.IdUnidade))
                throw new RecusaException("Unidade de medida não encontrada!");
        }

        /// <summary>
        /// Checks the item, then stores it with only the Ids of group and unit, and logs it.
        /// </summary>
        public static IdentificadorDTO Salva(Dados dados, ItemDeEstoqueDTO item, Usuario usuario)
        {
            Confere(dados, item);
            item.Grupo = null;
            item.Unidade = null;
            var (identificador, isInclusao) = Dados.Salva(dados.ItensDeEstoque, item);
            dados.RegistraTransacao(Tabela, identificador.Id, usuario, isInclusao ? "Inclusão" : "Alteração");
            return identificador;
        }
    }
}
