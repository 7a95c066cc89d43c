/*
 * Holds an RMS email address and a password kept as a SecureString, both set only by derived
 * classes.
 */
using System.Security;
namespace DotNetApiInterface
{
    public abstract class ARmsUserCredentials
    {

        public string RmsEmailAddress { get; protected set; }

        public SecureString RmsPassword { get; protected set; }

        protected ARmsUserCredentials()
        {
        }
    }
}
