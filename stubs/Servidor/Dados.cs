// Stand-in for the backend server's database: what the data file holds, kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using DataTransfer.DTO;
using DataTransfer.Proxy;
using Domain.entity;
using Newtonsoft.Json;

namespace Servidor
{
    public class Dados
    {
        public List<Usuario> Usuarios { get; set; } = new List<Usuario>();
        public List<ParametroDeSistemaDTO> ParametrosDeSistema { get; set; } = new List<ParametroDeSistemaDTO>();
        public List<EmpresaDTO> Empresas { get; set; } = new List<EmpresaDTO>();
        public List<UnidadeDeNegocioDTO> UnidadesDeNegocio { get; set; } = new List<UnidadeDeNegocioDTO>();
        public List<ContaContabilDTO> ContasContabeis { get; set; } = new List<ContaContabilDTO>();
        /// <summary>
        /// Each unit's UnidadeBasica holds only the Id of the basic unit.
        /// </summary>
        public List<UnidadeDeMedidaDTO> UnidadesDeMedida { get; set; } = new List<UnidadeDeMedidaDTO>();
        /// <summary>
        /// Each group holds only the Ids of its accounts.
        /// </summary>
        public List<GrupoDeEstoqueDTO> GruposDeEstoque { get; set; } = new List<GrupoDeEstoqueDTO>();
        public List<ItemDeEstoqueDTO> ItensDeEstoque { get; set; } = new List<ItemDeEstoqueDTO>();
        public List<LocalDeArmazenagemDTO> LocaisDeArmazenagem { get; set; } = new List<LocalDeArmazenagemDTO>();
        public List<BalancaDTO> Balancas { get; set; } = new List<BalancaDTO>();
        public List<CulturaDTO> Culturas { get; set; } = new List<CulturaDTO>();
        public List<AnoAgricolaDTO> AnosAgricolas { get; set; } = new List<AnoAgricolaDTO>();
        public List<LoteDeEstoqueDTO> LotesDeEstoque { get; set; } = new List<LoteDeEstoqueDTO>();
        /// <summary>
        /// The shelf address of an item at a location, at most one per pair.
        /// </summary>
        public List<EnderecoDeEstoque> EnderecosDeEstoque { get; set; } = new List<EnderecoDeEstoque>();
        public List<CentroDeCustoDTO> CentrosDeCustos { get; set; } = new List<CentroDeCustoDTO>();
        public List<ItemDeImobilizadoProxy> ItensDeImobilizado { get; set; } = new List<ItemDeImobilizadoProxy>();
        public List<string> Especialidades { get; set; } = new List<string>();
        /// <summary>
        /// Each input holds only its item and quantity.
        /// </summary>
        public List<OrdemDeServicoDTO> OrdensDeServico { get; set; } = new List<OrdemDeServicoDTO>();
        /// <summary>
        /// What was requested, as saved: what was withdrawn comes from the stock ledger.
        /// </summary>
        public List<RequisicaoDeMaterialDTO> RequisicoesDeMateriais { get; set; } = new List<RequisicaoDeMaterialDTO>();
        /// <summary>
        /// The stock ledger: every entry and exit of an item at a location.
        /// </summary>
        public List<MovimentoDeEstoque> MovimentosDeEstoque { get; set; } = new List<MovimentoDeEstoque>();
        public List<FazendaDTO> Fazendas { get; set; } = new List<FazendaDTO>();
        public List<PesagemDTO> Pesagens { get; set; } = new List<PesagemDTO>();
        public List<ProcessoDeCadastroDeItemDeEstoqueDTO> ProcessosDeCadastroDeItensDeEstoque { get; set; } = new List<ProcessoDeCadastroDeItemDeEstoqueDTO>();
        public List<FabricacaoDTO> Fabricacoes { get; set; } = new List<FabricacaoDTO>();
        public List<QuebraTecnica> QuebrasTecnicas { get; set; } = new List<QuebraTecnica>();
        /// <summary>
        /// The accounting entries of the documents (Contabilidade).
        /// </summary>
        public List<LancamentoContabilDTO> LancamentosContabeis { get; set; } = new List<LancamentoContabilDTO>();
        /// <summary>
        /// The documents that took weight from a weighing.
        /// </summary>
        public List<PesagemProxy.DocumentoVinculado> VinculosDePesagens { get; set; } = new List<PesagemProxy.DocumentoVinculado>();
        /// <summary>
        /// Each crop holds the Ids of its year, farm, producer company and culture.
        /// </summary>
        public List<LavouraProxy> Lavouras { get; set; } = new List<LavouraProxy>();
        public List<ClienteFornecedorDTO> ClientesFornecedores { get; set; } = new List<ClienteFornecedorDTO>();
        public List<InscricaoEstadualDTO> InscricoesEstaduais { get; set; } = new List<InscricaoEstadualDTO>();
        public List<TabelaDeClassificacaoDeGraosDTO> TabelasDeClassificacaoDeGraos { get; set; } = new List<TabelaDeClassificacaoDeGraosDTO>();
        /// <summary>
        /// The documents made from weighings; each links its weighing in VinculosDePesagens.
        /// </summary>
        public List<ClassificacaoDeProdutoDTO> ClassificacoesDeProdutos { get; set; } = new List<ClassificacaoDeProdutoDTO>();
        public List<RomaneioDeEntradaDTO> RomaneiosDeEntrada { get; set; } = new List<RomaneioDeEntradaDTO>();
        public List<NotaFiscalDeSaidaDTO> NotasFiscaisDeSaida { get; set; } = new List<NotaFiscalDeSaidaDTO>();
        public List<NotaFiscalDeCompraDTO> NotasFiscaisDeCompra { get; set; } = new List<NotaFiscalDeCompraDTO>();
        public List<JustificativaDeDiferencaDePesagemDTO> JustificativasDeDiferencaDePesagens { get; set; } = new List<JustificativaDeDiferencaDePesagemDTO>();
        /// <summary>
        /// The change log of the records that have one; it starts empty.
        /// </summary>
        public List<Transacao> HistoricoDeTransacoes { get; } = new List<Transacao>();

