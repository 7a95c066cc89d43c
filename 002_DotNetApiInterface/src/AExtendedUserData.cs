/*
 * Extends user data with a tresor ID and a tresor URI, both of which only derived classes can set.
 */
namespace DotNetApiInterface
{
    public abstract class AExtendedUserData : AUserData
    {

        public DotNetApiInterface.IRuntimeId TresorID { get; protected set; }

        public string TresorURI { get; protected set; }

        protected AExtendedUserData()
        {
        }
    }
}
