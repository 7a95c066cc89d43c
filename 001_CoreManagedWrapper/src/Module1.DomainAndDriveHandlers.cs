using CoreManagedWrapper;
using DotNetApiInterface;
using Garrimex.Util;
using Enums = DotNetApiInterface.Enums;

internal partial class Module1
{
    internal static unsafe DomainDeviceStateMap WrapUnmanagedSpItem(un* item)
    {
        DomainDeviceStateMap result = new DomainDeviceStateMap(item);
        return result;
    }
    internal static unsafe IConstSharedOwner<IStateRecord<Enums.DomainHandlerState, ADomainHandlerData>>
        WrapDomainHandlerStateRecord(us* data)
    {
        HandlerStateOwner result = new HandlerStateOwner(data);
        return result;
    }
    internal static unsafe DomainMemberStateMap WrapUnmanagedSnItem(um* item)
    {
        DomainMemberStateMap result = new DomainMemberStateMap(item);
        return result;
    }
    internal static unsafe DomainGroupStateMap WrapUnmanagedSlItem(ul* item)
    {
        DomainGroupStateMap result = new DomainGroupStateMap(item);
        return result;
    }
    internal static unsafe ISharedOwner<IConstDomainHandler, IDomainHandler>
        WrapDomainHandler(Garrimex.Util.NativeDomainHandle* data)
    {
        DomainHandleOwner result = new DomainHandleOwner(data);
        return result;
    }
    internal static unsafe ISharedOwner<IConstDomainMemberHandler, IDomainMemberHandler>
        WrapDomainMemberHandler(Garrimex.Util.NativeDomainMemberHandle* data)
    {
        DomainMemberHandleOwner result = new DomainMemberHandleOwner(data);
        return result;
    }
    internal static unsafe IConstSharedOwner<IStateRecord<Enums.DomainGroupState, ADomainGroupData>>
        WrapDomainGroupStateRecord(Garrimex.Util.NativeDomainGroup* data)
    {
        DomainGroupOwner result = new DomainGroupOwner(data);
        return result;
    }
    internal static unsafe IConstSharedOwner<IStateRecord<Enums.DomainDeviceState, ADomainDeviceData>>
        WrapDomainDeviceStateRecord(Garrimex.Util.NativeDomainDevice* data)
    {
        DomainDeviceOwner result = new DomainDeviceOwner(data);
        return result;
    }
    internal static unsafe IStateRecord<Enums.DomainDeviceState, ADomainDeviceData>
        WrapDomainDeviceRecord(Garrimex.Util.uq* item)
    {
        DomainDeviceStateRecord result = new DomainDeviceStateRecord(item);
        return result;
    }
    internal static unsafe IStateRecord<Enums.DomainGroupState, ADomainGroupData>
        WrapDomainGroupRecord(Garrimex.Util.NativeGroupStateRecord* item)
    {
        DomainGroupStateRecord result = new DomainGroupStateRecord(item);
        return result;
    }
    internal static unsafe IStateRecord<Enums.DomainMemberState, ADomainMemberHandlerData>
        WrapDomainMemberRecord(Garrimex.Util.NativeMemberStateRecord* item)
    {
        DomainMemberStateRecord result = new DomainMemberStateRecord(item);
        return result;
    }
    internal static unsafe IStateRecord<Enums.DomainHandlerState, ADomainHandlerData>
        WrapDomainHandlerRecord(Garrimex.Util.NativeDomainHandlerStateRecord* item)
    {
        DomainHandlerStateRecord result = new DomainHandlerStateRecord(item);
        return result;
    }
    internal static unsafe IDomainMemberHandlerTransactions
        OpenDomainMemberHandlerTransactions(uk* unmanagedObject)
    {
        if (kyh((Garrimex.Util.wg*)unmanagedObject, 0))
        {
            return null;
        }
        WDomainMemberHandlerTransactions result = new WDomainMemberHandlerTransactions(unmanagedObject);
        return result;
    }
    internal static unsafe IConstSharedOwner<IStateRecord<Enums.DriveHandlerState, ADriveHandlerData>>
        WrapDriveHandlerStateRecord(Garrimex.Util.NativeDriveStateOwnerHandle* data)
    {
        DriveHandlerConstSharedOwner result = new DriveHandlerConstSharedOwner(data);
        return result;
    }
    internal static unsafe ISharedOwner<IConstDriveHandler, IDriveHandler>
        WrapDriveHandler(Garrimex.Util.NativeDriveSharedHandle* data)
    {
        DriveHandlerSharedOwner result = new DriveHandlerSharedOwner(data);
        return result;
    }
    internal static unsafe IStateRecord<Enums.DriveHandlerState, ADriveHandlerData>
        WrapDriveHandlerRecord(Garrimex.Util.NativeStateRecordHandle* item)
    {
        DriveHandlerStateRecord result = new DriveHandlerStateRecord(item);
        return result;
    }
}
