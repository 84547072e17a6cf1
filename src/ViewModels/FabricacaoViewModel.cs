/*
 * Edits one manufacturing record held as a FabricacaoDTO for a form behind IFabricacaoView.
 * Properties read and write straight into the DTO and raise change notifications, and nested
 * MateriaPrimaVM rows wrap each raw-material entry. Ids chosen by the user are looked up in the
 * item and storage caches to fill in names, units and lot flags. The view supplies picker dialogs,
 * messages and cursor control. Salva validates the whole DTO, posts it to the REST endpoint,
 * stores the returned id and timestamp and closes the view. The MateriasPrimas binding list and
 * fabricacao.MateriasPrimas are kept index-aligned, because removal uses the same index in both.
 */
using System;
using System.Data.SqlTypes;
using System.Linq;
using System.Text;
using Domain.selectable;
using static Facilities.Caches.Cache;
using GRBase.viewModel;
using PelviZa.Interfaces;
using Infra.Type;
using Infra.TypeExtension;
using Presentation.Infra.Lookup;
using WebserviceClients.Rest;
using DTO = DataTransfer.DTO;

namespace PelviZa.ViewModels
{
  /// <summary>
  /// The DTO is the single store of values. The produto and localDeArmazenagemDoProduto fields only
  /// cache lookups, and they are set back to null whenever their id changes.
  /// </summary>
  public class FabricacaoViewModel : VmBase
  {
    private readonly IFabricacaoView view;

    private readonly DTO.FabricacaoDTO fabricacao;

    /// <summary>
    /// Null means not looked up yet. The Produto getter fills it from ItemDeEstoqueCache, and the
    /// IdProduto setter clears it.
    /// </summary>
    private DTO.ItemDeEstoqueDTO produto;

    private DTO.LocalDeArmazenagemDTO localDeArmazenagemDoProduto;

    public ExtendedBindingList<MateriaPrimaVM> MateriasPrimas { get; }

    public int Id => fabricacao.Id;

    public string Data {
      // DateTime.MinValue counts as "no date" and shows as an empty string. Any other value shows
      // as day/month/four-digit year.
      get => fabricacao.Data != DateTime.MinValue ? fabricacao.Data.ToString("dd/MM/yyyy") : string.Empty;
      set {
        // The new text is compared with the formatted current date, so typing the same date again
        // neither re-parses nor notifies.
        if (string.Equals(Data, value, StringComparison.Ordinal))
          return;
        fabricacao.Data = value.FormatAndParse();
        notify(cd.Data);
      }
    }

    public string NumeroProducao {
      get => fabricacao.NumeroProducao;
      set {
        if (string.Equals(NumeroProducao, value, StringComparison.Ordinal))
          return;
        // Null or empty input is stored as null. Other input is trimmed and upper-cased, so " ab12
        // " becomes "AB12".
        fabricacao.NumeroProducao = string.IsNullOrEmpty(value) ? null : value.Trim().ToUpper();
        notify(cd.NumeroProducao);
      }
    }

    public int IdProduto {
      get => fabricacao.Produto.ItemDeEstoque.Id;
      set {
        if (IdProduto == value)
          return;
        // The cached product must be cleared, and the new id stored, before Produto is read below.
        // Otherwise the name, unit and lot flag would come from the previous product. An id the
        // cache does not know yields null, 0 and false. The lot is dropped because it belonged to
        // the old product.
        produto = null;
        fabricacao.Produto.ItemDeEstoque.Id = value;
        fabricacao.Produto.ItemDeEstoque.Nome = Produto?.Nome;
        fabricacao.Produto.ItemDeEstoque.UnidadeDeMedida.Id = Produto?.IdUnidade ?? 0;
        fabricacao.Produto.ItemDeEstoque.UnidadeDeMedida.Abreviatura = Produto?.Unidade?.Abreviatura;
        fabricacao.Produto.ItemDeEstoque.IsControlarEstoquePorLote = Produto?.ControlarEstoquePorLote ?? false;
        fabricacao.Produto.Lote = null;
        notify("IsNumeroDoLoteDeProdutoVisivel");
        notify("NomeDoProduto");
        notify("DescricaoDoLoteDoProduto");
        notify(cd.IdProduto);
      }
    }

