/*
 * Shows the stock balances of one item across a set of storage locations on a reference date,
 * fetched through the Estoques service with the login session. It also lets the user edit or
 * remove the storage address of the location behind a chosen row. The constructor stores its
 * arguments through the notifying properties and loads the balances at once. AlteraEndereco and
 * RemoveEndereco take a row index into Saldos, ignore the last row, and on success update the
 * EnderecoDeEstoque text of every row sharing that row's IdLocal. Each public method catches
 * exceptions and shows them through the view instead of letting them propagate.
 */
using DataTransfer.DTO;
using Domain.service;
using Facilities.classes;
using PelviZa.Interfaces;
using GRBase.viewModel;
using Infra.Type;
using System;
using System.Collections.Generic;
using System.Linq;
using WebserviceClients.Rest;
using WebserviceClients.Services;

namespace PelviZa.ViewModels
{
    public class SaldosEmEstoquePorLocalViewModel : VmBase
    {
        private readonly ISaldosEmEstoquePorLocalView view;
        private IEnumerable<int> idsLocaisDeArmazenagem;
        private int idItemDeEstoque;
        private string nomeDoItemDeEstoque;
        private DateTime dataDeReferencia;

        /// <summary>
        /// CarregaSaldos refills this list through Replace without reassigning the field, so the
        /// bound instance stays the same.
        /// </summary>
        public ExtendedBindingList<SaldoEmEstoquePorLocalDTO> Saldos = new ExtendedBindingList<SaldoEmEstoquePorLocalDTO>();

        public IEnumerable<int> IdsLocaisDeArmazenagem
        {
            get
            {
                return idsLocaisDeArmazenagem;
            }
            set
            {
                // Compared with object.Equals rather than element by element, so whether a new
                // sequence counts as a change depends on that sequence's own Equals.
                if (object.Equals(idsLocaisDeArmazenagem, value))
                    return;

                idsLocaisDeArmazenagem = value;
                notify(nameof(IdsLocaisDeArmazenagem));
            }
        }

        public int IdItemDeEstoque
        {
            get
            {
                return idItemDeEstoque;
            }
            set
            {
                if (idItemDeEstoque == value)
                    return;

                idItemDeEstoque = value;
                notify(nameof(IdItemDeEstoque));
            }
        }

        public string NomeDoItemDeEstoque
        {
            get
            {
                return nomeDoItemDeEstoque;
            }
            set
            {
                if (string.Equals(nomeDoItemDeEstoque, value, StringComparison.Ordinal))
                    return;

                nomeDoItemDeEstoque = value;
                notify(nameof(NomeDoItemDeEstoque));
            }
        }

        public DateTime DataDeReferencia
        {
            get
            {
                return dataDeReferencia;
            }
            set
            {
                if (DateTime.Equals(dataDeReferencia, value))
                    return;

                dataDeReferencia = value;
                notify(nameof(DataDeReferencia));
            }
        }

        public SaldosEmEstoquePorLocalViewModel(ISaldosEmEstoquePorLocalView view, IEnumerable<int> idsLocaisDeArmazenagem, int idItemDeEstoque, string nomeDoItemDeEstoque, string abreviaturaDaUnidadeDeMedida, DateTime dataDeReferencia)
        {
            try
            {
                this.view = view;
                view.showWaitCursor();

                IdsLocaisDeArmazenagem = idsLocaisDeArmazenagem;
                IdItemDeEstoque = idItemDeEstoque;
                // The display name carries the unit, e.g. item "Parafuso" with unit "un" becomes
                // "Parafuso (un)".
                NomeDoItemDeEstoque = nomeDoItemDeEstoque + " (" + abreviaturaDaUnidadeDeMedida + ")";
                DataDeReferencia = dataDeReferencia;

                // CarregaSaldos catches its own errors, so the surrounding catch only sees
                // failures from the assignments above; both blocks show the wait cursor and reset
                // it in finally.
                CarregaSaldos();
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

        public void CarregaSaldos()
        {
            try
            {
                view.showWaitCursor();

                // A null IdsLocaisDeArmazenagem makes ToArray throw, which lands in the catch
                // below; ToList materializes the result before the bound list is replaced.
                var saldos = Estoques.ListaSaldosEmEstoquePorLocal(Login.SessionId, IdsLocaisDeArmazenagem.ToArray(), IdItemDeEstoque, DataDeReferencia)
                                     .ToList();
                Saldos.Replace(saldos);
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

        public void AlteraEndereco(int indice)
        {
            try
            {
                // The last row is never edited; the method returns quietly, without a message.
                if (indice == Saldos.Count - 1)
                    return;

                var saldo = Saldos[indice];

                view.showWaitCursor();
                // When the item has no address at this location yet, a new one filled in with the
                // item and location ids goes to the dialog instead.
                var enderecoDeEstoque = Estoques2.ConsultaEnderecoDeEstoque(Login.SessionId, IdItemDeEstoque, saldo.IdLocal);

                if (enderecoDeEstoque == null)
                {
                    enderecoDeEstoque = new Domain.entity.EnderecoDeEstoque();
                    enderecoDeEstoque.IdItem = IdItemDeEstoque;
                    enderecoDeEstoque.IdLocal = saldo.IdLocal;
                }
                // The wait cursor is reset before the dialog opens, since the user interacts with
                // it.
                view.showDefaultCursor();

                if (!view.EditaEnderecoDeEstoque(enderecoDeEstoque))
                    return;

                // Every row for the same IdLocal gets the text "Secao - Prateleira", e.g. "A - 3";
                // ToList takes a snapshot before any row is changed.
                foreach (var s in Saldos.Where(s => s.IdLocal == saldo.IdLocal).ToList())
                    s.EnderecoDeEstoque = enderecoDeEstoque.Secao + " - " + enderecoDeEstoque.Prateleira;
            }
            catch (Exception ex)
            {
                // An ArgumentOutOfRangeException, such as from an index outside Saldos, is
                // reported as a selection hint instead of an error.
                if (ex is ArgumentOutOfRangeException)
                    view.showInfo("Para esta operação selecione apenas um local!");
                else
                    view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }

        public void RemoveEndereco(int indice)
        {
            try
            {
                if (indice == Saldos.Count - 1)
                    return;

                var saldo = Saldos[indice];

                view.showWaitCursor();

                var enderecoDeEstoque = Estoques2.ConsultaEnderecoDeEstoque(Login.SessionId, IdItemDeEstoque, saldo.IdLocal);
                // Removal needs an existing address; otherwise the thrown message is shown by the
                // catch below.
                if (enderecoDeEstoque == null)
                    throw new Exception("Item não está endereçado!");

                if (!view.Confirma("Confirma exclusão do endereçamento?"))
                    return;

                // Deletion happens only after the user confirms, and the rows' address text is
                // cleared only after the delete call returns.
                Estoques2.ExcluiEnderecoDeEstoque(Login.SessionId, enderecoDeEstoque);

                foreach (var s in Saldos.Where(s => s.IdLocal == saldo.IdLocal).ToList())
                    s.EnderecoDeEstoque = string.Empty;
            }
            catch (Exception ex)
            {
                if (ex is ArgumentOutOfRangeException)
                    view.showInfo("Para esta operação selecione um local!");
                else
                    view.showMessage(ex);
            }
            finally
            {
                view.showDefaultCursor();
            }
        }
    }
}
