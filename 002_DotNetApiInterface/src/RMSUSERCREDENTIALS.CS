namespace DotNetApiInterface
{
    public abstract class RMSUserCredentials
    {
        public string RmsEmailAddress { get; protected set; }
        public string RmsPassword { get; protected set; }
    }
}
