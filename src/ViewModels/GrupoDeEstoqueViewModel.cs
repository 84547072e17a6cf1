/*
 * Edits one stock group for a form. Each property reads and writes straight through to the wrapped
 * GrupoDeEstoqueDTO, so the caller's object changes in place even if the group is never saved.
 * Setters run their field's validation and raise change notifications. The account setters also
 * keep the DTO's id fields in step with the chosen account and notify the matching display-name
 * property. SalvaGrupo re-runs every check, stops if any error remains, then sends the DTO to the
 * web service and copies back the returned Id and TimeStamp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using Constants;

using DataTransfer.DTO;

using Facilities.Caches;
using Facilities.classes;

using GRBase.viewModel;


using static Constants.Constants;
using static Infra.TypeExtension.StringExtension;

using cd = PelviZa.ViewModels.cd;

namespace PelviZa.ViewModels
{
  public class GrupoDeEstoqueViewModel : VmBase
  {
    readonly GRBase.ViewServices view;
    /// <summary>
    /// Held by reference, not copied: the property setters write straight into the caller's DTO,
    /// and SalvaGrupo sends this same object.
    /// </summary>
    readonly GrupoDeEstoqueDTO grupo;

    public bool IsModoConsulta { get; }

    public bool IsAtivo
    {
      get => grupo.Ativo;
      set
      {
        if (IsAtivo == value)
          return;
        grupo.Ativo = value;
        notify(cd.IsAtivo);
      }
    }


    //------------------------Nome
    public string Nome
    {
      get => grupo.Nome;
      set
      {
        // The comparison uses the raw value before trimming, so setting " A" when Nome is "A"
        // stores "A" again but still re-validates and notifies; an empty string is stored as null.
        if (string.Equals(Nome, value, StringComparison.Ordinal))
          return;
        grupo.Nome = string.IsNullOrEmpty(value) ? null : value.Trim();
        validaNome();
        notify(cd.Nome);
      }
    }

    //------------------------Classe
    public string Classe
    {
      get => grupo.Classe;
      set
      {
        if (string.Equals(Classe, value, StringComparison.Ordinal))
          return;
        grupo.Classe = value;
        notify(cd.Classe);
      }
    }
    /// <summary>
    /// Each display name is "Classificacao - Nome (CodigoReduzido)", or null when no account is
    /// set; e.g. "1.1.3", "Estoques", 42 gives "1.1.3 - Estoques (42)". Validation errors for
    /// accounts are keyed by these names, not by the account properties.
    /// </summary>
    public string NomeDaContaDeEstoque => grupo.ContaDeEstoque != null ? $@"{grupo.ContaDeEstoque.Classificacao} - {grupo.ContaDeEstoque.Nome} ({grupo.ContaDeEstoque.CodigoReduzido})" : null;
    public string NomeDaContaDeCusto => grupo.ContaDeCustoDespesa != null ? $@"{grupo.ContaDeCustoDespesa.Classificacao} - {grupo.ContaDeCustoDespesa.Nome} ({grupo.ContaDeCustoDespesa.CodigoReduzido})" : null;
    public string NomeDaContaDeMercadoriasAReceber => grupo.ContaMercadoriasAReceber != null ? $@"{grupo.ContaMercadoriasAReceber.Classificacao} - {grupo.ContaMercadoriasAReceber.Nome} ({grupo.ContaMercadoriasAReceber.CodigoReduzido})" : null;
    public string NomeDaContaDeTransferencias => grupo.ContaTransferencias != null ? $@"{grupo.ContaTransferencias.Classificacao} - {grupo.ContaTransferencias.Nome} ({grupo.ContaTransferencias.CodigoReduzido})" : null;


    public List<string> Classes => ClassesDeEstoque.Classes;

    //------------------------ContaDeEstoque
    public ContaContabilDTO ContaDeEstoque
    {
      get => grupo.ContaDeEstoque;
      set
      {
        if (Equals(ContaDeEstoque, value))
          return;
        grupo.ContaDeEstoque = value;
        // Clearing the account stores 0, which validaContaDeEstoque treats as missing.
        grupo.IdContaContabil = grupo.ContaDeEstoque?.Id ?? 0;
        notify(nameof(NomeDaContaDeEstoque));
        validaContaDeEstoque();
        notify(cd.ContaDeEstoque);
      }
    }

    //------------------------ContaDeCusto
    public ContaContabilDTO ContaDeCusto
    {
      get => grupo.ContaDeCustoDespesa;
      set
      {
        if (Equals(ContaDeCusto, value))
          return;
        grupo.ContaDeCustoDespesa = value;
        // The budget account and its id always follow the cost account, so this view model cannot
        // set them separately.
        grupo.ContaDeOrcamento = value;
        grupo.IdCustoDespesa = grupo.ContaDeCustoDespesa?.Id;
        grupo.IdContaOrcamento = grupo.ContaDeCustoDespesa?.Id;
        notify(nameof(NomeDaContaDeCusto));
        validaContaDeCusto();
        notify(cd.ContaDeCusto);
      }
    }

    //------------------------ContaDeMercadoriasAReceber
    public ContaContabilDTO ContaDeMercadoriasAReceber
    {
      get => grupo.ContaMercadoriasAReceber;
      set
      {
        if (Equals(ContaDeMercadoriasAReceber, value))
          return;
        grupo.ContaMercadoriasAReceber = value;
        grupo.IdContaMercadoriasAReceber = grupo.ContaMercadoriasAReceber?.Id;
        notify(nameof(NomeDaContaDeMercadoriasAReceber));
        validaContaDeMercadoriasAReceber();
        notify(cd.ContaDeMercadoriasAReceber);
      }
    }

    //------------------------ContaDeTransferencias
    public ContaContabilDTO ContaDeTransferencias
    {
      get => grupo.ContaTransferencias;
      set
      {
        if (Equals(ContaDeTransferencias, value))
          return;
        grupo.ContaTransferencias = value;
        grupo.IdContaTransferencias = grupo.ContaTransferencias?.Id;
        notify(nameof(NomeDaContaDeTransferencias));
        // No validation runs here or in validaFormulario, so any account, or none, is accepted.
        notify(cd.ContaDeTransferencias);
      }
    }

    //------------------------Construtor
    //--------------------------------------------------------------------------
    public GrupoDeEstoqueViewModel(GRBase.ViewServices view, GrupoDeEstoqueDTO grupo, bool isModoConsulta)
    {
      this.view = view;
      this.grupo = grupo;
      IsModoConsulta = isModoConsulta;
    }


    //------------------------SalvaGrupo
    public bool SalvaGrupo()
    {
      try
      {
        // validaFormulario clears every error first, so errors from earlier edits do not linger
        // after they are corrected.
        validaFormulario();
        if (HasErrors)
          return false;

        view.ShowWaitCursor();


        // Only Id and TimeStamp come back from the service; if the call throws, the error is
        // shown, false is returned, and the edits stay in the DTO.
        var r = WebserviceClients.Services.Estoques.SalvaGrupoDeEstoque(Login.SessionId, grupo);
        grupo.Id = r.Id;
        grupo.TimeStamp = r.TimeStamp;
        return true;
      }
      catch (Exception ex)
      {
        view.ShowError(ex);
        return false;
      }
      finally
      {
        view.ShowDefaultCursor();
      }
    }

    //------------------------validaFormulario
    void validaFormulario()
    {
      errors.Clear();
      validaNome();
      validaContaDeEstoque();
      validaContaDeCusto();
      validaContaDeMercadoriasAReceber();
    }

    //------------------------validaNome
    void validaNome()
    {
      // The duplicate check ignores case and surrounding spaces and skips the group with the same
      // Id, so a saved group does not clash with itself; " Milho " and "MILHO" clash.
      bool isNomeEmUso() => Cache.GrupoDeEstoqueCache.Grupos.Where(g => g.Id != grupo.Id && g.Nome.Trim().ToUpper() == grupo.Nome.Trim().ToUpper()).Any();
      // Only the first failing rule is reported, because each failing branch returns.
      RemoveErrors(nameof(Nome));
      if (string.IsNullOrWhiteSpace(grupo.Nome))
      {
        AddError(nameof(Nome), "Informação obrigatória");
        RaiseErrorsChanged(nameof(Nome));
        return;
      }
      if (!grupo.Nome.IsAsciiReceitaFederal())
      {
        AddError(nameof(Nome), "Caracteres especiais não são permitidos");
        RaiseErrorsChanged(nameof(Nome));
        return;
      }
      if (isNomeEmUso())
      {
        AddError(nameof(Nome), "Nome já utilizado");
        RaiseErrorsChanged(nameof(Nome));
        return;
      }
    }

    //------------------------validaContaDeEstoque
    void validaContaDeEstoque()
    {
      // The account's Classificacao must start with "1": "1.1.04" passes, "3.1" fails.
      const string Ativo = "1";
      RemoveErrors(nameof(NomeDaContaDeEstoque));
      if (grupo.IdContaContabil == 0)
      {
        AddError(nameof(NomeDaContaDeEstoque), "Informação obrigatória");
        RaiseErrorsChanged(nameof(NomeDaContaDeEstoque));
        return;
      }
      if (grupo.ContaDeEstoque.Classificacao.Left(1) != Ativo)
      {
        AddError(nameof(NomeDaContaDeEstoque), "Informe uma conta do ativo");
        RaiseErrorsChanged(nameof(NomeDaContaDeEstoque));
      }
    }

    //------------------------validaContaDeCusto
    void validaContaDeCusto()
    {
      const string Custos = "CUSTOS";
      const string Despesas = "DESPESAS";
      RemoveErrors(nameof(NomeDaContaDeCusto));
      // The cost account is optional; a null id leaves no error.
      if (grupo.IdCustoDespesa == null)
        return;
      // GrupoDoDRE must be exactly "CUSTOS" or "DESPESAS", compared case-sensitively.
      if (grupo.ContaDeCustoDespesa.GrupoDoDRE != Custos && grupo.ContaDeCustoDespesa.GrupoDoDRE != Despesas)
      {
        AddError(nameof(NomeDaContaDeCusto), "Informe uma conta de custo ou de despesa");
        RaiseErrorsChanged(nameof(NomeDaContaDeCusto));
      }
    }

    //------------------------validaContaDeMercadoriasAReceber
    void validaContaDeMercadoriasAReceber()
    {
      const string Ativo = "1";
      RemoveErrors(nameof(NomeDaContaDeMercadoriasAReceber));
      // Optional like the cost account, but when one is set it follows the same leading "1" rule
      // as the stock account.
      if (grupo.IdContaMercadoriasAReceber == null)
        return;
      if (grupo.ContaMercadoriasAReceber.Classificacao.Left(1) != Ativo)
      {
        AddError(nameof(NomeDaContaDeMercadoriasAReceber), "Informe uma conta do ativo");
        RaiseErrorsChanged(nameof(NomeDaContaDeMercadoriasAReceber));
      }
    }
  }
}
