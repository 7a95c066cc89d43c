namespace DotNetApiInterface
{
    public abstract class ATaskLimitExceededError : IGarrimexError
    {
        public int AttemptsDone { get; protected set; }
        public int AttemptLimit { get; protected set; }
    }
}
