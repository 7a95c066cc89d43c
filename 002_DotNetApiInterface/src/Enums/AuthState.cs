/*
 * States of the authentication handler as 32-bit values running from 1 to 25 without gaps, in
 * declaration order. ExpectCredentials is added for the GUI and has no explicit value, so it
 * follows SettingUpTOTP and equals 26.
 */
using System;

namespace DotNetApiInterface.Enums
{
    public enum AuthState : UInt32
    {
        /// <summary>
        /// Numbering starts at 1, so a zero-initialised AuthState matches no named member.
        /// </summary>
        Idle = 1, //ioIdle,

        TwoFactorResponseRequired = 2, //ioTwoFactorResponseRequired,
        DeviceRegistrationRequired = 3, //ioDeviceRegistrationRequired,

        LoggingInAutomatically = 4, //ioLoggingInAutomatically,
        LoggingInWithPasswordLocally = 5, //stLoggingInWithPasswordLocally,
        LoggingInWithPasscode = 6, //ioLoggingInWithPasscode,
        Registering = 7, //ioRegistering,
        ChangingPassword = 8, //ioChangingPassword,
        RequestingChangePassword = 9, //ioRequestingChangePassword,
        AuthenticatingWithPassword = 10, //ioAuthenticatingWithPassword,
        SelectingTwoFactor = 11, //ioSelectingTwoFactor,
        AuthenticatingWithTwoFactor = 12, //ioAuthenticatingWithTwoFactor,
        AuthSessionAcquired = 13, //ioAuthSessionAcquired,
        GettingRoamingProfile = 14, //ioGettingRoamingProfile,
        ResendingVerificationEmail = 15, //ioResendingVerificationEmail,
        RegisteringDevice = 16, //ioRegisteringDevice,
        DeviceCertAcquired = 17, //ioDeviceCertAcquired,
        GettingLoginToken = 18, //ioGettingLoginToken,
        RequestingDeletion = 19, //ioRequestingDeletion,
        ResettingLoginSecret = 20, //ioResettingLoginSecret
        UnlinkingDevice = 21, //ioUnlinkingDevice
        LoggingOut = 22, //ioLoggingOut,
        ForgettingAuthSession = 23, //ioForgettingAuthSession,
        GettingLoginUrl = 24, // ioGettingLoginUrl
        /// <summary>
        /// A new core state added after 25 would take the same value as ExpectCredentials, which is
        /// implicitly 26.
        /// </summary>
        SettingUpTOTP = 25, //ioSettingUpTOTP,
        // Names the GUI uses
        ExpectCredentials,
    }
}
