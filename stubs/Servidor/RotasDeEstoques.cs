// Stand-in for the backend server's stock routes (EstoquesAPI), working on the data in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;
using Infra.TypeExtension;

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
                return Dados.Salva(unidades, unidade).identificador;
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

            RegistraGrupos(rotas, dados);
            RegistraLocais(rotas, dados);
        }

        /// <summary>
        /// The stock groups, each with its accounts; every save and delete goes to the change log.
        /// </summary>
        private static void RegistraGrupos(Dictionary<string, Func<Requisicao, object>> rotas, Dados dados)
        {
            const string Tabela = "GRUPOS DE ESTOQUE";
            var grupos = dados.GruposDeEstoque;
            ContaContabilDTO conta(int? id) => dados.ContasContabeis.FirstOrDefault(c => c.Id == id);

            rotas["EstoquesAPI/GruposDeEstoque"] = r => grupos.Select(g =>
            {
                var copia = g.Clona();
                copia.ContaDeEstoque = conta(g.IdContaContabil);
                copia.ContaDeCustoDespesa = conta(g.IdCustoDespesa);
                copia.ContaDeOrcamento = conta(g.IdContaOrcamento);
                copia.ContaMercadoriasAReceber = conta(g.IdContaMercadoriasAReceber);
                copia.ContaTransferencias = conta(g.IdContaTransferencias);
                return copia;
            }).ToList();

            // Checks again what the group dialog checks, then stores only the accounts' Ids.
            rotas["EstoquesAPI/GruposDeEstoque/Salva"] = r =>
            {
                var grupo = r.Le<GrupoDeEstoqueDTO>();
                grupo.Nome = grupo.Nome?.Trim();
                if (string.IsNullOrEmpty(grupo.Nome))
                    throw new RecusaException("Informe o nome do grupo!");
                if (!grupo.Nome.IsAsciiReceitaFederal())
                    throw new RecusaException("O nome do grupo não pode ter caracteres especiais!");
                if (grupos.Any(g => g.Id != grupo.Id && string.Equals(g.Nome.Trim(), grupo.Nome, StringComparison.OrdinalIgnoreCase)))
                    throw new RecusaException($"Já existe um grupo com o nome {grupo.Nome}!");
                if (conta(grupo.IdContaContabil)?.Classificacao.StartsWith("1") != true)
                    throw new RecusaException("Informe uma conta do ativo como conta de estoque!");
                if (grupo.IdCustoDespesa != null && !new[] { "CUSTOS", "DESPESAS" }.Contains(conta(grupo.IdCustoDespesa)?.GrupoDoDRE))
                    throw new RecusaException("Informe uma conta de custo ou de despesa!");
                if (grupo.IdContaMercadoriasAReceber != null && conta(grupo.IdContaMercadoriasAReceber)?.Classificacao.StartsWith("1") != true)
                    throw new RecusaException("Informe uma conta do ativo como conta de mercadorias a receber!");
                if (grupo.IdContaTransferencias != null && conta(grupo.IdContaTransferencias) == null)
                    throw new RecusaException("Conta de transferências não encontrada!");
                grupo.IdContaOrcamento = grupo.IdCustoDespesa;
                grupo.ContaDeEstoque = grupo.ContaDeCustoDespesa = grupo.ContaDeOrcamento = grupo.ContaMercadoriasAReceber = grupo.ContaTransferencias = null;
                var (identificador, isInclusao) = Dados.Salva(grupos, grupo);
                dados.RegistraTransacao(Tabela, identificador.Id, r.Usuario, isInclusao ? "Inclusão" : "Alteração");
                return identificador;
            };

            // Refused while an item uses the group.
            rotas["EstoquesAPI/GruposDeEstoque/Exclui"] = r =>
            {
                var id = r.Le<int>();
                var grupo = grupos.FirstOrDefault(g => g.Id == id) ?? throw new RecusaException("Grupo não encontrado!");
                var item = dados.ItensDeEstoque.FirstOrDefault(i => i.IdGrupo == id);
                if (item != null)
                    throw new RecusaException($"O grupo {grupo.Nome} é usado pelo item de estoque {item.Nome} e não pode ser excluído!");
                grupos.Remove(grupo);
                dados.RegistraTransacao(Tabela, id, r.Usuario, "Exclusão");
                return null;
            };
        }

        /// <summary>
        /// The storage locations, each with the names of its company and business unit.
        /// </summary>
        private static void RegistraLocais(Dictionary<string, Func<Requisicao, object>> rotas, Dados dados)
        {
            var locais = dados.LocaisDeArmazenagem;

            rotas["EstoquesAPI/LocaisDeArmazenagem"] = r => locais.Select(l =>
            {
                var copia = l.Clona();
                copia.NomeDaEmpresa = dados.Empresas.FirstOrDefault(e => e.Id == l.IdEmpresa)?.Nome;
                copia.NomeDaUnidadeDeNegocio = dados.UnidadesDeNegocio.FirstOrDefault(u => u.Id == l.IdUnidadeDeNegocio)?.Nome;
                return copia;
            }).ToList();

            rotas["EstoquesAPI/LocaisDeArmazenagem/Salva"] = r =>
            {
                var local = r.Le<LocalDeArmazenagemDTO>();
                local.Nome = local.Nome?.Trim();
                if (!dados.Empresas.Any(e => e.Id == local.IdEmpresa))
                    throw new RecusaException("Empresa não informada!");
                if (string.IsNullOrEmpty(local.Nome))
                    throw new RecusaException("Nome não informado!");
                if (local.IdUnidadeDeNegocio != null && !dados.UnidadesDeNegocio.Any(u => u.Id == local.IdUnidadeDeNegocio))
                    throw new RecusaException("Unidade de negócio não encontrada!");
                if (local.CodigoNuntec > 0 && locais.Any(l => l.Id != local.Id && l.CodigoNuntec == local.CodigoNuntec))
                    throw new RecusaException("Código Nuntec já utilizado!");
                return Dados.Salva(locais, local).identificador;
            };

            // Refused while the ledger holds a movement at the location.
            rotas["EstoquesAPI/LocaisDeArmazenagem/Exclui"] = r =>
            {
                var id = r.Le<int>();
                var local = locais.FirstOrDefault(l => l.Id == id) ?? throw new RecusaException("Local não encontrado!");
                if (dados.MovimentosDeEstoque.Any(m => m.IdLocal == id))
                    throw new RecusaException($"O local {local.Nome} possui movimentações de estoque e não pode ser excluído!");
                locais.Remove(local);
                return null;
            };
        }
    }
}
