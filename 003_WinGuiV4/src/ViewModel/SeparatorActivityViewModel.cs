/*
 * Separator entry on the activity wall that stores its name in the ModifierUserEmail of the base
 * group.
 */
namespace WinGuiV4.ViewModel
{
    public class SeparatorActivityViewModel : ActivityGroupViewModel
    {
        internal SeparatorActivityViewModel(string name, ActivityWallViewModel host)
            : base(host)
        {
            ModifierUserEmail = name;
        }
    }
}
