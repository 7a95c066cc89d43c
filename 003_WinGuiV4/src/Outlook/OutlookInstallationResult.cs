/*
 * Outcomes of an Outlook installation check, from installed and active to not installed or
 * disabled.
 */
namespace WinGuiV4.Outlook
{
    public enum OutlookInstallationResult {
        Installed,
        InstalledButInactive,
        InstalledButDisabled,
        InstalledButNotAdded,
        NotInstalled,
        AdminDisabled,
        UserDisabled
    }
}
