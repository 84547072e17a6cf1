/*
 * Holds a storage-location DTO for an edit form. Each property reads and writes that DTO directly
 * and raises change notices, so the DTO always holds the form's current state. The company and
 * business-unit IDs drive cached lookups whose names are copied into the DTO. Option lists and
 * visibility flags come from shared caches and system parameters. The constructor listens to its
 * own PropertyChanged so that turning ArmazenaGraos off also clears CalculaCustosDeArmazenagem.
 * Salva validates, sends the DTO through the Estoques service, writes the returned Id and
 * TimeStamp back onto it and closes the view, while any exception is shown by the view instead of
 * escaping.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using DataTransfer.DTO;
using Domain.selectable;
using Facilities.Caches;
using Facilities.classes;
using GRBase.generico;
using GRBase.viewModel;
using Infra.TypeExtension;
using WebserviceClients.Services;

namespace PelviZa.ViewModels
{
    public class LocalDeArmazenagemViewModel : VmBase
    {
        private readonly IView view;
        /// <summary>
        /// The caller's own DTO instance, not a copy made here, so after a successful Salva the
        /// caller's object already carries the saved Id and TimeStamp.
        /// </summary>
        private readonly LocalDeArmazenagemDTO local;

        /// <summary>
        /// Lazy lookup results for Empresa and UnidadeDeNegocio, where null means not looked up
        /// yet; the ID setters reset them so the next read queries the cache for the new ID.
        /// </summary>
        private EmpresaDTO empresa;
        private UnidadeDeNegocioDTO unidadeDeNegocio;

        public int IdEmpresa
        {
            get { return local.IdEmpresa; }
            set
            {
                if (IdEmpresa == value) return;
                // Order matters: the cached company is cleared and the new ID stored before
                // Empresa is read, otherwise the name of the previous company would be copied.
                // NomeDaEmpresa has no setter, so its notice is raised by hand; a company not
                // found leaves the name null.
                empresa = null;
                local.IdEmpresa = value;
                local.NomeDaEmpresa = Empresa?.Nome;
                notify(@"NomeDaEmpresa");
                notify();
            }
        }

        public int? IdUnidadeDeNegocio
        {
            get { return local.IdUnidadeDeNegocio; }
            set
            {
                if (IdUnidadeDeNegocio == value) return;
                // Same reset, store, then look up order as IdEmpresa; a null ID is passed on to
                // Consulta as is, and a unit not found leaves the name null.
                unidadeDeNegocio = null;
                local.IdUnidadeDeNegocio = value;
                local.NomeDaUnidadeDeNegocio = UnidadeDeNegocio?.Nome;
                notify(@"NomeDaUnidadeDeNegocio");
                notify();
            }
        }

        public string NomeDaEmpresa
        {
            get { return local.NomeDaEmpresa; }
        }

        public string NomeDaUnidadeDeNegocio
        {
            get { return local.NomeDaUnidadeDeNegocio; }
        }

        public string Nome
        {
            get { return local.Nome; }
            set
            {
                if (Nome == value) return;
                local.Nome = value;
                notify();
            }
        }

        public string InscricaoEstadual
        {
            get { return local.InscricaoEstadual; }
            set
            {
                if (InscricaoEstadual == value) return;
                local.InscricaoEstadual = value;
                notify();
            }
        }

        public bool ArmazenaGraos
        {
            get { return local.ArmazenaGraos; }
            set {
                if (ArmazenaGraos == value) return;
                local.ArmazenaGraos = value;
                // The visibility flag is computed from ArmazenaGraos, so bindings are told here;
                // clearing CalculaCustosDeArmazenagem is left to propertyChanged, which reacts to
                // the ArmazenaGraos notice.
                notify(@"IsCalculaCustosDeArmazenagemVisivel");
                notify();
            }
        }

        public bool ArmazenaInsumos
        {
            get { return local.ArmazenaInsumos; }
            set {
                if (ArmazenaInsumos == value) return;
                local.ArmazenaInsumos = value;
                notify();
            }
        }

        public bool ArmazenaCombustivel
        {
            get { return local.ArmazenaCombustivel; }
            set {
                if (ArmazenaCombustivel == value) return;
                local.ArmazenaCombustivel = value;
                notify();
            }
        }

        public bool ArmazenaRacoes
        {
            get { return local.ArmazenaRacoes; }
            set {
                if (ArmazenaRacoes == value) return;
                local.ArmazenaRacoes = value;
                notify();
            }
        }

        public bool ArmazenaEmbalagens
        {
            get { return local.ArmazenaEmbalagens; }
            set {
                if (ArmazenaEmbalagens == value) return;
                local.ArmazenaEmbalagens = value;
                notify();
            }
        }

        public bool CalculaCustosDeArmazenagem
        {
            get { return local.CalculaCustosDeArmazenagem; }
            set
            {
                if (CalculaCustosDeArmazenagem == value) return;
                local.CalculaCustosDeArmazenagem = value;
                notify();
            }
        }

        public List<int> IdsUsuariosAutorizados
        {
            get { return local.IdsUsuariosAutorizados; }
            set
            {
                // Equals on two List<int> compares references, so assigning a different list with
                // the same IDs still notifies, while changing the current list in place never
                // passes through here.
                if(Equals(IdsUsuariosAutorizados, value)) return;
                local.IdsUsuariosAutorizados = value;
                notify(@"NomesDosUsuariosAutorizados");
                notify();
            }
        }

        public string NomesDosUsuariosAutorizados
        {
            get
            {
                // Maps the authorized IDs to user names from CacheLocal.Usuarios, sorted by name
                // and handed to FromList with ", ". IDs with no cached user drop out, and inactive
                // users are still named here, unlike in Usuarios.
                return CacheLocal.Usuarios.Where(u => local.IdsUsuariosAutorizados.Contains(u.Id)).OrderBy(u => u.Nome).Select(u => u.Nome).ToList().FromList(@", ");
            }
        }

        public string CodigoNuntec
        {
            get
            {
                // The custom format "#" prints nothing for zero, so a stored 0 reads as an empty
                // string rather than "0".
                return local.CodigoNuntec.HasValue ? $@"{local.CodigoNuntec:#}" : null;
            }
            set
            {
                if (CodigoNuntec == value) return;
                // Empty or whitespace-only input clears the code to null; any other text is
                // converted by ToInt.
                local.CodigoNuntec = !string.IsNullOrWhiteSpace(value) ? value.ToInt() : (int?)null;
                notify();
            }
        }

        public List<EmpresaDTO> Empresas
        {
            // A saved location (Id not 0) can choose from every company, so one whose company has
            // since become inactive can still show it; a new location is offered only active
            // companies.
            get { return local.Id != 0 ? Cache.EmpresaCache.Empresas : Cache.EmpresaCache.EmpresasAtivas; }
        }

        public List<UnidadeDeNegocioDTO> UnidadesDeNegocio
        {
            get { return Cache.UnidadeDeNegocioCache.UnidadesFilhasAtivas; }
        }

        public ExtendedSelectableList Usuarios
        {
            get
            {
                // Only active users are offered, sorted by name, and a new selectable list is
                // built on every read together with the current authorized IDs.
                var usuarios = CacheLocal.Usuarios.Where(u => u.Ativo).OrderBy(u => u.Nome).ToList();
                return new ExtendedSelectableListFactory().Create(usuarios, local.IdsUsuariosAutorizados);
            }
        }

        public EmpresaDTO Empresa
        {
            get
            {
                // A null result from Consulta is not kept, so every read repeats the lookup until
                // a company is found.
                if (!ReferenceEquals(empresa, null)) return empresa;
                empresa = Cache.EmpresaCache.Consulta(local.IdEmpresa);
                return empresa;
            }
        }

        public UnidadeDeNegocioDTO UnidadeDeNegocio
        {
            get
            {
                if (!ReferenceEquals(unidadeDeNegocio, null)) return unidadeDeNegocio;
                unidadeDeNegocio = Cache.UnidadeDeNegocioCache.Consulta(local.IdUnidadeDeNegocio);
                return unidadeDeNegocio;
            }
        }

        public bool IsArmazenaGraosVisivel
        {
            // Exact, case- and accent-sensitive comparison of the VERTICAL parameter;
            // IsArmazenaRacoesVisivel uses the same test.
            get { return Cache.ParametroDeSistemaCache.ValorDeParametro(@"VERTICAL") == @"Agrícola"; }
        }

        public bool IsArmazenaRacoesVisivel
        {
            get { return Cache.ParametroDeSistemaCache.ValorDeParametro(@"VERTICAL") == @"Agrícola"; }
        }

        public bool IsCalculaCustosDeArmazenagemVisivel
        {
            get { return ArmazenaGraos; }
        }

        public bool IsCodigoNuntecVisivel
        {
            // Any non-blank INTEGRACAO_NUNTEC value shows the code field and also turns on the
            // duplicate-code check in valida.
            get { return !string.IsNullOrWhiteSpace(Cache.ParametroDeSistemaCache.ValorDeParametro(@"INTEGRACAO_NUNTEC")); }
        }

        public LocalDeArmazenagemViewModel(IView view, LocalDeArmazenagemDTO local)
        {
            this.view = view;
            this.local = local;
            // Subscribing to its own event lets propertyChanged add side effects to a notice no
            // matter which setter raised it.
            PropertyChanged += propertyChanged;
        }

        public void Salva()
        {
            try
            {
                // Validation runs before the wait cursor appears, and the finally block restores
                // the cursor in every case. Id and TimeStamp are copied back, and Fecha(true)
                // reached, only when the service call returns without throwing.
                valida();
                view.showWaitCursor();
                var identificador = Estoques.SalvaLocalDeArmazenagem(Login.SessionId, local);
                local.Id = identificador.Id;
                local.TimeStamp = identificador.TimeStamp;
                view.Fecha(true);
            }
            catch (Exception ex)
            {
                view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        private void valida()
        {
            var critica = new StringBuilder();
            // Every failed rule adds one line, and all of them are thrown together as one
            // exception, which Salva's catch shows.
            if (local.IdEmpresa == 0) critica.AppendLine(@"Empresa não informada!");
            if (string.IsNullOrEmpty(local.Nome)) critica.AppendLine(@"Nome não informado!");
            if (IsCodigoNuntecVisivel)
            {
                // Null, zero or negative codes are never checked. Otherwise any cached location
                // with the same code but a different Id is a clash: this Id 5 with code 12 against
                // a cached Id 8 with code 12 fails, while only its own cached entry passes.
                if (local.CodigoNuntec != null && local.CodigoNuntec > 0 && Cache.LocalDeArmazenagemCache.Locais.Where(l => l.CodigoNuntec == local.CodigoNuntec && l.Id != local.Id).Any())
                {
                    critica.AppendLine(@"Código Nuntec já utilizado!");
                }
            }
            if(critica.Length > 0) throw new Exception(critica.ToString());
        }

        private void propertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == @"ArmazenaGraos")
            {
                if (!ArmazenaGraos)
                {
                    // Turning grain storage off writes false straight into the DTO, bypassing the
                    // setter, so the notice below is needed to refresh bindings; turning it on
                    // keeps the stored value.
                    local.CalculaCustosDeArmazenagem = false;
                }
                notify(@"CalculaCustosDeArmazenagem");
                notify(@"IsCalculaCustosDeArmazenagemVisivel");
            }
        }
   }
}
