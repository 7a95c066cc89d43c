namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// The DRM tutorial (DrmTutorial) is the ZenlavoTwoTutorial under another name: the same three pages, the same
    /// pictures and the ShouldInitDrm choice, so its model is ZenlavoTwoTutorialViewModel's.
    /// </summary>
    public class DrmTutorialViewModel : ZenlavoTwoTutorialViewModel
    {
    }
}
