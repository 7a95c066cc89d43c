/*
 * Abstract base exposing user first name, last name and email strings, which only derived classes
 * can set.
 */
namespace DotNetApiInterface
{
    public abstract class ARegistrationHandlerData
    {
        public string UserFirstName { get; protected set; }
        public string UserLastName { get; protected set; }
        public string UserEmail { get; protected set; }
    }
}
