namespace DotNetApiInterface
{
    public abstract class AGeneralUserData
    {
        public string Email { get; protected set; }
        public string FirstName { get; protected set; }
        public string LastName { get; protected set; }
    }
}