    public string NomeDoProduto => fabricacao.Produto.ItemDeEstoque.Nome;

    /// <summary>
    /// Null when there is no lot. With a validity date the text is the lot number, then " -
    /// Validade ", then the date as dd/MM/yy. Without one it is just the number.
    /// </summary>
    public string DescricaoDoLoteDoProduto => fabricacao.Produto.Lote == null ? null : fabricacao.Produto.Lote.DataDeValidade.HasValue ? $"{fabricacao.Produto.Lote.Numero} - Validade {fabricacao.Produto.Lote.DataDeValidade:dd/MM/yy}" : fabricacao.Produto.Lote.Numero;

    public int IdLocalDeArmazenagemDoProduto {
      get => fabricacao.Produto.LocalDeArmazenagem.Id;
      set {
        if (IdLocalDeArmazenagemDoProduto == value)
          return;
        // Same order as IdProduto: clear the cached location, then store the id, then read
        // LocalDeArmazenagemDoProduto so the name comes from the new id.
        localDeArmazenagemDoProduto = null;
        fabricacao.Produto.LocalDeArmazenagem.Id = value;
        fabricacao.Produto.LocalDeArmazenagem.Nome = LocalDeArmazenagemDoProduto?.Nome;
        notify("NomeDoLocalDeArmazenagemDoProduto");
        notify(cd.IdLocalDeArmazenagemDoProduto);
      }
    }

    public string NomeDoLocalDeArmazenagemDoProduto => fabricacao.Produto.LocalDeArmazenagem.Nome;

    public decimal QuantidadeDeProduto {
      get => fabricacao.Produto.Quantidade;
      set {
        if (decimal.Equals(QuantidadeDeProduto, value))
          return;
        fabricacao.Produto.Quantidade = value;
        notify(cd.QuantidadeDeProduto);
      }
    }

    /// <summary>
    /// Adds up the raw-material row quantities, not the product quantity. It is recomputed on every
    /// read and announced through the ListChanged handler set in the constructor.
    /// </summary>
    public decimal QuantidadeTotalDeProduto => MateriasPrimas.Sum(p => p.Quantidade);

    public bool IsModoConsulta { get; }

    public bool IsIdVisivel => fabricacao.Id > 0;

    public bool IsNumeroDoLoteDeProdutoVisivel => fabricacao.Produto.ItemDeEstoque.IsControlarEstoquePorLote;

    /// <summary>
    /// Read from the system-parameter cache on every access, so a changed parameter shows up
    /// without rebuilding the view model.
    /// </summary>
    public bool IsTransferenciasEntreEmpresasPermitida => ParametroDeSistemaCache.ValorDeParametroAsBool("PERMITE_TRANSFERENCIAS_ENTRE_EMPRESAS");

    public ExtendedBindingList<LookupItem> OpcoesDeMateriasPrimas {
      get {
        // Builds a new option list on each read: the active items, ordered by name.
        var source = ItemDeEstoqueCache.ItensAtivos.OrderBy(i => i.Nome).ToList();
        return new ExtendedBindingList<LookupItem>(new LookupItemsFactory().Cria(source));
      }
    }

    public ExtendedBindingList<LookupItem> OpcoesDeLocaisDeArmazenagem => new ExtendedBindingList<LookupItem>(new LookupItemsFactory().Cria(LocalDeArmazenagemCache.LocaisPermitidos));

    /// <summary>
    /// Lazy lookup. If the cache returns null, produto stays null and the lookup runs again on the
    /// next read.
    /// </summary>
    public DTO.ItemDeEstoqueDTO Produto => produto ?? (produto = ItemDeEstoqueCache.Consulta(fabricacao.Produto.ItemDeEstoque.Id));

