/*
 * Base class for model objects that raise PropertyChanged; NotifyPropertyChanged uses the caller's
 * member name unless a name is passed, and does nothing when no one has subscribed.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ProjectWPF.Model
{
    public class BaseModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

    }
}
