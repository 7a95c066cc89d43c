using DotNetApiInterface;

namespace WinGuiV4.ZenlavoModel
{
    /// <summary>
    /// The NPS survey's question to the core: whether the user is to be asked now (MainModel.MaybeShowGeneralPopup).
    /// </summary>
    public partial class UserSpecificObjects
    {
        public IGarrimexError ExecuteRequestNpsSurvey(IProgressProvider progress, out bool showSurvey)
        {
            bool survey = false;
            var err = guardedCall(() => UserHandler.RequestNpsSurvey(progress, out survey));
            showSurvey = survey;
            return err;
        }
    }
}
