/*
 * The three stages of an ad hoc operation, as 32-bit values starting at one.
 */
using System;

namespace DotNetApiInterface.Enums
{
    public enum AdhocState : UInt32
    {
        NotStarted = 1, //adhocNotStarted,
        Running = 2, //adhocRunning,
        Finished = 3  //adhocFinished,
    };
}
