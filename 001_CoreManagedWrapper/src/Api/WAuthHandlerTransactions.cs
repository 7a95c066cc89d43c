using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace CoreManagedWrapper
{
	/// <summary>
	/// An auth handler of the workspace (IWorkspace.CreateAuthHandler, GetAuthHandler) over its transaction bridge.
	/// </summary>
	internal unsafe partial class WAuthHandlerTransactions : AuthHandlerTransactionBridge, IAuthHandlerTransactions
	{
		public unsafe WAuthHandlerTransactions(Garrimex.Util.bwt* p) : base(p)
		{
		}

		public override ISharedOwner<IConstAuthHandler, IAuthHandler> GetOwnedData()
		{
			Garrimex.Util.NativeAuthHandle owner;
			return Module1.WrapSharedAuthHandler(Module1.AuthHandler_GetOwnedData(&owner, real()));
		}

		public virtual IConstSharedOwner<IStateRecord<AuthState, AAuthHandlerData>> GetStateRecord()
		{
			Garrimex.Util.bwv record;
			return Module1.WrapConstAuthStateOwner(Module1.AuthHandler_GetStateRecord(&record, real()));
		}
	}
}
