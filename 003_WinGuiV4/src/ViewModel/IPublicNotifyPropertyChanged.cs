/*
 * Lets outside code raise PropertyChanged for a named property on demand.
 */
using System.ComponentModel;

namespace WinGuiV4.ViewModel {
    public interface IPublicNotifyPropertyChanged : INotifyPropertyChanged {
        void NotifyPropertyChanged(string propertyName);
    }
}
