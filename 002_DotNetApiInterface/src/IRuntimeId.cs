/*
 * Comparable runtime identifier that carries a 64-bit id and a flag marking it invalid.
 */
using System;

namespace DotNetApiInterface
{
    public interface IRuntimeId : IComparable
    {
        UInt64 Id
        {
            get;
        }

        bool IsInvalid
        {
            get;
        }
    }
}
