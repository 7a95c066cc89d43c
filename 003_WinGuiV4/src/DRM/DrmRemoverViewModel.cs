using System;
using WinGuiV4.ViewModel;

namespace WinGuiV4.DRM
{
    /// <summary>
    /// The model of DrmRemoverWindow: the window hands it the way to close itself.
    /// </summary>
    public class DrmRemoverViewModel : ViewModelBase
    {
        /// <summary>Set by the window: closes it.</summary>
        public Action<bool> CloseTheDialog { get; set; }
    }
}
