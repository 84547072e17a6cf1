/*
 * Lists stock items from the client cache for a grid, filtered by active and inactive flags and by
 * a search text, and sends row actions by index to the view. Changing either flag runs
 * AtualizaView through the PropertyChanged handler, which refreshes the caches and rebuilds the
 * list. Edits go through a clone, so a cancelled dialog leaves the row unchanged. When the
 * process-based registration parameter is on, an accepted include or edit only shows a notice and
 * leaves the list and cache untouched. ItemVM wraps each DTO and exposes formatted grid columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Constants;
using Constants.VO;

using DataTransfer.DTO;

using Facilities.Caches;
using Facilities.classes;

using PelviZa.Interfaces;

using GRBase.generico;
using GRBase.viewModel;

using Infra.Type;
using Infra.TypeExtension;

using WebserviceClients.Rest;

namespace PelviZa.ViewModels
{
  public class ItensDeEstoqueViewModel : VmBase
  {
    readonly IItensDeEstoqueView view;
    string textoBusca;
    bool listarItensAtivos;
    bool listarItensInativos;
    ExtendedBindingList<ItemVM> itens;

    public bool IsInclusaoPermitida => Login.PodeAcessar(146);
    public bool IsAlteracaoPermitida => Login.PodeAcessar(147);
    public bool IsExclusaoPermitida => Login.PodeAcessar(148);
    public bool IsPesagemHabilitadaVisivel => CacheLocal.Balancas.Any();
    public bool IsPesagemObrigatoriaVisivel => CacheLocal.Balancas.Any();
    public bool IsCadastroPorProcessoHabilitado => Cache.ParametroDeSistemaCache.ValorDeParametroAsBool("HABILITAR_PROCESSO_CADASTRO_ITENS_ESTOQUE");

    public bool ListarItensAtivos
    {
      get => listarItensAtivos;
      set
      {
        if (listarItensAtivos == value)
          return;
        listarItensAtivos = value;
        notify();
      }
    }

    public bool ListarItensInativos
    {
      get => listarItensInativos;
      set
      {
        if (listarItensInativos == value)
          return;
        listarItensInativos = value;
        notify();
      }
    }

    public string TextoBusca
    {
      get => textoBusca;
      set
      {
        if (string.Equals(textoBusca, value, StringComparison.Ordinal))
          return;
        textoBusca = value;
        notify();
        // Applied to the current list on every change; carregaItens applies it again after a
        // reload so the filter survives a refresh.
        Itens.Search(textoBusca);
      }
    }

    public ExtendedBindingList<ItemVM> Itens
    {
      get => itens;
      set
      {
        if (Equals(itens, value))
          return;
        itens = value;
        notify();
      }
    }


    public ItensDeEstoqueViewModel(IItensDeEstoqueView view)
    {
      this.view = view;
      // These run before the handler is attached below, so construction does not load anything;
      // the caller must call AtualizaView to fill the list.
      ListarItensAtivos = true;
      ListarItensInativos = false;
      Itens = new ExtendedBindingList<ItemVM>();
      PropertyChanged += ItensDeEstoqueViewModel_PropertyChanged;
    }

    //------------------------AtualizaView
    public void AtualizaView()
    {
      try
      {
        view.showWaitCursor();
        Cache.Atualiza(new List<CacheBase> { Cache.UnidadeDeMedidaCache, Cache.GrupoDeEstoqueCache, Cache.ItemDeEstoqueCache });
        CacheLocal.Culturas = null;
        CacheLocal.Balancas = null;
        carregaItens();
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

    //------------------------IncluiItem
    public void IncluiItem()
    {
      try
      {
        if (!IsInclusaoPermitida)
          return;
        // New items start active, requiring requisition and without lot control.
        var i = new ItemDeEstoqueDTO { Ativo = true, ExigeRequisicao = true, ControlarEstoquePorLote = false };
        if (!view.EditaItem(i, false))
          return;

        if (IsCadastroPorProcessoHabilitado)
        {
          view.showInfo("O processo de cadastro do item foi enviado para revisão!");
        }
        else
        {
          // On include, edit and delete, CacheLocal.Racoes is set to null after the item cache is
          // updated.
          Itens.Add(new ItemVM(i));
          Cache.ItemDeEstoqueCache.Adiciona(i);
          CacheLocal.Racoes = null;
        }
      }
      catch (Exception ex)
      {
        view.showMessage(ex);
      }
      finally
      {
        // Restores the cursor even on the early returns, including when no wait cursor was set.
        view.showDefaultCursor();
      }
    }

    //------------------------AlteraItem
    public void AlteraItem(int indice)
    {
      try
      {
        if (!IsAlteracaoPermitida)
        {
          // Without alter permission, opening a row falls back to the read-only view.
          ConsultaItem(indice);
          return;
        }
        // A bad index, such as -1 with no row selected, ends in the ArgumentOutOfRangeException
        // handler below, which does nothing.
        var iv = Itens[indice];
        var i = iv.Item;
        // The dialog edits a clone; Copia writes it back only when the dialog is accepted and
        // process mode is off, so a cancel leaves the row untouched.
        var ic = i.Clona();
        if (!view.EditaItem(ic, false))
          return;


        if (IsCadastroPorProcessoHabilitado)
        {
          view.showInfo("O processo de cadastro do item foi enviado para revisão!");
        }
        else
        {
          ItemDeEstoqueDTO.Copia(ic, i);
          // NotifyAll refreshes every computed column of the row, since ItemVM reads the DTO
          // without storing values.
          iv.NotifyAll();
          Cache.ItemDeEstoqueCache.CalculaVersao();
          CacheLocal.Racoes = null;
        }
      }
      catch (ArgumentOutOfRangeException)
      {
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

    //------------------------ExcluiItem
    public void ExcluiItem(int indice)
    {
      try
      {
        if (!IsExclusaoPermitida)
          return;
        var iv = Itens[indice];
        var i = iv.Item;
        if (!view.Confirma("Confirma exclusão?"))
          return;
        view.showWaitCursor();
        // The server delete comes first; if it throws, the row and the cache stay as they were and
        // the error is shown.
        RestClient.Post("EstoquesAPI/ItensDeEstoque/Exclui", i.Id);
        Itens.RemoveItem(iv);
        Cache.ItemDeEstoqueCache.Exclui(i);
        CacheLocal.Racoes = null;
      }
      catch (ArgumentOutOfRangeException)
      {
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

    //------------------------ConsultaItem
    public void ConsultaItem(int indice)
    {
      try
      {
        var copia = Itens[indice].Item.Clona();
        view.EditaItem(copia, true);
      }
      catch (ArgumentOutOfRangeException)
      {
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

    //------------------------ConsultaLog
    public void ConsultaLog(int indice)
    {
      try
      {
        var o = Itens[indice];
        view.ApresentaHistoricoDeTransacoes("ITENS DE ESTOQUE", o.Id, o.Nome);
      }
      catch (ArgumentOutOfRangeException)
      {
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

    //------------------------OrdenaItens
    public void OrdenaItens(string nomeDaPropriedade)
    {
      view.showWaitCursor();
      // Events are suspended during the sort so the grid is not updated on every move; one reset
      // afterwards redraws it.
      Itens.RaiseListChangedEvents = false;
      Itens.Sort(nomeDaPropriedade);
      Itens.RaiseListChangedEvents = true;
      Itens.ResetBindings();
      view.showDefaultCursor();
    }

    //------------------------carregaItens
    void carregaItens()
    {
      try
      {
        view.showWaitCursor();
        Itens.ClearAll();
        Itens.RaiseListChangedEvents = false;
        foreach (var item in Cache.ItemDeEstoqueCache.Itens)
        {
          // Active items pass only when ListarItensAtivos is set, inactive ones only when
          // ListarItensInativos is set. With Ativo true and ListarItensAtivos true, the first part
          // is !(true && false) = true and the second is true, so the item is kept; with Ativo
          // false and ListarItensInativos false, the second part is false, so it is dropped.
          if (!(item.Ativo && !ListarItensAtivos) && (item.Ativo || ListarItensInativos))
          {
            Itens.AddItem(new ItemVM(item));
          }
        }
        if (!string.IsNullOrEmpty(textoBusca))
          Itens.Search(textoBusca);
        Itens.RaiseListChangedEvents = true;
        Itens.ResetBindings();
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

    //------------------------ItensDeEstoqueViewModel_PropertyChanged
    void ItensDeEstoqueViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Either flag change reloads the whole list from the refreshed cache.
      if (e.PropertyName == nameof(ListarItensAtivos) || e.PropertyName == nameof(ListarItensInativos))
        AtualizaView();
    }

    /// <summary>
    /// Read-only grid row over one ItemDeEstoqueDTO; it reads the DTO each time, so changes show
    /// after NotifyAll.
    /// </summary>
    public class ItemVM : VmBase
    {
      public ItemDeEstoqueDTO Item { get; }

      public int Id => Item.Id;
      public string Nome => Item.Nome;
      public string NomeDoTipo => Item.Tipo != null ? Item.Tipo.Nome : string.Empty;
      public string NomeDoGrupo => Item.Grupo.Nome;
      public string AbreviaturaDaUnidade => Item.Unidade.Abreviatura;
      public string CodigoNcm => Item.CodigoNcm;
      public string Gtin => Item.GTIN;
      public string Codigo => Item.Codigo;
      public decimal? EstoqueMinimo => Item.EstoqueMinimo;
      public string Situacao => Item.Ativo ? "Ativo" : "Inativo";

      /// <summary>
      /// Flags show "Sim" or blank here, while IncideIS shows "Sim" or "Não".
      /// </summary>
      public string PesagemHabilitada => Item.PesagemHabilitada ? "Sim" : string.Empty;
      public string PesagemObrigatoria => Item.PesagemObrigatoria ? "Sim" : string.Empty;
      public string Aplicacao => Item.Aplicacao;
      public string NomeDaCategoriaDeRacao => Item.CategoriaDeRacao?.Nome;
      /// <summary>
      /// Looks up the class by Id; no match gives null.
      /// </summary>
      public string NomeDaClasseDeIngrediente => ClasseDeIngredienteParaRacaoVO.Classes().FirstOrDefault(c => c.Id == Item.IdClasseDeIngrediente)?.Nome;
      public string OrigemMercadoria => Item.OrigemMercadoria != null ? OrigemDeMercadoriaVO.Origem(Item.OrigemMercadoria)?.Nome : null;
      public string TipoSped => TipoSpedDeProdutoVO.Tipo(Item.CodigoSped)?.Nome;
      public string CodigoDoServico
      {
        get
        {
          if (Item.CodigoServicoISS == null)
            return null;
          // The first two dot-separated parts are converted to int and padded to two digits: "1.5"
          // gives "01.05", "14.01.2" gives "14.01", and a code without a dot gives null.
          var f = Item.CodigoServicoISS.Split('.');
          if (f.Length < 2)
            return null;
          return $@"{f[0].ToInt():00}.{f[1].ToInt():00}";
        }
      }
      public decimal? AliquotaIcms => Item.AliquotaIcms;
      public string Cest => Item.Cest;
      public string IncideIS => Item.IsIncideIS ? "Sim" : "Não";
      public string ReferenciaAlternativa => Item.ReferenciaAlternativa;

      public ItemVM(ItemDeEstoqueDTO item)
      {
        Item = item;
      }
    }
  }
}
