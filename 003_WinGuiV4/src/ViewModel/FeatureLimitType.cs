/*
 * Single member, TresorLimit at 0, which is also the default value.
 */
namespace WinGuiV4.ViewModel {
    public enum FeatureLimitType : int {
        TresorLimit = 0,
    }
}
