using System;
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
    public interface IMessageHandlerReadLock : IDisposable
    {
        IGenericStateInfo<MessageHandlingStable, MessageHandlingUnstable, AMessageHandlerData> GetMessageHandlerInfo();
    }
}
