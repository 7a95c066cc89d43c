using System;

namespace DotNetApiInterface.Enums
{
    // DomainDevice state.
    public enum DomainDeviceState : UInt32
    {
        /// <summary>
        /// Active is 0, so an unset value reads as an active device.
        /// </summary>
        Active = 0,   // tdsActive,
        Revoked = 1,  // tdsRevoked,
    };
}
