/*
 * Builds managed RMS credentials from a native credentials struct, converting the email and
 * password once in the constructor instead of on each read.
 */
using DotNetApiInterface;
using Garrimex.Util;
using CoreManagedWrapper;
using Garrimex.API;

namespace CoreManagedWrapper
{
    /// <summary>
    /// Both imported namespaces define ARmsUserCredentials, so each use is fully qualified.
    /// </summary>
    unsafe class WRmsUserCredentials : DotNetApiInterface.ARmsUserCredentials
    {
        public WRmsUserCredentials(Garrimex.API.ARmsUserCredentials* rmsUserCredentials)
        {
            this.RmsEmailAddress = Module1.ToManagedString(&rmsUserCredentials->rms_email_address_);
            this.RmsPassword = Module1.ToManagedSecret(&rmsUserCredentials->rms_password_);
        }
    }
}
