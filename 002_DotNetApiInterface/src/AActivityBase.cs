using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
    /// What every detailed activity tells: who did what.
    public interface AActivityBase
    {
        string ModifierUserEmail { get; }
        ActivityAction Action { get; }
        ActivityCategory Category { get; }
    }

    public abstract class AActivityOccurrence
    {
    }
}
