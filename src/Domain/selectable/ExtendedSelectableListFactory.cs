using System.Collections;
using System.Collections.Generic;
using DataTransfer.DTO;

namespace Domain.selectable
{
    /// <summary>
    /// Makes a pick list of any records that have an Id: the text is the record's Nome (else its
    /// Descricao, else its ToString), and the ids given come ticked.
    /// </summary>
    public class ExtendedSelectableListFactory
    {
        public ExtendedSelectableList Create(IEnumerable fonte, List<int> idsSelecionados = null)
        {
            var lista = new ExtendedSelectableList();
            foreach (var objeto in fonte)
            {
                var tipo = objeto.GetType();
                var id = (int)(tipo.GetProperty("Id")?.GetValue(objeto) ?? 0);
                var texto = (tipo.GetProperty("Nome") ?? tipo.GetProperty("Descricao"))?.GetValue(objeto)?.ToString() ?? objeto.ToString();
                lista.AddItem(new SelectableItem(idsSelecionados?.Contains(id) == true, id, texto, null) { Objeto = objeto });
            }
            return lista;
        }

        /// <summary>
        /// The weighings by ticket, each with the weight it still has to link to exits (isSaida)
        /// or to entries.
        /// </summary>
        public ExtendedSelectableList Create(PesagensComSaldoAVincularDTO sumario, List<int> idsSelecionados, bool isSaida)
        {
            var lista = new ExtendedSelectableList();
            foreach (var pesagem in sumario.Pesagens)
                lista.AddItem(new SelectableItem(idsSelecionados?.Contains(pesagem.IdPesagem) == true, pesagem.IdPesagem, $"Ticket {pesagem.NumeroDoTicket} - {(isSaida ? pesagem.SaldoAVincularSaida : pesagem.SaldoAVincularEntrada):#,##0.##} kg", null) { Objeto = pesagem });
            return lista;
        }
    }
}
