/*
 * Signs the user in with e-mail and password through the core auth handler and maps the outcome to
 * an AuthSessionResult that the login pages act on. LoginWithCredentials rejects missing input and
 * calls LoginWithPassword. It turns a returned or thrown error into a result through resultOf,
 * while a null return counts as unknown. resultOf checks the error code first. When the error is
 * not an error, resultOf reads the auth state to catch pending two-factor or device registration.
 * CheckVerify repeats the login every five seconds while verification is still pending, until some
 * other result arrives or the token is cancelled.
 */
namespace WinGuiV4.ZenlavoModel
{
    using DotNetApiInterface;
    using DotNetApiInterface.Enums;
    using GuiModel;
    using System;
    using System.Threading;

    /// <summary>
    /// The sign-in of the login subsystem (Global.AuthHandlerModel): signs in with e-mail and password through the core's auth handler
    /// and tells the pages what the core asks for next (two-factor, e-mail verification).
    /// </summary>
    public class AuthHandlerModel : IAuthHandlerModel
    {
        private static readonly TimeSpan verifyPollTime = TimeSpan.FromSeconds(5);

        private readonly GlobalObjects global;

        /// <summary>
        /// Holds the shared global objects; every call reads the auth handler and the login state
        /// from them.
        /// </summary>
        public AuthHandlerModel(GlobalObjects global)
        {
            this.global = global;
        }

        public bool IsLoggedIn
        {
            // Reads the shared global flag, so the value reflects the current session rather than
            // anything this instance stores.
            get { return global.IsLoggedIn; }
        }

        public AuthSessionResult LoginWithCredentials(RegisterCredentials credentials, ReasonToUseAuthHandler reason, out IGarrimexError error)
        {
            error = null;
            // A null credentials object, an empty e-mail, or a null or zero-length password
            // returns CredentialsNotSupplied without calling the auth handler. In that case error
            // stays null.
            if (credentials == null || string.IsNullOrEmpty(credentials.UserEmail) || credentials.Password == null || credentials.Password.Length == 0)
                return AuthSessionResult.CredentialsNotSupplied;

            try
            {
                error = global.AuthHandler.LoginWithPassword(global.GlobalCanRunProvider, credentials.UserEmail, credentials.Password);
            }
            catch (IGarrimexError e)
            {
                // A thrown IGarrimexError is treated like a returned one and is still mapped by
                // resultOf below.
                error = e;
            }
            catch (Exception e)
            {
                // Any other exception is logged as a warning and reported as UnknownError,
                // carrying an error object built from its message.
                global.Log(true, "Login (" + reason + ") threw!", e, WinguiErrorCodes.LoginError, LogSeverity.Warning);
                error = WinZenlavoError.CreateUnknownError(e.Message);
                return AuthSessionResult.UnknownError;
            }

            // A null return from the handler leaves nothing to map, so it becomes UnknownError.
            if (error == null)
                return AuthSessionResult.UnknownError;

            return resultOf(error);
        }

        private AuthSessionResult resultOf(IGarrimexError error)
        {
            // When IsError is set, only the error code decides the result. For example,
            // Login_invalid_login and ValidationPasswordInvalid both give BadPassword, and any
            // unlisted code gives GeneralError.
            if (error.IsError)
            {
                switch (error.ErrorCode)
                {
                    case GarrimexErrorCode.LowLevelTwoFactorRequired:
                        return AuthSessionResult.TwoFactorRequired;
                    case GarrimexErrorCode.DeviceRegistrationRequired:
                        return AuthSessionResult.DeviceRegistrationRequired;
                    case GarrimexErrorCode.RegisterSentVerification:
                        return AuthSessionResult.VerificationRequired;
                    case GarrimexErrorCode.Login_invalid_login:
                    case GarrimexErrorCode.ValidationPasswordInvalid:
                        return AuthSessionResult.BadPassword;
                    default:
                        return AuthSessionResult.GeneralError;
                }
            }

            // A non-error return does not yet mean signed in, because the handler state may still
            // require two-factor or device registration. Otherwise IsLoggedIn picks NoError or
            // GeneralError.
            var state = global.AuthHandler.StateRecordAction(sr => sr.GetState());
            switch (state)
            {
                case AuthState.TwoFactorResponseRequired:
                    return AuthSessionResult.TwoFactorRequired;
                case AuthState.DeviceRegistrationRequired:
                    return AuthSessionResult.DeviceRegistrationRequired;
                default:
                    return IsLoggedIn ? AuthSessionResult.NoError : AuthSessionResult.GeneralError;
            }
        }

        /// <summary>
        /// Tries to sign in until the e-mail address is verified (a sign-in that no longer asks for verification), the token is cancelled or an error comes.
        /// </summary>
        public CheckVerifyResult CheckVerify(CancellationToken tokenToCancel, RegisterCredentials credentials, Action afterSuccessfulVerify = null)
        {
            while (!tokenToCancel.IsCancellationRequested)
            {
                IGarrimexError error;
                // Only VerificationRequired keeps polling; every other result ends the method.
                // Cancellation is not checked during the login call itself, so an attempt in
                // progress always finishes.
                switch (LoginWithCredentials(credentials, ReasonToUseAuthHandler.Verification, out error))
                {
                    case AuthSessionResult.NoError:
                        // The callback runs only on a successful sign-in, before LoggedIn is
                        // returned.
                        if (afterSuccessfulVerify != null)
                            afterSuccessfulVerify();
                        return CheckVerifyResult.LoggedIn;
                    case AuthSessionResult.TwoFactorRequired:
                        return CheckVerifyResult.TwoFactorRequired;
                    case AuthSessionResult.BadPassword:
                        return CheckVerifyResult.NotLoggedInButVerified;
                    case AuthSessionResult.VerificationRequired:
                        break;
                    default:
                        global.Log(true, "Checking the e-mail verification failed!", WinguiErrorCodes.LoginError, LogSeverity.Warning, error);
                        return CheckVerifyResult.Error;
                }

                // WaitOne returns true as soon as the token is cancelled, so cancellation during
                // the five-second wait exits at once.
                if (tokenToCancel.WaitHandle.WaitOne(verifyPollTime))
                    break;
            }
            // Reached only through cancellation, either before an attempt or during the wait.
            return CheckVerifyResult.Interrupted;
        }
    }
}
