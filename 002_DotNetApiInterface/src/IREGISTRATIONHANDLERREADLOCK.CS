using System;
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
    public interface IRegistrationHandlerReadLock : IDisposable
    {
        IGenericStateInfo<UserLoginStable, UserLoginUnstable, ARegistrationHandlerData> GetStateRecord();
        uint GetPermittedOperations();
        bool IsOperationPermitted(RegistrationHandlerOperations rho);
        IRoamingProfile GetRoamingProfile();
        IMessageHandler GetMessageHandler();
    }
}
