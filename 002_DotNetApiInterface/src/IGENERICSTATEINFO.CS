using DotNetApiInterface.Enums;
using System.Collections.Generic;

namespace DotNetApiInterface
{
    public interface IGenericStateInfo<Stable, Unstable, DataType>
    {
        Stable LastStableState { get; }
        DataType Data { get; }
        uint StateValue { get; }
        bool IsStable();
        bool IsStable(ref Stable stable, ref Unstable unstable);
        bool HasUnhandledError { get; }
        bool IsInStateStable(Stable stable);
        bool IsInStateUnstable(Unstable unstable);
        IEnumerable<KeyValuePair<ulong, IGarrimexError>> GetUnhandledErrors();
    }
}
