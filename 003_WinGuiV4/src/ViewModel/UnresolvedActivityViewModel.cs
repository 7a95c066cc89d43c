using WinGuiV4.GuiModel;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// The line for the activities of a group that the core did not resolve ("n more files").
    /// </summary>
    public class UnresolvedActivityViewModel : DetailedFileActivityViewModel
    {
        internal UnresolvedActivityViewModel(ActivityWallViewModel host, UnresolvedActivity activity)
            : base(host)
        {
            Unresolved = true;
            ModifierUserEmail = activity.ModifierUserEmail;
            Timestamp = activity.Timestamp;
            ActivityActionType = activity.Action;
            ActivityCategoryType = activity.Category;
            Count = activity.UnresolvedFileCount;
            Text = activity.FilePath;
        }

        public string Text { get; private set; }
    }
}
