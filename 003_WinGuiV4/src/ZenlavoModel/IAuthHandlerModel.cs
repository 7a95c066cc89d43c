namespace WinGuiV4.ZenlavoModel
{
    using DotNetApiInterface;
    using DotNetApiInterface.Enums;
    using GuiModel;
    using System;
    using System.Linq;
    using System.Threading;
    using Utilities;
    using WinGuiV4.Properties.Translations;

    /// <summary>
    /// This is returned from the authhandler.
    /// </summary>
    public enum AuthSessionResult
    {
        DeviceRegistrationRequired, // existing password
        TwoFactorRequired, // existing password
        CredentialsNotSupplied,
        BadPassword,
        GeneralError,
        NoError,
        VerificationRequired,
        UnknownError,
        DeviceRegistrationFailed
    }

    public enum PasswordValidationResult
    {
        Invalid, // whatever is the needed reason for this - a password that is not acceptable in any case
        Weak, // this one returns to the normal password typing mode 
        Fair, // -//-
        Good, // -//-
        Great, // -//-
        InvalidCharacter // in later versions the regex should be sended from web, right now, it is only here in the client
    }
    public enum CheckVerifyResult
    {
        LoggedIn,
        NotLoggedInButVerified,
        Interrupted,
        Error,
        TwoFactorRequired
    }

    public enum Office2010Status
    {
        NoInitNeeded,
        TimeInitNeeded,
        FullInitNeeded
    }

    public enum ReasonToUseAuthHandler
    {
        FreshRegister,
        LoginWithPasswordFailed, // no logged in (internal) login is not allowed to fail, so the password here is the user's login password instead of an invalid auth token
        TwoFactorRequired,
        Verification,
        ChangePassword
    }

    //This function provides an AuthHandler like experience for the login subsystem without performing a login when filled with data
    public interface IAuthHandlerModel
    {
        AuthSessionResult LoginWithCredentials(RegisterCredentials credentials, ReasonToUseAuthHandler reason, out IGarrimexError error);
        CheckVerifyResult CheckVerify(CancellationToken tokenToCancel, RegisterCredentials credentials, Action afterSuccessfulVerify = null);
        bool IsLoggedIn { get; }
    }

    public enum DrmInitMode
    {
        Inited, // our responsibility
        FullInitNeeded,
        ReinitNeeded,
        Office2010InitNeeded
    }

    internal enum PolicyRestrictionType
    {
        Sync, // some restrictions require sync now (eventually under a 'give them a time to sync and  wipe afterwards')!
        SharePublic,
        ShareDomain,
        Autologin,
        LinkCreation
    }

    public enum PolicyConflictType
    {
        None,
        VerificationNeeded,
        IpConflict,
        LoginTimeout,
        PlatformDisabled,
        SessionTimeout,
        TwoFactor,
        UserDisabled,
        RegionDisabled,
        PasswordChanged,
        DeviceExpired,
        DeviceUnlinked,
        DatabaseCorrupt,
        DeviceUnlinkedWipe
    }
}
