/*
 * Contravariant in T, so an IListItem<object> can also serve as an IListItem<string>.
 */
namespace WinGuiV4.Utilities {
    public interface IListItem<in T> where T : class {
        void RefreshDataFrom(T newData);
        bool Equals(T data);
    }
}
