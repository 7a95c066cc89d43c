using System.ComponentModel;
using System.Xml.Serialization;
using WinGuiV4.Utilities;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// Base of the view-models and of the settings stores: raises PropertyChanged and carries the dispatcher of its view.
    /// </summary>
    public abstract class ViewModelBase : IPublicNotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>The dispatcher of the view that shows this model (set by the view); not part of a stored settings file.</summary>
        [XmlIgnore]
        public IEventDispatcher Dispatcher { get; set; }

        public void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
