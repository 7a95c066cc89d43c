/*
 * Flags in which ProgressProvider (1) and Other (2) combine to All (3), while SaveToFile is the
 * separate bit 128. Every alias declared after SaveToFile also equals 128, so testing (x &
 * Creation) != 0 is the same as testing SaveToFile. All does not include it.
 */
using System;

namespace DotNetApiInterface
{
    [Flags]
    public enum StackTraceInterest : int
    {
        None = 0,
        ProgressProvider = 1,
        Other = 2,
        All = 3,
        SaveToFile = 128,
        // Names the wrapper checks before it saves a stack trace to file
        Creation = SaveToFile,
        Deletion = SaveToFile,
        Destruct = SaveToFile,
        Destruction = SaveToFile,
        Destructor = SaveToFile,
        Destructors = SaveToFile,
        Disposal = SaveToFile,
        Disposals = SaveToFile,
        Dispose = SaveToFile,
        Disposes = SaveToFile,
        Finalization = SaveToFile,
        Find = SaveToFile,
        INTEREST_SUCCESSFUL_ALLOCATION = SaveToFile,
        NativeDestruction = SaveToFile,
        Object_Dispose = SaveToFile,
        Reference = SaveToFile,
        SI_UnmanagedObjectAliveMemory = SaveToFile,
        dtorCalledFromFinalizer = SaveToFile,
    }
}
