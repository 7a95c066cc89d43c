/*
 * Adds a publicly settable expiration date to extended user data, on top of the inherited tresor
 * ID and URI.
 */
using System;
namespace DotNetApiInterface
{
    public abstract class APendingUserData : AExtendedUserData
    {

        public DateTime ExpirationDate { get; set; }

        protected APendingUserData()
        {
        }
    }
}
