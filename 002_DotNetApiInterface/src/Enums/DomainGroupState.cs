/*
 * Domain group state with a single member, Idle, whose value is 1.
 */
using System;

namespace DotNetApiInterface.Enums
{
    public enum DomainGroupState : UInt32
    {
        Idle = 0x1, //tdsIdle,
    };
}
