using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace ExcelUtility
{
    /// <summary>
    /// XlsViewer of a WPF grid: its visible columns in their order, each row's values read by the
    /// column's property, and the filters' descriptions below.
    /// </summary>
    public static class WpfXlsViewer
    {
        public static void View(DataGrid grid, string aplicativo, string titulo, Dictionary<string, string> filtros)
        {
            var colunas = Colunas(grid);
            XlsViewer.Escreve(aplicativo, titulo, colunas.ConvertAll(c => c.Header?.ToString()), grid.Items.Cast<object>().Select(i => colunas.Select(c => (Valor(i, c), (string)null))), filtros.Select(f => f.Key + " " + f.Value).ToList());
        }

        public static List<DataGridColumn> Colunas(DataGrid grid) => grid.Columns.Where(c => c.Visibility == Visibility.Visible).OrderBy(c => c.DisplayIndex).ToList();

        /// <summary>
        /// Numbers as they are, dates as dd/MM/yyyy, anything else as text.
        /// </summary>
        public static object Valor(object item, DataGridColumn coluna)
        {
            var valor = TypeDescriptor.GetProperties(item)[coluna.SortMemberPath]?.GetValue(item);
            if (valor is DateTime data)
                return data.ToString("dd/MM/yyyy");
            return valor is decimal || valor is int ? valor : valor?.ToString();
        }
    }
}
