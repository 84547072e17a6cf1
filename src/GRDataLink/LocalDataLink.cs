using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DataTransfer.DTO;
using DataTransfer.Proxy;
using Facilities.classes;
using Newtonsoft.Json;
using WebserviceClients.Rest;

namespace GRDataLink
{
    /// <summary>
    /// The offline weighing station's store, a JSON file: the scale the station took from the
    /// server (locking it there) and the user who took it, the items and crops downloaded, the
    /// weighings made here, and those still to be uploaded. The station takes a scale the first
    /// time its scales are listed while no user holds it: the first active, unlocked scale
    /// authorised to the signed-in user; its tickets go on from the server's last.
    /// </summary>
    public class LocalDataLink : IDataLink
    {
        private class Armazenamento
        {
            public UsuarioDTO Usuario { get; set; }
            public List<BalancaDTO> Balancas { get; set; } = new List<BalancaDTO>();
            /// <summary>
            /// The last ticket number of each scale on the server when the station took it.
            /// </summary>
            public Dictionary<int, int> UltimosTickets { get; set; } = new Dictionary<int, int>();
            public List<PesagemDTO> Pesagens { get; set; } = new List<PesagemDTO>();
            public List<PesagemDTO> Fila { get; set; } = new List<PesagemDTO>();
            public List<ItemDeEstoqueDTO> ItensDeEstoque { get; set; } = new List<ItemDeEstoqueDTO>();
            public List<LavouraProxy> Lavouras { get; set; } = new List<LavouraProxy>();
        }

        private readonly string arquivo;
        private readonly Armazenamento dados;

        public LocalDataLink(string arquivo)
        {
            this.arquivo = arquivo;
            dados = File.Exists(arquivo) ? JsonConvert.DeserializeObject<Armazenamento>(File.ReadAllText(arquivo)) : new Armazenamento();
        }

        /// <summary>
        /// The weighings saved here since their last upload, oldest first.
        /// </summary>
        public List<PesagemDTO> Fila => dados.Fila;

        public void IncluiNaFila(PesagemDTO pesagem)
        {
            dados.Fila.RemoveAll(p => p.Guid == pesagem.Guid);
            dados.Fila.Add(pesagem.Clona());
            salva();
        }

        public void RetiraDaFila(PesagemDTO pesagem)
        {
            dados.Fila.RemoveAll(p => p.Guid == pesagem.Guid);
            salva();
        }

        public List<PesagemProxy> ListaPesagens(int idBalanca, DateTime dataInicial, DateTime dataFinal)
        {
            return dados.Pesagens.Where(p => p.IdBalanca == idBalanca && p.IsNoPeriodo(dataInicial, dataFinal))
                .OrderByDescending(p => p.NumeroDoTicket).Select(PesagemProxy.De).ToList();
        }

        public PesagemDTO ConsultaPesagem(PesagemProxy pesagem) => dados.Pesagens.Single(p => p.Guid == pesagem.Guid).Clona();

        /// <summary>
        /// A new weighing takes the scale's next ticket; an altered one must not have been saved
        /// meanwhile.
        /// </summary>
        public PesagemDTO SalvaPesagem(PesagemDTO pesagem)
        {
            var copia = pesagem.Clona();
            var atual = dados.Pesagens.FirstOrDefault(p => p.Guid == copia.Guid && copia.Guid != Guid.Empty);
            if (atual == null)
            {
                copia.Guid = Guid.NewGuid();
                copia.Id = dados.Pesagens.Select(p => p.Id).DefaultIfEmpty().Max() + 1;
                dados.UltimosTickets.TryGetValue(copia.IdBalanca, out var ultimo);
                copia.NumeroDoTicket = Math.Max(ultimo, dados.Pesagens.Where(p => p.IdBalanca == copia.IdBalanca).Select(p => p.NumeroDoTicket).DefaultIfEmpty().Max()) + 1;
            }
            else if (atual.TimeStamp != copia.TimeStamp)
                throw new Exception("O registro foi alterado por outro usuário! Atualize a lista e tente novamente.");
            else
                dados.Pesagens.Remove(atual);
            copia.TimeStamp = DateTime.Now;
            dados.Pesagens.Add(copia);
            salva();
            return copia.Clona();
        }

        public List<BalancaProxy> ListaBalancasAutorizadas(int idUsuario)
        {
            return balancas().Select(b => new BalancaProxy { Id = b.Id, Nome = b.Nome, Prefixo = b.Prefixo, Comunicacao = b.Comunicacao, Situacao = b.Ativa ? "Ativa" : "Inativa" }).ToList();
        }

        public BalancaDTO ConsultaBalanca(int id) => balancas().FirstOrDefault(b => b.Id == id);

        /// <summary>
        /// The station's own scale is free here; any other is not the station's to use.
        /// </summary>
        public bool BalancaBloqueada(int id) => ConsultaBalanca(id) == null;

        public List<LavouraProxy> ListaLavourasParaPesagem(int idBalanca)
        {
            var fazendas = ConsultaBalanca(idBalanca)?.IdsFazendasAutorizadas ?? new List<int>();
            return dados.Lavouras.Where(l => fazendas.Contains(l.IdFazenda)).ToList();
        }

        public List<MotoristaDTO> ListaMotoristas() => MotoristaDTO.DasPesagens(dados.Pesagens);

        public List<ItemDeEstoqueDTO> ListaItensDeEstoque() => dados.ItensDeEstoque;

        public void SalvaItensDeEstoque(List<ItemDeEstoqueDTO> itens)
        {
            dados.ItensDeEstoque = itens;
            salva();
        }

        public void SalvaLavourasParaPesagem(List<LavouraProxy> lavouras)
        {
            dados.Lavouras = lavouras;
            salva();
        }

        public void ExcluiUsuarioLocal()
        {
            dados.Usuario = null;
            salva();
        }

        /// <summary>
        /// The station's scales, taking one from the server first while no user holds the station.
        /// </summary>
        private List<BalancaDTO> balancas()
        {
            if (dados.Usuario != null)
                return dados.Balancas;
            var servidor = new RemoteDataLink();
            var livre = servidor.ListaBalancasAutorizadas(Login.IdUsuario).FirstOrDefault(b => b.Situacao == "Ativa" && b.DataEHoraDoBloqueio == null)
                ?? throw new Exception("Nenhuma balança livre para a pesagem offline!");
            dados.UltimosTickets[livre.Id] = RestClient.Post<int>("EstoquesAPI/Balancas/Bloqueia", livre.Id);
            dados.Balancas = new List<BalancaDTO> { servidor.ConsultaBalanca(livre.Id) };
            dados.Usuario = Login.Usuario;
            salva();
            return dados.Balancas;
        }

        private void salva() => File.WriteAllText(arquivo, JsonConvert.SerializeObject(dados, Formatting.Indented));
    }
}
