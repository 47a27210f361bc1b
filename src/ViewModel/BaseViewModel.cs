/*
 * Base for all view models here; NotifyPropertyChanged raises PropertyChanged with the caller's
 * member name unless a name is passed, and is a no-op without subscribers.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ProjectWPF.ViewModel
{
    class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
