/*
 * Checks user input: names, email, domain, password and paths. Each check returns an error value,
 * and the password check also returns a strength result.
 */
using System;
using System.Security;

namespace DotNetApiInterface
{
    public interface IValidator : ICoreObject, IDisposable
    {
        IGarrimexError ValidateUserName(string first, string last);

        IGarrimexError ValidateDeviceName(string name);

        IGarrimexError ValidateTresorName(string name);

        IGarrimexError ValidateEmailAddress(string email);

        IGarrimexError ValidateDomain(string domain);

        IGarrimexError ValidatePassword(SecureString password, out APasswordValidationResult strength);

        IGarrimexError ValidateRelPath(string relPath);

        IGarrimexError ValidateFSPath(string fsPath);
    }
}
