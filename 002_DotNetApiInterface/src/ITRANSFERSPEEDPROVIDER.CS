using System;

namespace DotNetApiInterface
{
    public interface ITransferSpeedProvider
    {
        TimeSpan EstimatedRemainingTransferTime { get; }
    }
}
