// Stand-in for the backend server's stock routes (EstoquesAPI), working on the data in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;

namespace Servidor
{
    public static class RotasDeEstoques
    {
        public static void Registra(Dictionary<string, Func<Requisicao, object>> rotas, Dados dados)
        {
            var unidades = dados.UnidadesDeMedida;

            // Every unit, active or not, each with a copy of its basic unit.
            rotas["EstoquesAPI/UnidadesDeMedida"] = r => unidades.Select(u =>
            {
                var copia = u.Clona();
                copia.UnidadeBasica = unidades.FirstOrDefault(b => b.Id == u.UnidadeBasica?.Id)?.Clona();
                if (copia.UnidadeBasica != null)
                    copia.UnidadeBasica.UnidadeBasica = null;
                return copia;
            }).ToList();

            // Inserts a unit with Id 0, else updates it while nobody else has changed it.
            rotas["EstoquesAPI/UnidadesDeMedida/Salva"] = r =>
            {
                var unidade = r.Le<UnidadeDeMedidaDTO>();
                if (string.IsNullOrWhiteSpace(unidade.Abreviatura))
                    throw new RecusaException("Informe a abreviatura!");
                if (unidades.Any(u => u.Id != unidade.Id && string.Equals(u.Abreviatura.Trim(), unidade.Abreviatura.Trim(), StringComparison.OrdinalIgnoreCase)))
                    throw new RecusaException($"Já existe uma unidade com a abreviatura {unidade.Abreviatura}!");
                if (unidade.UnidadeBasica != null)
                {
                    // Following the basic units from the chosen one must never lead back to this unit.
                    for (var basica = unidade.UnidadeBasica; basica != null;)
                    {
                        var guardada = unidades.FirstOrDefault(u => u.Id == basica.Id) ?? throw new RecusaException("Unidade básica não encontrada!");
                        if (guardada.Id == unidade.Id)
                            throw new RecusaException("A unidade não pode conter a si mesma!");
                        basica = guardada.UnidadeBasica;
                    }
                    if (unidade.Multiplo <= 0)
                        throw new RecusaException("Informe o múltiplo da unidade básica!");
                    unidade.UnidadeBasica = new UnidadeDeMedidaDTO { Id = unidade.UnidadeBasica.Id };
                }
                var atual = unidades.FirstOrDefault(u => u.Id == unidade.Id);
                if (unidade.Id == 0)
                {
                    unidade.Id = unidades.Select(u => u.Id).DefaultIfEmpty().Max() + 1;
                    unidades.Add(atual = new UnidadeDeMedidaDTO());
                }
                else if (atual == null)
                    throw new RecusaException("Unidade não encontrada!");
                else if (atual.TimeStamp != unidade.TimeStamp)
                    throw new RecusaException("A unidade foi alterada por outro usuário! Atualize a lista e tente novamente.");
                unidade.TimeStamp = DateTime.Now;
                UnidadeDeMedidaDTO.Copia(unidade, atual);
                return new IdentificadorDTO { Id = atual.Id, TimeStamp = atual.TimeStamp };
            };

            // Refused while an item or another unit uses the unit.
            rotas["EstoquesAPI/UnidadesDeMedida/ExcluiUnidade"] = r =>
            {
                var id = r.Le<int>();
                var unidade = unidades.FirstOrDefault(u => u.Id == id) ?? throw new RecusaException("Unidade não encontrada!");
                var item = dados.ItensDeEstoque.FirstOrDefault(i => i.IdUnidade == id);
                if (item != null)
                    throw new RecusaException($"A unidade {unidade.Abreviatura} é usada pelo item de estoque {item.Nome} e não pode ser excluída!");
                var outra = unidades.FirstOrDefault(u => u.UnidadeBasica?.Id == id);
                if (outra != null)
                    throw new RecusaException($"A unidade {unidade.Abreviatura} é a unidade básica de {outra.Abreviatura} e não pode ser excluída!");
                unidades.Remove(unidade);
                return null;
            };
        }
    }
}
