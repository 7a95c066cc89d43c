/*
 * Selectable content reports its SelectedContentType through GetContentType.
 */
namespace WinGuiV4.ViewModel {
    public interface ISelectedContentOperator {
        SelectedContentType GetContentType();
    }
}
