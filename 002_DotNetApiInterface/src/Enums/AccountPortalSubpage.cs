namespace DotNetApiInterface.Enums
{
    // Account portal page
    public enum AccountPortalSubpage : byte
    {
        Main = 0,           // TresorIoAccountPortalMainPage
        Account = 1,        // TresorIoAccountPortalAccountPage
        Security = 2,       // TresorIoAccountPortalSecurityPage
        Billing = 3,        // TresorIoAccountPortalBillingPage
        AdminDashboard = 4, // TresorIoAccountPortalAdminDashboardPage
        AdminUsers = 5,     // TresorIoAccountPortalAdminUsersPage
        AdminGroups = 6,    // TresorIoAccountPortalAdminGroupsPage
        /// <summary>
        /// Values 0 to 7 are fixed; Devices, which follows without a value, takes 8.
        /// </summary>
        AdminBilling = 7,   // TresorIoAccountPortalAdminBillingPage
        // Names the GUI uses
        Devices,
    };
}
