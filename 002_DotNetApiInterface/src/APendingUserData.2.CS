namespace DotNetApiInterface
{
    public class APendingUserData
    {
        public string CloudUsername { get; protected set; }
        public IRuntimeId TresorID { get; protected set; }
    }
}
