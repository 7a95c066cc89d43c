using System;

namespace WinGuiV4.Utilities
{
    /// <summary>
    /// Fixed sizes, timeouts and versions of the GUI.
    /// </summary>
    public static class Consts
    {
        // Host window sizes (WindowsSwitcher): the sign-in pages have a fixed size, the main page a minimum.
        public const double FixRegHandlingHeight = 600;
        public const double MinWidthRegHandling = 420;
        public const double MinHeight = 560;
        public const double MinWidthShrinked = 640;
        public const double MinWidth = 800;
        public const double MinWidthAdditionalButShrinked = 960;
        public const double MinWidthAdditional = 1120;
        public const double MaxWidthAdditional = double.PositiveInfinity;

        // Shutdown: the user-specific part, the whole application, and a single model or poller.
        public static readonly TimeSpan DefaultShutdownMainModelTimeout = TimeSpan.FromSeconds(400);
        public static readonly TimeSpan ExitFromZenlavoTimeout = TimeSpan.FromSeconds(800);
        public static readonly TimeSpan ShutdownTimeout = TimeSpan.FromSeconds(30);
        public static readonly TimeSpan PollConflictTime = TimeSpan.FromSeconds(10);

        // Last page index of each tutorial (pages count from 0).
        public const int MayTutorialLastPageNumber = 3;
        public const int MayNonFreeTutorialLastPageNumber = 2;
        public const int TresTwoTutorialLastPageNumber = 2;
        public const int SselTutorialLastPageNumber = 5;

        public const string PasswordHintDefaultText = " Use at least 8 characters.";

        // Installed Outlook add-in: older than Minimum is unsupported, older than Latest (the newest of OutlookHelpers' versions) gets updated.
        public static readonly Version MinimumOutlookVersion = new Version(1, 0);
        public static readonly Version LatestOutlookVersion = new Version(1, 0, 27, 27);
    }
}
