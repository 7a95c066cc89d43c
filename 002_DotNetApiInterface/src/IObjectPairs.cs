using System;
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
    // The const (read-locked) and non-const (write-locked) views of the core's objects, handed out by their
    // transaction bridges (IXTransactions : ITransactionBridge<IConstX, IX>).

    public interface IConstController : ICoreObjectReference
    {
    }

    public interface IController : IConstController, ICoreObjectReference
    {
    }

    public interface IConstSyncStateMap : ICoreObjectReference
    {
        IConstSetWithEvent<InvalidRelPath> GetInvalidRelPathList();
    }

    public interface IConstGlobalProfile : ICoreObjectReference
    {
    }

    public interface IConstDeviceProfile : ICoreObjectReference
    {
    }

    public interface IDeviceProfile : IConstDeviceProfile, ICoreObjectReference
    {
    }

    public interface IConstAdditionalDataFragment : ICoreObjectReference
    {
        byte[] GetAdditionalData(string name);
    }

    public interface IAdditionalDataFragment : IConstAdditionalDataFragment, ICoreObjectReference
    {
        void SetAdditionalData(string name, byte[] value);
        void DeleteAdditionalData(string name);
    }

    public interface IConstDirectory : ICoreObjectReference
    {
        Tuple<string, PathType>[] GetChildrenNames();
    }

    public interface IDirectory : IConstDirectory, ICoreObjectReference
    {
    }

    public interface IConstFile : ICoreObjectReference
    {
        bool CanHaveThumbnail();
        ulong GetFileSize();
        DateTime GetTimestamp();
        ulong GetVersion();
    }

    public interface IFile : IConstFile, ICoreObjectReference
    {
    }

    public interface IConstDomainHandler : ICoreObjectReference
    {
    }

    public interface IDomainHandler : IConstDomainHandler, ICoreObjectReference
    {
    }

    public interface IConstDomainMemberHandler : ICoreObjectReference
    {
    }

    public interface IDomainMemberHandler : IConstDomainMemberHandler, ICoreObjectReference
    {
    }

    public interface IConstDriveHandler : ICoreObjectReference, IStateRecordedObject<DriveHandlerState, ADriveHandlerData>
    {
    }

    public interface IDriveHandler : IConstDriveHandler, ICoreObjectReference
    {
    }

    public interface IConstDrm : ICoreObjectReference, IStateRecordedObject<DrmState, ADrmData>
    {
    }

    public interface IDrm : IConstDrm, ICoreObjectReference
    {
    }

    public interface IConstMessageHandler : ICoreObjectReference, IStateRecordedObject<MessageHandlerState, AMessageHandlerData>
    {
    }

    public interface IMessageHandler : IConstMessageHandler, ICoreObjectReference
    {
    }

    public interface IConstNetworkSentinel : ICoreObjectReference, IStateRecordedObject<NetworkState, ANetworkSentinelData>
    {
    }

    public interface INetworkSentinel : IConstNetworkSentinel, ICoreObjectReference
    {
    }

    public interface IConstRecentsWall : ICoreObjectReference
    {
        IConstSetWithEvent<AActivityGroup> GetActivities();
    }

    public interface IRecentsWall : IConstRecentsWall, ICoreObjectReference
    {
    }

    public interface IConstRecentChanges : ICoreObjectReference
    {
    }

    public interface IConstRmsInitializer : ICoreObjectReference, IStateRecordedObject<RmsInitState, ARmsInitializerData>
    {
    }

    public interface IRmsInitializer : IConstRmsInitializer, ICoreObjectReference
    {
    }

    public interface IConstSessionSentinel : ICoreObjectReference
    {
    }

    public interface ISessionSentinel : IConstSessionSentinel, ICoreObjectReference
    {
    }

    public interface ITresorHandler : IConstTresorHandler, ICoreObjectReference
    {
    }

    public interface IConstUpdater : ICoreObjectReference, IStateRecordedObject<UpdaterState, AUpdaterData>
    {
    }

    public interface IUpdater : IConstUpdater, ICoreObjectReference
    {
    }

    public interface IConstVersionSentinel : ICoreObjectReference, IStateRecordedObject<VersionState, AVersionSentinelData>
    {
    }

    public interface IVersionSentinel : IConstVersionSentinel, ICoreObjectReference
    {
    }

    public interface IUserHandler : IConstUserHandler, ICoreObjectReference
    {
    }

    public interface IConstPolicySentinel : ICoreObjectReference
    {
    }

    public interface IPolicySentinel : IConstPolicySentinel, ICoreObjectReference
    {
    }

    public interface IPolicySentinelTransactions : IStateRecordedObject<PolicyState, APolicySentinelData>,
        ITransactionBridge<IConstPolicySentinel, IPolicySentinel>
    {
    }

    public interface IConstRoamingProfile : ICoreObjectReference
    {
        bool CanLeaveTresor(IRuntimeId tresorId);
        bool CanDeleteTresor(IRuntimeId tresorId);
    }

    public interface IRoamingProfile : IConstRoamingProfile, ICoreObjectReference
    {
    }

    public interface IRoamingProfileTransactions : ITransactionBridge<IConstRoamingProfile, IRoamingProfile>
    {
    }

    public interface IConstAuthHandler : ICoreObjectReference
    {
    }

    public interface IAuthHandler : IConstAuthHandler, ICoreObjectReference
    {
    }

    public interface IConstActivityWall : ICoreObjectReference
    {
        IConstSetWithEvent<AActivityGroup> GetActivityGroups();
    }

    public interface IActivityWall : IConstActivityWall, ICoreObjectReference
    {
    }
}
