using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace GRBase.viewModel
{
    /// <summary>
    /// Base of the ViewModels: tells the bound views which property changed.
    /// </summary>
    public class VmBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void notify([CallerMemberName] string propriedade = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propriedade));

        /// <summary>
        /// An empty name tells the bindings that every property changed.
        /// </summary>
        public void NotifyAll() => notify(string.Empty);
    }
}
