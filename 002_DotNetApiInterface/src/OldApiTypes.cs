namespace DotNetApiInterface
{
    public interface IRegistrationHandlerWriteLock : IRegistrationHandlerReadLock
    {
    }
}

namespace DotNetApiInterface.Enums
{
    /// The network states are all stable (NetworkStable).
    public enum NetworkUnstable : uint
    {
    }

    /// The pending tresor states are all stable (PendingTresorStable).
    public enum PendingTresorUnstable : uint
    {
    }
}
