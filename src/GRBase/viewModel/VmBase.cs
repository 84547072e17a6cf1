using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace GRBase.viewModel
{
    /// <summary>
    /// Base of the ViewModels: tells the bound views which property changed, and keeps the
    /// validation errors of each property for the views that show them.
    /// </summary>
    public class VmBase : INotifyPropertyChanged, INotifyDataErrorInfo
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        protected readonly Dictionary<string, List<string>> errors = new Dictionary<string, List<string>>();

        public void notify([CallerMemberName] string propriedade = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propriedade));

        /// <summary>
        /// An empty name tells the bindings that every property changed.
        /// </summary>
        public void NotifyAll() => notify(string.Empty);

        public bool HasErrors => errors.Values.Any(e => e.Count > 0);

        public IEnumerable GetErrors(string propriedade)
        {
            return propriedade != null && errors.TryGetValue(propriedade, out var erros) ? erros : Enumerable.Empty<string>();
        }

        protected void AddError(string propriedade, string erro)
        {
            if (!errors.TryGetValue(propriedade, out var erros))
                errors[propriedade] = erros = new List<string>();
            erros.Add(erro);
        }

        protected void RemoveErrors(string propriedade)
        {
            if (errors.Remove(propriedade))
                RaiseErrorsChanged(propriedade);
        }

        protected void RaiseErrorsChanged(string propriedade) => ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propriedade));
    }
}
