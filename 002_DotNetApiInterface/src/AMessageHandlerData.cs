/*
 * Empty abstract data type for message handler transactions that only subclasses can construct.
 */
namespace DotNetApiInterface
{
    public abstract class AMessageHandlerData
    {

        protected AMessageHandlerData()
        {
        }
    }
}