    public DTO.LocalDeArmazenagemDTO LocalDeArmazenagemDoProduto => localDeArmazenagemDoProduto ?? (localDeArmazenagemDoProduto = LocalDeArmazenagemCache.Consulta(fabricacao.Produto.LocalDeArmazenagem.Id));

    public FabricacaoViewModel(IFabricacaoView view, DTO.FabricacaoDTO fabricacao, bool modoConsulta)
    {
      this.view = view;
      this.fabricacao = fabricacao;
      IsModoConsulta = modoConsulta;
      MateriasPrimas = new ExtendedBindingList<MateriaPrimaVM>();
      foreach (var materiaPrima in fabricacao.MateriasPrimas)
      {
        MateriasPrimas.AddItem(new MateriaPrimaVM(this, materiaPrima));
      }
      // The handler is attached only after the initial rows are added. One explicit notify then
      // publishes the starting total.
      MateriasPrimas.ListChanged += (s, e) => notify("QuantidadeTotalDeProduto");
      notify("QuantidadeTotalDeProduto");
    }

    public void IncluiMateriasPrimas()
    {
      try
      {
        var source = ItemDeEstoqueCache.ItensAtivos.OrderBy(i => i.Nome).ToList();
        // A null result from the view ends the method with nothing added.
        var list = view.SelecionaItensDeEstoque(source);
        if (list == null)
          return;
        foreach (var item in list)
        {
          // Each picked item becomes an entry with an empty storage location and no lot. valida
          // later demands a location and quantity, and a lot where needed. The unit multiple falls
          // back to 1 when the item has no unit.
          var materiaPrimaDTO = new DTO.FabricacaoDTO.MateriaPrimaDTO
          {
            ItemDeEstoque = new DTO.FabricacaoDTO.ItemDeEstoqueDTO
            {
              Id = item.Id,
              IsControlarEstoquePorLote = item.ControlarEstoquePorLote,
              Nome = item.Nome,
              UnidadeDeMedida = new DTO.FabricacaoDTO.UnidadeDeMedidaDTO
              {
                Id = item.IdUnidade,
                Abreviatura = item.Unidade?.Abreviatura,
                Multiplo = item.Unidade?.Multiplo ?? 1m
              }
            },
            LocalDeArmazenagem = new DTO.FabricacaoDTO.LocalDeArmazenagemDTO()
          };
          // Adding to the DTO list and to the binding list in the same order keeps the indices
          // aligned, which ExcluiMateriaPrima relies on.
          fabricacao.MateriasPrimas.Add(materiaPrimaDTO);
          MateriasPrimas.AddItem(new MateriaPrimaVM(this, materiaPrimaDTO));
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

    public void ExcluiMateriaPrima(int indice)
    {
      try
      {
        // The binding list is removed from first. An out-of-range index throws there, before
        // either list changes, and that exception is silently ignored.
        MateriasPrimas.RemoveAt(indice);
        fabricacao.MateriasPrimas.RemoveAt(indice);
      }
      catch (ArgumentOutOfRangeException) { }
      catch (Exception ex)
      {
        view.showMessage(ex);
      }
      finally
      {
        view.showDefaultCursor();
      }
    }

    public void SelecionaLoteDeEstoqueDeProduto()
    {
      try
      {
        // Produto is null when no product is chosen or the cache does not know its id. The thrown
        // message reaches the user through the catch.
        if (Produto == null)
          throw new Exception("Para esta operação, selecione primeiro o produto!");
        var dtoLote = view.SelecionaLoteDeEstoque(this.Produto);
        if (dtoLote == null)
          return;
        // Only the validity date, id, number and timestamp of the picked lot are copied into a new
        // lot DTO.
        fabricacao.Produto.Lote = new DTO.FabricacaoDTO.LoteDTO
        {
          DataDeValidade = dtoLote.DataDeValidade,
          Id = dtoLote.Id,
          Numero = dtoLote.Numero,
          TimeStamp = dtoLote.TimeStamp
        };
        notify("DescricaoDoLoteDoProduto");
      }
      catch (Exception ex)
      {
        view.showMessage(ex);
      }
    }

    public void Salva()
    {
      try
      {
        // valida throws before the wait cursor appears, so bad input goes straight to the message.
        // The finally block resets the cursor on every path.
        valida();
        view.showWaitCursor();
        var identificadorDto = RestClient.Post<DTO.IdentificadorDTO>("EstoquesAPI/Fabricacoes/SalvaFabricacao", fabricacao);
        // The server's id and timestamp are written back into the DTO before the view is closed
        // with true.
        fabricacao.Id = identificadorDto.Id;
        fabricacao.TimeStamp = identificadorDto.TimeStamp;
        view.Fecha(true);
      }
      catch (Exception ex)
      {
        // Errors whose message contains "deadlock" in any letter case get a fixed retry message
        // instead of the raw exception.
        if (ex.Message.ToUpper().Contains("DEADLOCK"))
          view.showMessage("Não foi possível completar a transação porque o sistema está recalculando os custos médios do estoque. Por favor, aguardo alguns segundos e tente novamente!");
        else
          view.showMessage(ex);
      }
      finally
      {
        view.showDefaultCursor();
      }
    }

    /// <summary>
    /// Collects every problem as one line and throws a single exception with all of them, so the
    /// user sees the full list at once.
    /// </summary>
    private void valida()
    {
      var stringBuilder = new StringBuilder();
      // SqlDateTime.MinValue is the earliest date SQL Server's datetime accepts. An unset date,
      // DateTime.MinValue, fails here.
      if (fabricacao.Data <= (DateTime) SqlDateTime.MinValue)
        stringBuilder.AppendLine("Data inválida!");
      if (fabricacao.Produto.ItemDeEstoque.Id == 0)
        stringBuilder.AppendLine("Produto não informado!");
      if (fabricacao.Produto.LocalDeArmazenagem.Id == 0)
        stringBuilder.AppendLine("Local de armazenagem do produto não informado!");
      if (this.IsNumeroDoLoteDeProdutoVisivel && fabricacao.Produto.Lote == null)
        stringBuilder.AppendLine("Lote do produto não informado!");
      if (fabricacao.Produto.Quantidade <= 0.0m)
        stringBuilder.AppendLine("Quantidade de produto não informada!");
      if (!fabricacao.MateriasPrimas.Any())
        stringBuilder.AppendLine("Nenhuma matéria prima informada!");
      // Each row is checked on its own. Messages use the item name, or an empty string when there
      // is none. A lot is required exactly when the item controls stock by lot, and rejected
      // otherwise.
      foreach (var materiaPrima in fabricacao.MateriasPrimas)
      {
        if (materiaPrima.ItemDeEstoque.Id == 0)
          stringBuilder.AppendLine("Item de estoque de " + (materiaPrima.ItemDeEstoque?.Nome ?? string.Empty) + " não informado!");
        if (materiaPrima.LocalDeArmazenagem.Id == 0)
          stringBuilder.AppendLine("Local de armazenagem de " + (materiaPrima.ItemDeEstoque?.Nome ?? string.Empty) + " não informado!");
        if (materiaPrima.ItemDeEstoque != null && materiaPrima.ItemDeEstoque.IsControlarEstoquePorLote && materiaPrima.Lote == null)
          stringBuilder.AppendLine("Lote de " + (materiaPrima.ItemDeEstoque?.Nome ?? string.Empty) + " não informado!");
        if (materiaPrima.ItemDeEstoque != null && !materiaPrima.ItemDeEstoque.IsControlarEstoquePorLote && materiaPrima.Lote != null)
          stringBuilder.AppendLine("A matéria prima " + (materiaPrima.ItemDeEstoque?.Nome ?? string.Empty) + " não é armazenada em lotes!");
        if (materiaPrima.Quantidade <= 0.0m)
          stringBuilder.AppendLine("Quantidade de " + (materiaPrima.ItemDeEstoque?.Nome ?? string.Empty) + " não informada!");
      }
      if (stringBuilder.Length > 0)
        throw new Exception(stringBuilder.ToString());
    }

    /// <summary>
    /// One raw-material row. It keeps its parent view model to reach the view and the sibling rows.
    /// </summary>
    public class MateriaPrimaVM : VmBase
    {
      private readonly FabricacaoViewModel viewModel;
      private readonly DTO.FabricacaoDTO.MateriaPrimaDTO materiaPrima;

      public int Id
      {
        get => materiaPrima.Id;
        set
        {
          if (Id == value)
            return;
          materiaPrima.Id = value;
          notify(cd.Id);
        }
      }

      public DTO.FabricacaoDTO.ItemDeEstoqueDTO ItemDeEstoque
      {
        get => materiaPrima.ItemDeEstoque;
        set
        {
          if (Equals(ItemDeEstoque, value))
            return;
          materiaPrima.ItemDeEstoque = value;
          // A lot survives only when the new item exists and is lot-controlled. Otherwise it is
          // cleared.
          materiaPrima.Lote = materiaPrima.ItemDeEstoque == null || !materiaPrima.ItemDeEstoque.IsControlarEstoquePorLote ? null : materiaPrima.Lote;
          notify("NomeDoItemDeEstoque");
          notify("NumeroDoLote");
          notify(cd.ItemDeEstoque);
        }
      }

      public DTO.FabricacaoDTO.LocalDeArmazenagemDTO LocalDeArmazenagem
      {
        get => materiaPrima.LocalDeArmazenagem;
        set
        {
          if (Equals(LocalDeArmazenagem, value))
            return;
          materiaPrima.LocalDeArmazenagem = value;
          notify("NomeDoLocalDeArmazenagem");
          notify(cd.LocalDeArmazenagem);
        }
      }

      /// <summary>
      /// An id of 0 means nothing chosen yet, shown as the "Selecionar" prompt.
      /// </summary>
      public string NomeDoItemDeEstoque => materiaPrima.ItemDeEstoque.Id == 0 ? "Selecionar" : materiaPrima.ItemDeEstoque.Nome;

      public string NomeDoLocalDeArmazenagem => materiaPrima.LocalDeArmazenagem.Id == 0 ? "Selecionar" : materiaPrima.LocalDeArmazenagem.Nome;

      /// <summary>
      /// Three cases: a lot present shows its number; no lot on a lot-controlled item shows
      /// "Selecionar"; no lot on an item without lot control shows null.
      /// </summary>
      public string NumeroDoLote => materiaPrima.Lote == null ? !materiaPrima.ItemDeEstoque.IsControlarEstoquePorLote ? null : "Selecionar" : materiaPrima.Lote.Numero;

      public decimal Quantidade
      {
        get => materiaPrima.Quantidade;
        set
        {
          if (decimal.Equals(Quantidade, value))
            return;
          materiaPrima.Quantidade = value;
          notify(cd.Quantidade);
        }
      }

      public MateriaPrimaVM(FabricacaoViewModel viewModel, DTO.FabricacaoDTO.MateriaPrimaDTO materiaPrima)
      {
        this.viewModel = viewModel;
        this.materiaPrima = materiaPrima;
      }

      public void SelecionaItemDeEstoque()
      {
        try
        {
          var source = ItemDeEstoqueCache.ItensAtivos.OrderBy(i => i.Nome).ToList();
          var extendedSelectableList = new ExtendedSelectableListFactory().Create(source, null);
          var selectableItem = viewModel.view.SelecionaItem("Selecione o item de estoque", extendedSelectableList);
          if (selectableItem == null)
            return;
          var itemDeEstoqueDto = ItemDeEstoqueCache.Consulta(selectableItem.Id);
          // The lot of the previous item does not belong to the new one.
          if (materiaPrima.ItemDeEstoque.Id != itemDeEstoqueDto.Id)
            materiaPrima.Lote = null;
          // The fields are updated in place on the existing item object, which bypasses the
          // ItemDeEstoque setter. That is why the lot is cleared explicitly above and the
          // notifications are raised by hand.
          materiaPrima.ItemDeEstoque.Id = itemDeEstoqueDto.Id;
          materiaPrima.ItemDeEstoque.IsControlarEstoquePorLote = itemDeEstoqueDto.ControlarEstoquePorLote;
          materiaPrima.ItemDeEstoque.Nome = itemDeEstoqueDto.Nome;
          materiaPrima.ItemDeEstoque.UnidadeDeMedida.Id = itemDeEstoqueDto.IdUnidade;
          materiaPrima.ItemDeEstoque.UnidadeDeMedida.Abreviatura = itemDeEstoqueDto.Unidade?.Abreviatura;
          materiaPrima.ItemDeEstoque.UnidadeDeMedida.Multiplo = itemDeEstoqueDto.Unidade?.Multiplo ?? 1m;
          notify("NomeDoItemDeEstoque");
          notify("NumeroDoLote");
        }
        catch (Exception ex)
        {
          viewModel.view.showMessage(ex);
        }
        finally
        {
          viewModel.view.showDefaultCursor();
        }
      }

      public void SelecionaLocalDeArmazenagem()
      {
        try
        {
          var extendedSelectableList = new ExtendedSelectableListFactory().Create(LocalDeArmazenagemCache.LocaisPermitidos, null);
          var selectableItem = viewModel.view.SelecionaItem("Selecione o local de armazenagem", extendedSelectableList);
          if (selectableItem == null)
            return;
          var localDeArmazenagemDto = LocalDeArmazenagemCache.Consulta(selectableItem.Id);
          // The chosen place fills this row and every row that has no place yet (Id 0). Other
          // rows that already have a place keep it.
          foreach (var linha in viewModel.MateriasPrimas)
          {
            if (linha == this || linha.LocalDeArmazenagem.Id == 0)
            {
              linha.LocalDeArmazenagem.Id = localDeArmazenagemDto.Id;
              linha.LocalDeArmazenagem.Nome = localDeArmazenagemDto.Nome;
              // The location's fields were set directly rather than through the LocalDeArmazenagem
              // setter, so NotifyAll is called to refresh each changed row.
              linha.NotifyAll();
            }
          }
        }
        catch (Exception ex)
        {
          viewModel.view.showMessage(ex);
        }
        finally
        {
          viewModel.view.showDefaultCursor();
        }
      }

      public void SelecionaLoteDeEstoque()
      {
        try
        {
          // When the cache returns null for the row's item id, the thrown message is shown through
          // the catch.
          var itemDeEstoqueDto = ItemDeEstoqueCache.Consulta(materiaPrima.ItemDeEstoque.Id);
          if (itemDeEstoqueDto == null)
            throw new Exception("Para esta operação, selecione primeiro a matéria prima!");
          var dtoLote = viewModel.view.SelecionaLoteDeEstoque(itemDeEstoqueDto);
          if (dtoLote == null)
            return;
          // The lot is not checked against the item's lot control here. valida reports a lot on an
          // item without lot control at save time.
          materiaPrima.Lote = new DTO.FabricacaoDTO.LoteDTO
          {
            DataDeValidade = dtoLote.DataDeValidade,
            Id = dtoLote.Id,
            Numero = dtoLote.Numero,
            TimeStamp = dtoLote.TimeStamp
          };
          notify("NumeroDoLote");
        }
        catch (Exception ex)
        {
          viewModel.view.showMessage(ex);
        }
      }
    }
  }
}
