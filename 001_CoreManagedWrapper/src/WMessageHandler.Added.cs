using DotNetApiInterface;
using DotNetApiInterface.Enums;

// Members that the classes of WMessageHandler.cs use and do not hold.
// (The first commit gives WMessageHandler no native object; its calls go to the core's message handler.)
namespace CoreManagedWrapper
{
	unsafe partial class WMessageHandler
	{
		public WMessageHandler()
		{
			this.recordcallback = new ManagedCallback.MessageHandlingState();
		}

		global::DotNetApiInterface.IConstSharedOwner<global::DotNetApiInterface.IStateRecord<global::DotNetApiInterface.Enums.MessageHandlerState, global::DotNetApiInterface.AMessageHandlerData>> global::DotNetApiInterface.IStateRecordedObject<global::DotNetApiInterface.Enums.MessageHandlerState, global::DotNetApiInterface.AMessageHandlerData>.GetStateRecord()
		{
			Garrimex.Util.aqp owner;
			return new CoreStateOwner<MessageHandlerState, AMessageHandlerData>(Module1.MessageHandler_GetStateRecord(&owner), p => new WMessageHandlerData((Garrimex.API.MessageHandlerStates.Data*)p));
		}
	}
}
