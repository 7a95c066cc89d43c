/*
 * Empty abstract data type for RMS initializer transactions that only subclasses can construct.
 */
namespace DotNetApiInterface
{
    public abstract class ARmsInitializerData
    {

        protected ARmsInitializerData()
        {
        }
    }
}
