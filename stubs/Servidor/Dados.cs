// Stand-in for the backend server's database: what the data file holds, kept in memory.
using System.Collections.Generic;
using System.IO;
using DataTransfer.DTO;
using Newtonsoft.Json;

namespace Servidor
{
    public class Dados
    {
        public List<Usuario> Usuarios { get; set; } = new List<Usuario>();
        public List<ParametroDeSistemaDTO> ParametrosDeSistema { get; set; } = new List<ParametroDeSistemaDTO>();
        /// <summary>
        /// Each unit's UnidadeBasica holds only the Id of the basic unit.
        /// </summary>
        public List<UnidadeDeMedidaDTO> UnidadesDeMedida { get; set; } = new List<UnidadeDeMedidaDTO>();
        public List<ItemDeEstoqueDTO> ItensDeEstoque { get; set; } = new List<ItemDeEstoqueDTO>();

        public static Dados Carrega(string arquivo) => JsonConvert.DeserializeObject<Dados>(File.ReadAllText(arquivo));
    }

    public class Usuario : UsuarioDTO
    {
        public string Login { get; set; }
        public string Senha { get; set; }
        public List<int> Privilegios { get; set; } = new List<int>();
        public Dictionary<string, string> Preferencias { get; set; } = new Dictionary<string, string>();
    }
}
