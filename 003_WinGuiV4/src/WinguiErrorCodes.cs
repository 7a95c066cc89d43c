namespace WinGuiV4
{
    /// <summary>
    /// The GUI's own error areas, written with each log line (Global.Log) next to the core's error code.
    /// </summary>
    public enum WinguiErrorCodes
    {
        AcceptTresorInvitationError = 1,
        ActivityWallError = 2,
        AsyncError = 3,
        ChangePasswordError = 4,
        CloudBrowserError = 5,
        CloudBrowserInfo = 6,
        CoreError = 7,
        CreateTresorError = 8,
        DomainError = 9,
        DownloadFileError = 10,
        DrmRemoverError = 11,
        EncryptedLinkError = 12,
        EventHandlerError = 13,
        FileMoveCopyError = 14,
        FileShareError = 15,
        InvitationError = 16,
        InvitationLinkError = 17,
        LiveLinkError = 18,
        LocalError = 19,
        LoginError = 20,
        LogoutError = 21,
        MainModelError = 22,
        NamedPipeError = 23,
        NpsError = 24,
        OutlookAddinError = 25,
        PendingError = 26,
        PinTresorError = 27,
        ProtocolHandlerError = 28,
        RMSError = 29,
        RecentsError = 30,
        RegisterError = 31,
        RemoveUserError = 32,
        SchedulerError = 33,
        SelectiveSyncError = 34,
        SettingsError = 35,
        ShareError = 36,
        ShellExtensionError = 37,
        ShutdownError = 38,
        StateRelatedError = 39,
        SyncError = 40,
        SystrayError = 41,
        TresorError = 42,
        TresorMigrationError = 43,
        UserListError = 44,
        WebDavError = 45
    }
}
