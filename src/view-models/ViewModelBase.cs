/*
 * Raises PropertyChanged for the named property; with no argument, CallerMemberName supplies the
 * calling member's name.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace C1DockControl_WPF
{
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
