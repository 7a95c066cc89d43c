/*
 * Declares a read-only detailed activity that adds a change stamp and a timestamp.
 */
using System;
namespace DotNetApiInterface
{
    public interface ADetailedActivity : AActivityBase, ICoreObject, IDisposable
    {

        long ChangeStamp { get; }

        DateTime Timestamp { get; }
    }
}
