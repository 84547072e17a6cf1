  /*
   * Edits a material requisition held in a RequisicaoDeMaterialDTO for a view that drives it
   * through IRequisicaoDeMaterialView. Property setters write straight into the DTO and raise
   * change notifications. Cached lookups are cleared whenever the id they depend on changes. Item
   * and order grids are bound to wrapper lists that mirror the DTO's own Itens and Ordens lists
   * index by index, so the index-based edit and delete methods touch both lists at the same
   * position. Orders brought in from service orders merge their inputs into the item list, and
   * saving validates everything first, then posts the DTO and closes the view.
   */
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Text;
  using DataTransfer.DTO;
  using DataTransfer.Proxy;
  using Facilities.Caches;
  using static Facilities.Caches.Cache;
  using Facilities.classes;
  using GRBase.viewModel;
  using PelviZa.Factories;
  using PelviZa.Interfaces;
  using Infra.Type;
  using Infra.TypeExtension;
  using WebserviceClients.Rest;

  namespace PelviZa.ViewModels
  {
    public class RequisicaoDeMaterialViewModel : VmBase
    {
      /// <summary>
      /// Receives cursor changes, messages, edit dialogs and the final close; every public action
      /// ends by restoring the default cursor through it.
      /// </summary>
      private readonly IRequisicaoDeMaterialView view;
      /// <summary>
      /// Single source of truth for the form; the wrapper lists, lookups and validation all read
      /// this instance, and save posts it as is.
      /// </summary>
      private readonly RequisicaoDeMaterialDTO requisicao;
      /// <summary>
      /// Lazily filled by AnoAgricola and also set directly by the DataDeEmissao setter; cleared
      /// when IdAnoAgricola changes.
      /// </summary>
      private AnoAgricolaDTO anoAgricola;
      private LocalDeArmazenagemDTO localDeArmazenagem;
      private CentroDeCustoDTO centroDeCusto;
      /// <summary>
      /// Wrapper lists stay in the same order as requisicao.Ordens and requisicao.Itens, which the
      /// index-based methods rely on.
      /// </summary>
      private ExtendedBindingList<Ordem> ordens;
      private ExtendedBindingList<Item> itens;

      public bool IsInclusaoDeMateriaisPermitida
      {
        get { return Login.PodeAcessar(154); }
      }

      public bool IsOsObrigatoriaNaRequisicaoDeMaterial { get { return Cache.ParametroDeSistemaCache.ValorDeParametroAsBool("OS_OBRIGATORIA_NA_REQUISICAO_DE_MATERIAL"); } }

      public bool IsAlteracaoDeMateriaisPermitida
      {
        get { return Login.PodeAcessar(155); }
      }

      public bool IsExclusaoDeMateriaisPermitida
      {
        get { return Login.PodeAcessar(156); }
      }

      public bool IsIdRequisicaoVisivel
      {
        // A new requisition has Id 0 until SalvaRequisicao copies the id returned by the server.
        get { return requisicao.Id > 0; }
      }

      public bool IsAnoVisivel { get { return Cache.ParametroDeSistemaCache.ValorDeParametro("VERTICAL") == "Agrícola"; } }

      public bool IsCentroDeCustoVisivel { get { return requisicao.Origem == "Direta"; } }

      public bool IsOrdensVisiveis { get { return requisicao.Origem == "Ordem de Serviço"; } }

      public ExtendedBindingList<Presentation.Infra.Lookup.LookupItem> AnosAgricolas
      {
        get
        {
          // Turns the cached DTO lists into lookup items on every read, so each binding gets a
          // fresh list.
          var anos = Cache.AnoAgricolaCache.AnosAgricolasAtivos;
          return new ExtendedBindingList<Presentation.Infra.Lookup.LookupItem>(new Presentation.Infra.Lookup.LookupItemsFactory().Cria(anos));
        }
      }

      public ExtendedBindingList<Presentation.Infra.Lookup.LookupItem> LocaisDeArmazenagem
      {
        get
        {
          var locais = Cache.LocalDeArmazenagemCache.LocaisPermitidos;
          return new ExtendedBindingList<Presentation.Infra.Lookup.LookupItem>(new Presentation.Infra.Lookup.LookupItemsFactory().Cria(locais));
        }
      }

      public ExtendedBindingList<Presentation.Infra.Lookup.LookupItem> CentrosDeCustos
      {
        get
        {
          // Service-order requisitions get no cost-center choices at all, matching
          // IsCentroDeCustoVisivel being false for that origin.
          if (requisicao.Origem == "Ordem de Serviço")
            return new ExtendedBindingList<Presentation.Infra.Lookup.LookupItem>();

          var centros = CacheLocal.CentrosDeCustosAtivos;
          return new ExtendedBindingList<Presentation.Infra.Lookup.LookupItem>(new Presentation.Infra.Lookup.LookupItemsFactory().Cria(centros));
        }
      }

      /// <summary>
      /// Returns the cached list itself, so names added after a save appear here without a reload.
      /// </summary>
      public List<string> NomesDeRequisitantes { get { return CacheLocal.NomesDeRequisitantesDeMateriais; } }

      /// <summary>
      /// Caches the first match for the current id; when nothing matches, the null result is looked
      /// up again on every read.
      /// </summary>
      public LocalDeArmazenagemDTO LocalDeArmazenagem { get { return localDeArmazenagem ?? (localDeArmazenagem = Cache.LocalDeArmazenagemCache.LocaisPermitidos.FirstOrDefault(l => l.Id == requisicao.IdLocalDeArmazenagem)); } }

      public AnoAgricolaDTO AnoAgricola { get { return anoAgricola ?? (anoAgricola = Cache.AnoAgricolaCache.Consulta(requisicao.IdAnoAgricola)); } }

      public CentroDeCustoDTO CentroDeCusto { get { return centroDeCusto ?? (centroDeCusto = CacheLocal.CentrosDeCustosAtivos.FirstOrDefault(l => l.Id == requisicao.IdCentroDeCusto)); } }

      /// <summary>
      /// The "#000" format pads to three digits: Id 7 shows "Requisição 007", while Id 1234 shows
      /// "Requisição 1234".
      /// </summary>
      public string IdRequisicao { get { return $"Requisição {requisicao.Id:#000}"; } }

      public string DataDeEmissao
      {
        // DateTime.MinValue means no date yet, shown as an empty string rather than 01/01/0001.
        get { return requisicao.DataDeEmissao != DateTime.MinValue ? requisicao.DataDeEmissao.ToString("dd/MM/yyyy") : string.Empty; }
        set
        {
          if (string.Equals(DataDeEmissao, value, StringComparison.Ordinal))
            return;

          // Converted with the FormatAndParse extension; the year is then derived from the new
          // date rather than kept from before.
          requisicao.DataDeEmissao = value.FormatAndParse();

          // Overwrites the cached year directly, so the AnoAgricola getter does not need a second
          // lookup.
          anoAgricola = Cache.AnoAgricolaCache.Consulta(requisicao.DataDeEmissao);
          // When no year covers the date, the id becomes 0 and the name null, which valida reports
          // as "Ano não informado!" on the agricultural vertical.
          requisicao.IdAnoAgricola = anoAgricola?.Id ?? 0;
          requisicao.NomeDoAnoAgricola = anoAgricola?.AnoFormatado;

          notify("IdAnoAgricola");
          notify("NomeDoAnoAgricola");
          notify();
        }
      }

      public string NomeRequisitante
      {
        get { return requisicao.NomeRequisitante; }
        set
        {
          if (string.Equals(NomeRequisitante, value, StringComparison.Ordinal))
            return;

          requisicao.NomeRequisitante = value;
          notify();
        }
      }

      public int IdLocalDeArmazenagem
      {
        get { return requisicao.IdLocalDeArmazenagem; }
        set
        {
          if (IdLocalDeArmazenagem == value)
            return;

          // The cache is cleared before the id changes so the LocalDeArmazenagem read below looks
          // up the new id.
          localDeArmazenagem = null;
          requisicao.IdLocalDeArmazenagem = value;
          // The display name is stored on the DTO too; an id with no permitted location leaves the
          // name null.
          requisicao.NomeDoLocalDeArmazenagem = LocalDeArmazenagem?.Nome;
          notify("NomeDoLocalDeArmazenagem");
          notify();
        }
      }

      public string NomeDoLocalDeArmazenagem { get { return requisicao.NomeDoLocalDeArmazenagem; } }

      public int IdAnoAgricola
      {
        get { return requisicao.IdAnoAgricola; }
        set
        {
          if (IdAnoAgricola == value)
            return;

          anoAgricola = null;
          requisicao.IdAnoAgricola = value;
          requisicao.NomeDoAnoAgricola = AnoAgricola?.AnoFormatado;
          notify("NomeDoAnoAgricola");
          notify();
        }
      }

      public string NomeDoAnoAgricola { get { return requisicao.NomeDoAnoAgricola; } }

      public int? IdCentroDeCusto
      {
        get { return requisicao.IdCentroDeCusto; }
        set
        {
          // Object.Equals on boxed values: with the current value null and value 0, they differ,
          // so the setter still runs and stores null again.
          if (Equals(IdCentroDeCusto, value))
            return;

          centroDeCusto = null;
          // 0 is treated as no cost center, so a lookup that sends 0 unsets the link just like
          // null does.
          requisicao.IdCentroDeCusto = value == 0 ? (int?)null : value;
          requisicao.NomeDoCentroDeCusto = CentroDeCusto?.Nome;
          notify("NomeDoCentroDeCusto");
          notify();
        }
      }

      public string NomeDoCentroDeCusto { get { return requisicao.NomeDoCentroDeCusto; } }

      public string Observacao
      {
        get { return requisicao.Observacao; }
        set
        {
          if (string.Equals(Observacao, value, StringComparison.Ordinal))
            return;

          requisicao.Observacao = value;
          notify();
        }
      }

      /// <summary>
      /// The asterisk marks the field as required whenever the same parameter makes valida demand a
      /// number.
      /// </summary>
      public string RotuloNumeroOS => IsOsObrigatoriaNaRequisicaoDeMaterial ? "Número OS: *" : "Número OS:";

      public string NumeroOS
      {
        get { return requisicao.NumeroOS; }
        set
        {
          if (string.Equals(NumeroOS, value, StringComparison.Ordinal))
            return;

          requisicao.NumeroOS = value;
          notify();
        }
      }

      public ExtendedBindingList<Ordem> Ordens
      {
        get { return ordens; }
        private set
        {
          if (Equals(ordens, value))
            return;

          ordens = value;
          notify();
        }
      }

      public ExtendedBindingList<Item> Itens
      {
        get { return itens; }
        private set
        {
          if (Equals(itens, value))
            return;
          itens = value;
          notify();
        }
      }

      /// <summary>
      /// Items are always wrapped; orders are wrapped only for service-order origin, so Ordens
      /// stays null for other origins.
      /// </summary>
      public RequisicaoDeMaterialViewModel(IRequisicaoDeMaterialView view, RequisicaoDeMaterialDTO requisicao)
      {
        this.view = view;
        this.requisicao = requisicao;
        carregaItens();
        if (requisicao.Origem == "Ordem de Serviço") carregaOrdens();
      }

      public void SalvaRequisicao()
      {
        try
        {
          // Throws one Exception carrying every failed rule, which the catch below shows to the
          // user; nothing is posted in that case.
          valida();
          view.showWaitCursor();

          var identificadorDTO = RestClient.Post<IdentificadorDTO>("EstoquesAPI/RequisicoesDeMateriais/Salva", requisicao);
          // The returned id and timestamp are written back so the DTO matches the saved record.
          requisicao.Id = identificadorDTO.Id;
          requisicao.TimeStamp = identificadorDTO.TimeStamp;
          Login.SetPreferencia("ID_ANO_AGRICOLA", requisicao.IdAnoAgricola);
          Login.SetPreferencia("ID_LOCAL_DE_ARMAZENAGEM", requisicao.IdLocalDeArmazenagem);

          // Adds a newly used requester name to the shared suggestion list and re-sorts it so
          // NomesDeRequisitantes stays alphabetical.
          if (!CacheLocal.NomesDeRequisitantesDeMateriais.Contains(requisicao.NomeRequisitante))
          {
            CacheLocal.NomesDeRequisitantesDeMateriais.Add(requisicao.NomeRequisitante);
            CacheLocal.NomesDeRequisitantesDeMateriais.Sort();
          }

          // Reached only after a successful post; any earlier exception leaves the view open.
          view.Fecha(true);
        }
        catch (Exception ex) { view.showMessage(ex); }
        finally { view.showDefaultCursor(); }
      }

      public void IncluiOrdens()
      {
        try
        {
          view.showWaitCursor();
          var ordensDeServico = RestClient.Get<List<OrdemDeServicoProxy>>("ControleAgricolaAPI/OrdensDeServicos/OrdensSemRequisicao");
          // The default cursor is restored before the selection dialog opens, so the user does not
          // pick orders under a wait cursor.
          view.showDefaultCursor();
          var ordensSelecionadas = view.SelecionaOrdensDeServico(ordensDeServico);
          // Cancelling or choosing nothing ends here; the finally block still restores the cursor.
          if (ordensSelecionadas == null || !ordensSelecionadas.Any()) return;

          var idsDasOrdensSelecionadas = ordensSelecionadas.Select(o => o.Id).ToList();
          view.showWaitCursor();
          // Only the ids travel to the service; the returned orders carry the inputs used to build
          // items below.
          var ordensIdentificadas = WebserviceClients.Services.ControleAgricola.ListaOrdensDeServicoIdentificadas(Login.SessionId, idsDasOrdensSelecionadas.ToArray());
          view.showDefaultCursor();
          foreach (var ordemSelecionada in ordensIdentificadas)
          {
            // Orders already linked to the requisition are skipped, so selecting one twice does
            // not double its quantities.
            if (requisicao.Ordens.FirstOrDefault(c => c.IdOrdemDeServico == ordemSelecionada.Id) == null)
            {
              var ordem = new RequisicaoDeMaterialFactory().CriaOrdem(requisicao.Id, ordemSelecionada);
              requisicao.Ordens.Add(ordem);
              // DTO and wrapper list are appended together to keep their indexes aligned.
              Ordens.AddItem(new Ordem(ordem));
              var lavouras = new RequisicaoDeMaterialFactory().CriaLavouras(ordemSelecionada);
              requisicao.Lavouras.AddRange(lavouras);
              foreach (var insumo in ordemSelecionada.Insumos)
              {
                // Inputs are merged by stock item id: an item at 10 plus an input with
                // QuantidadeTotal 5 becomes 15 instead of a second row.
                var itemDaRequisicao = requisicao.Itens.FirstOrDefault(i => i.IdItemDeEstoque == insumo.IdItemDeEstoque);
                if (itemDaRequisicao != null)
                {
                  itemDaRequisicao.Quantidade += insumo.QuantidadeTotal;
                }
                else
                {
                  // The unit is matched on its abbreviation; when none matches, the factory
                  // receives null.
                  var unidadeDeMedida = Cache.UnidadeDeMedidaCache.Unidades.Where(u => u.Abreviatura == insumo.NomeDaUnidade).FirstOrDefault();
                  itemDaRequisicao = new RequisicaoDeMaterialFactory().CriaItem(requisicao.Id, insumo, unidadeDeMedida);
                  requisicao.Itens.Add(itemDaRequisicao);
                  Itens.AddItem(new Item(itemDaRequisicao));
                }
              }
            }
          }
          // Addresses are refreshed for every item against the current storage location, including
          // items that were already there. The row wrappers do not notify, so the grid is reset to
          // show the added quantities and the addresses.
          atribuiEnderecos();
          Itens.ResetBindings();
        }
        catch (Exception ex) { view.showMessage(ex); }
        finally { view.showDefaultCursor(); }
      }

      /// <summary>
      /// Expects indice to address the same order in requisicao.Ordens and Ordens; an out-of-range
      /// index is swallowed by the first catch and changes nothing.
      /// </summary>
      public void ExcluiOrdem(int indice)
      {
        try
        {
          var ordem = requisicao.Ordens[indice];
          requisicao.Ordens.RemoveAt(indice);
          Ordens.RemoveAt(indice);
          // Copied to a list before removing so the DTO list is not changed while it is being
          // enumerated.
          var lavouras = requisicao.Lavouras.Where(l => l.IdOrdemDeServico == ordem.IdOrdemDeServico).ToList();
          foreach (var lavoura in lavouras) requisicao.Lavouras.Remove(lavoura);

          view.showWaitCursor();
          // The service order is fetched again to learn how much of each input this order added.
          var ordemDeServico = RestClient.Get<OrdemDeServicoDTO>("ControleAgricolaAPI/OrdensDeServicos/Ordem", ordem.IdOrdemDeServico);
          foreach (var insumo in ordemDeServico.Insumos)
          {
            var itemDaReq = requisicao.Itens.Where(i => i.IdItemDeEstoque == insumo.IdItemDeEstoque).FirstOrDefault();
            if (itemDaReq != null)
            {
              // An item is dropped only when this order accounts for its whole quantity and
              // nothing was withdrawn yet: quantity 5, input 5, withdrawn 0 is removed.
              if (itemDaReq.Quantidade <= insumo.QuantidadeTotal && itemDaReq.QuantidadeRetirada == 0)
              {
                // The position is taken before removal so the matching wrapper row at the same
                // index is removed too.
                var indexOfItemDaReq = requisicao.Itens.IndexOf(itemDaReq);
                requisicao.Itens.Remove(itemDaReq);
                Itens.RemoveAt(indexOfItemDaReq);
              }
              else
              {
                // Otherwise the input is subtracted and clamped: 15 minus 5 leaves 10, while 5
                // minus 8 with stock already withdrawn stays as a 0 row.
                itemDaReq.Quantidade -= insumo.QuantidadeTotal;
                if (itemDaReq.Quantidade < 0) itemDaReq.Quantidade = 0;
              }
            }
          }
        }
        catch (ArgumentOutOfRangeException) { }
        catch (Exception ex) { view.showMessage(ex); }
        finally { view.showDefaultCursor(); }
      }

      public void IncluiMaterial()
      {
        try
        {
          // New items start with the "Uso geral" destination before the dialog opens.
          var item = new RequisicaoDeMaterialDTO.Item { Destino = "Uso geral" };
          // A cancelled dialog leaves the requisition unchanged since the item was not added yet.
          if (!view.EditaItem(item, requisicao)) return;

          view.showWaitCursor();
          var endereco = WebserviceClients.Services.Estoques2.ConsultaEnderecoDeEstoque(Login.SessionId, item.IdItemDeEstoque, requisicao.IdLocalDeArmazenagem);
          // The address is kept as "Secao - Prateleira"; with no address at this location the
          // field keeps whatever the dialog set.
          if (endereco != null) item.EnderecoDeEstoque = endereco.Secao + " - " + endereco.Prateleira;

          requisicao.Itens.Add(item);
          Itens.AddItem(new Item(item));
        }
        catch (Exception ex) { view.showMessage(ex); }
        finally { view.showDefaultCursor(); }
      }

      public void AlteraMaterial(int indice)
      {
        try
        {
          var itemOriginal = requisicao.Itens[indice];
          // The dialog edits a clone, so cancelling leaves the original row and the grid
          // untouched.
          var itemEditado = itemOriginal.Clona();

          if (!view.EditaItem(itemEditado, requisicao)) return;

          view.showWaitCursor();
          // The address is looked up with the edited item's stock id, which may be another item.
          var endereco = WebserviceClients.Services.Estoques2.ConsultaEnderecoDeEstoque(Login.SessionId, itemEditado.IdItemDeEstoque, requisicao.IdLocalDeArmazenagem);
          if (endereco != null) itemEditado.EnderecoDeEstoque = endereco.Secao + " - " + endereco.Prateleira;
          view.showDefaultCursor();
          // Called with the edited clone first and the original second; the row wrapper shows the
          // original DTO, so ResetBindings refreshes the grid afterwards.
          RequisicaoDeMaterialDTO.Item.Copia(itemEditado, itemOriginal);
          Itens.ResetBindings();
        }
        catch (ArgumentOutOfRangeException) { }
        catch (Exception ex) { view.showMessage(ex); }
        finally { view.showDefaultCursor(); }
      }

      public void ExcluiMaterial(int indice)
      {
        try
        {
          var item = requisicao.Itens[indice];
          // Rows with any withdrawn quantity are refused with a message instead of being removed.
          if (item.QuantidadeRetirada > 0)
          {
            view.showMessage("Material já movimentado. Não é possível excluir!");
            return;
          }
          // IndexOf finds the same position as indice, and the wrapper at that position is removed
          // to keep both lists aligned.
          var indexOfItem = requisicao.Itens.IndexOf(item);
          requisicao.Itens.Remove(item);
          Itens.RemoveAt(indexOfItem);
        }
        catch (ArgumentOutOfRangeException) { }
        catch (Exception ex) { view.showMessage(ex); }
        finally { view.showDefaultCursor(); }
      }

      public void DesvinculaCentroDeCusto()
      {
        // Goes through the setter so the cached cost center, stored name and notifications are
        // updated together.
        IdCentroDeCusto = null;
      }

      private void carregaItens()
      {
        // Wrappers are built in DTO order, setting up the alignment that the index-based methods
        // depend on.
        Itens = new ExtendedBindingList<Item>();
        foreach (var item in requisicao.Itens)
          Itens.AddItem(new Item(item));
      }

      private void carregaOrdens()
      {
        Ordens = new ExtendedBindingList<Ordem>();
        foreach (var ordem in requisicao.Ordens)
          Ordens.AddItem(new Ordem(ordem));
      }

      private void atribuiEnderecos()
      {
        try
        {
          view.showWaitCursor();
          // One call fetches every address for the location; items are matched in memory instead
          // of one call each.
          var enderecos = WebserviceClients.Services.Estoques2.ListaEnderecosDeEstoque(Login.SessionId, requisicao.IdLocalDeArmazenagem);
          foreach (var item in requisicao.Itens)
          {
            var endereco = enderecos.Where(e => e.IdLocal == requisicao.IdLocalDeArmazenagem && e.IdItem == item.IdItemDeEstoque).FirstOrDefault();
            // Items without an address at this location get an empty string, replacing any earlier
            // address.
            item.EnderecoDeEstoque = endereco == null ? "" : endereco.Secao + " - " + endereco.Prateleira;
          }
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
        var sb = new StringBuilder();
        // A name made only of spaces counts as missing.
        if (string.IsNullOrEmpty(requisicao.NomeRequisitante) || requisicao.NomeRequisitante.Trim().Length == 0) sb.AppendLine("Nome do requisitante não informado!");
        if (requisicao.IdLocalDeArmazenagem == 0) sb.AppendLine("Local de armazenagem não informado!");
        if (requisicao.Origem == "Ordem de Serviço" && !requisicao.Ordens.Any()) sb.AppendLine("Nenhuma ordem de serviço foi informada!");
        if (IsOsObrigatoriaNaRequisicaoDeMaterial && string.IsNullOrWhiteSpace(requisicao.NumeroOS)) sb.AppendLine("Informe o número da OS!");
        if (!requisicao.Itens.Any()) sb.AppendLine("Nenhum material informado!");
        var idsContasContabeis = requisicao.Itens.Select(i => i.IdContaDebito).Distinct().ToList();
        // Only accounts used by the current items are checked; with no items the list is empty and
        // the else branch runs.
        var contasContabeis = Cache.ContaContabilCache.Contas.Where(c => idsContasContabeis.Contains(c.Id)).ToList();
        // If any used account demands a cost center, one must be set; if none does, a set cost
        // center is reported as an error.
        if (contasContabeis.Any(c => c.ExigeCentroDeCustos))
        {
          if (!requisicao.IdCentroDeCusto.HasValue) sb.AppendLine("Centro de custos não informado!");
        }
        else
        {
          if (contasContabeis.All(c => !c.ExigeCentroDeCustos))
          {
            if (requisicao.IdCentroDeCusto.HasValue) sb.AppendLine("Centro de custos informado indevidamente!");
          }
        }
        // Rows are grouped by item name: names A, B, A give A:2 and B:1, and only the first
        // repeated name, A, is reported.
        var duplicados = (from i in requisicao.Itens
                          group i by i.NomeDoItemDeEstoque into g
                          select new { nomeDoItemDeEstoque = g.Key, numeroDeOcorrencias = g.Count() }).ToList();
        if (duplicados.Any(i => i.numeroDeOcorrencias != 1))
        {
          sb.AppendLine("Material " + duplicados.First(a => a.numeroDeOcorrencias != 1).nomeDoItemDeEstoque + " repetido!");
        }

        foreach (var item in requisicao.Itens)
        {
          // Stock items that track lots must have a Lote on the requisition row; each such row
          // without a lot gets its own message.
          var itemDeEstoque = Cache.ItemDeEstoqueCache.Consulta(item.IdItemDeEstoque);
          if (itemDeEstoque.ControlarEstoquePorLote)
          {
            if (item.Lote == null)
            {
              sb.AppendLine("Lote não informado para " + itemDeEstoque.Nome + "!");
            }
          }
        }

        if (Cache.ParametroDeSistemaCache.IsVerticalAgricola && requisicao.IdAnoAgricola == 0) sb.AppendLine("Ano não informado!");
        // All messages are joined, one per line, into a single exception so the user sees every
        // problem at once.
        if (sb.Length > 0) throw new Exception(sb.ToString());
      }

      #region Classes auxiliares

      /// <summary>
      /// Read-only grid row over one DTO item; it raises no change notices, so the owner resets the
      /// bindings after edits.
      /// </summary>
      public class Item : VmBase
      {
        private readonly RequisicaoDeMaterialDTO.Item item;

        public int IdItemDeEstoque { get { return item.IdItemDeEstoque; } }

        public string NomeDoItemDeEstoque { get { return item.NomeDoItemDeEstoque; } }

        public string EnderecoDeEstoque { get { return item.EnderecoDeEstoque; } }

        public string AbreviaturaDaUnidadeDeMedida { get { return item.AbreviaturaDaUnidadeDeMedida; } }

        public decimal Quantidade { get { return item.Quantidade; } }

        public Item(RequisicaoDeMaterialDTO.Item item) { this.item = item; }
      }

      /// <summary>
      /// Read-only grid row over one linked order; CodigosDosTalhoes exposes the DTO's
      /// CodigoDoTalhao value unchanged.
      /// </summary>
      public class Ordem : VmBase
      {
        private readonly RequisicaoDeMaterialDTO.Ordem ordem;

        public int IdOrdemDeServico { get { return ordem.IdOrdemDeServico; } }

        public DateTime DataDeEmissao { get { return ordem.DataDeEmissao; } }

        public string CodigosDosTalhoes { get { return ordem.CodigoDoTalhao; } }

        public string NomeDaCultura { get { return ordem.NomeDaCultura; } }

        public string Situacao { get { return ordem.Situacao; } }

        public int NumeroDeLavouras { get { return ordem.NumeroDeLavouras; } }

        public decimal AreaTotal { get { return ordem.AreaTotal; } }

        public Ordem(RequisicaoDeMaterialDTO.Ordem ordem) { this.ordem = ordem; }
      }

      #endregion
    }
  }
