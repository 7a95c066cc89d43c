/*
 * Managed wrapper built from a pointer to native message-handler state data.
 */
using DotNetApiInterface;
using Garrimex.API;

namespace CoreManagedWrapper
{
    unsafe class WMessageHandlerData : AMessageHandlerData
    {
        public WMessageHandlerData(MessageHandlerStates.Data* data)
        {
        }
    }
}
