/*
 * Holds a storage location, what it stores and the Ids of users allowed to move its stock, with
 * two ways to duplicate it. Clona gives the copy its own list of user Ids, while Copia hands the
 * destination the source's list itself, after which both objects share that list.
 */
using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    /// <summary>
    /// A storage location of a company (and optionally of one of its business units), with what
    /// it stores and the users allowed to move its stock.
    /// </summary>
    public class LocalDeArmazenagemDTO
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public int IdEmpresa { get; set; }
        public string NomeDaEmpresa { get; set; }
        public int? IdUnidadeDeNegocio { get; set; }
        public string NomeDaUnidadeDeNegocio { get; set; }
        public string InscricaoEstadual { get; set; }
        public bool ArmazenaGraos { get; set; }
        public bool ArmazenaInsumos { get; set; }
        public bool ArmazenaCombustivel { get; set; }
        public bool ArmazenaRacoes { get; set; }
        public bool ArmazenaEmbalagens { get; set; }
        public bool CalculaCustosDeArmazenagem { get; set; }
        public int? CodigoNuntec { get; set; }
        /// <summary>
        /// Starts empty so a new location has no authorised users and Ids can be added at once; it
        /// can still be set to null, which Clona keeps.
        /// </summary>
        public List<int> IdsUsuariosAutorizados { get; set; } = new List<int>();
        public DateTime TimeStamp { get; set; }

        public LocalDeArmazenagemDTO Clona()
        {
            var copia = (LocalDeArmazenagemDTO)MemberwiseClone();
            // A fresh list decouples the copy: with [3, 7] on the original, adding 9 to the copy
            // leaves the original at [3, 7]; the null check avoids the exception the List
            // constructor throws on null.
            copia.IdsUsuariosAutorizados = IdsUsuariosAutorizados == null ? null : new List<int>(IdsUsuariosAutorizados);
            return copia;
        }

        /// <summary>
        /// Overwrites every property of an existing destino in place, keeping its identity for
        /// whoever already holds it.
        /// </summary>
        public static void Copia(LocalDeArmazenagemDTO origem, LocalDeArmazenagemDTO destino)
        {
            destino.Id = origem.Id;
            destino.Nome = origem.Nome;
            destino.IdEmpresa = origem.IdEmpresa;
            destino.NomeDaEmpresa = origem.NomeDaEmpresa;
            destino.IdUnidadeDeNegocio = origem.IdUnidadeDeNegocio;
            destino.NomeDaUnidadeDeNegocio = origem.NomeDaUnidadeDeNegocio;
            destino.InscricaoEstadual = origem.InscricaoEstadual;
            destino.ArmazenaGraos = origem.ArmazenaGraos;
            destino.ArmazenaInsumos = origem.ArmazenaInsumos;
            destino.ArmazenaCombustivel = origem.ArmazenaCombustivel;
            destino.ArmazenaRacoes = origem.ArmazenaRacoes;
            destino.ArmazenaEmbalagens = origem.ArmazenaEmbalagens;
            destino.CalculaCustosDeArmazenagem = origem.CalculaCustosDeArmazenagem;
            destino.CodigoNuntec = origem.CodigoNuntec;
            // Assigns the list reference, so after Copia any change to the user Ids through one
            // object shows in the other.
            destino.IdsUsuariosAutorizados = origem.IdsUsuariosAutorizados;
            destino.TimeStamp = origem.TimeStamp;
        }
    }
}
