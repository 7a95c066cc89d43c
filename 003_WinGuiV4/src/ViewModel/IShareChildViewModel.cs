/*
 * Child view model with a settable back-reference to its ShareViewModel host.
 */
namespace WinGuiV4.ViewModel {
    public interface IShareChildViewModel {
        ShareViewModel HostVM { get; set; }
    }
}
