using System;
using DataTransfer.DTO;

namespace GRBase.BusinessRules
{
    /// <summary>
    /// The values of a sale invoice item that follow from the others.
    /// </summary>
    public static class ItemDeNotaFiscalDeSaidaBR
    {
        /// <summary>
        /// The item's total: quantity times unit value, to the cent.
        /// </summary>
        public static void Calcula(NotaFiscalDeSaidaDTO.ItemDTO item)
        {
            item.ValorTotal = Math.Round(item.Quantidade * item.ValorUnitario, 2);
        }
    }
}