        public static Dados Carrega(string arquivo) => JsonConvert.DeserializeObject<Dados>(File.ReadAllText(arquivo));

        public void RegistraTransacao(string tabela, int id, Usuario usuario, string operacao)
        {
            HistoricoDeTransacoes.Add(new Transacao { Tabela = tabela, IdRegistro = id, DataEHora = DateTime.Now, NomeDoUsuario = usuario.Nome, Operacao = operacao });
        }

        /// <summary>
        /// The last Id given in each list: an Id once given, though its record was deleted, is not
        /// given again.
        /// </summary>
        private static readonly ConditionalWeakTable<object, StrongBox<int>> ultimosIds = new ConditionalWeakTable<object, StrongBox<int>>();

        /// <summary>
        /// Inserts a record with Id 0 under a new Id, else replaces the stored one while nobody
        /// else has changed it; either way the record gets a new TimeStamp. Answers the Id and
        /// TimeStamp, and whether it was an insert.
        /// </summary>
        public static (IdentificadorDTO identificador, bool isInclusao) Salva<T>(List<T> registros, T registro)
        {
            var ultimoId = ultimosIds.GetValue(registros, lista => new StrongBox<int>());
            var pId = typeof(T).GetProperty("Id");
            var pTimeStamp = typeof(T).GetProperty("TimeStamp");
            var id = (int)pId.GetValue(registro);
            var atual = registros.FirstOrDefault(r => (int)pId.GetValue(r) == id);
            if (id == 0)
                pId.SetValue(registro, id = ultimoId.Value = Math.Max(ultimoId.Value, registros.Select(r => (int)pId.GetValue(r)).DefaultIfEmpty().Max()) + 1);
            else if (atual == null)
                throw new RecusaException("Registro não encontrado!");
            else if ((DateTime)pTimeStamp.GetValue(atual) != (DateTime)pTimeStamp.GetValue(registro))
                throw new RecusaException("O registro foi alterado por outro usuário! Atualize a lista e tente novamente.");
            var timeStamp = DateTime.Now;
            pTimeStamp.SetValue(registro, timeStamp);
            if (atual == null)
                registros.Add(registro);
            else
                registros[registros.IndexOf(atual)] = registro;
            return (new IdentificadorDTO { Id = id, TimeStamp = timeStamp }, atual == null);
        }
    }

    public class Usuario : UsuarioDTO
    {
        public string Login { get; set; }
        public string Senha { get; set; }
        public List<int> Privilegios { get; set; } = new List<int>();
        public Dictionary<string, string> Preferencias { get; set; } = new Dictionary<string, string>();
    }

    /// <summary>
    /// An entry (ENTRADA) or exit (SAIDA) of an item at a location: Quantidade is positive and
    /// Valor is its total cost; Origem and IdOrigem name the document that made it.
    /// </summary>
    public class MovimentoDeEstoque
    {
        public int Id { get; set; }
        public DateTime Data { get; set; }
        public string Natureza { get; set; }
        public int IdItem { get; set; }
        public int IdLocal { get; set; }
        public int? IdLote { get; set; }
        public decimal Quantidade { get; set; }
        public decimal Valor { get; set; }
        public string Origem { get; set; }
        public int IdOrigem { get; set; }
        public string NumeroDocumento { get; set; }
        public int IdUsuario { get; set; }
        public string Historico { get; set; }
        /// <summary>
        /// The counterpart account of the movement (the debit account of a withdrawn material).
        /// </summary>
        public int? IdContaContabil { get; set; }
        /// <summary>
        /// The weighing the movement took its weight from, and the weight (kg) it took.
        /// </summary>
        public int? IdPesagem { get; set; }
        public decimal? PesoLiquido { get; set; }
        /// <summary>
        /// The fixed asset of the request's line the material was withdrawn for, and its hour-meter.
        /// </summary>
        public int? IdItemDeImobilizado { get; set; }
        public decimal? LeituraHorimetro { get; set; }
    }

    public class Transacao : HistoricoDeTransacaoDTO
    {
        public string Tabela { get; set; }
        public int IdRegistro { get; set; }
    }
}
