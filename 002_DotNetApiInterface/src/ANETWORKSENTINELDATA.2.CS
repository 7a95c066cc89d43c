namespace DotNetApiInterface
{
    public abstract class ANetworkSentinelData
    {
        public int AttemptToEstablishConnection { get; protected set; }
    }
}
