/*
 * Managed wrappers for native device-profile and RMS-initializer state data, each constructed from
 * a pointer to its native Data struct.
 */
using DotNetApiInterface;
using Garrimex.API;

namespace CoreManagedWrapper
{
    unsafe class WDeviceProfileData : ADeviceProfileData
    {
        public WDeviceProfileData (DeviceProfileStates.Data* data)
        {
        }
    }
    unsafe class WRmsInitializerData : ARmsInitializerData
    {
        public WRmsInitializerData(RmsInitStates.Data* data)
        {
        }
    }
}
