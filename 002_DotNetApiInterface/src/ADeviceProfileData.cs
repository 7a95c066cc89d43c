/*
 * Empty abstract data type that only subclasses can construct, through the protected constructor.
 */
namespace DotNetApiInterface
{
    public abstract class ADeviceProfileData
    {

        protected ADeviceProfileData()
        {
        }
    }
}
