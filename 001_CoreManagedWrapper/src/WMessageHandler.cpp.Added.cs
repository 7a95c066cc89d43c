using DotNetApiInterface;
using DotNetApiInterface.Enums;

// Members that the classes of WMessageHandler.cpp.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class WMessageHandler
	{
		global::DotNetApiInterface.IConstSharedOwner<global::DotNetApiInterface.IStateRecord<global::DotNetApiInterface.Enums.MessageHandlerState, global::DotNetApiInterface.AMessageHandlerData>> global::DotNetApiInterface.IStateRecordedObject<global::DotNetApiInterface.Enums.MessageHandlerState, global::DotNetApiInterface.AMessageHandlerData>.GetStateRecord()
		{
			throw new System.NotSupportedException("WMessageHandler.GetStateRecord: the native core gives no function for it");
		}
	}
}
