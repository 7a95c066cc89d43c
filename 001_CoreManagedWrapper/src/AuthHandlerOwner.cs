/*
 * Presents an AuthHandlerWrapper as a shared const owner of an auth state-record map. The
 * constructor only passes the native map pointer on to the base, which builds its own native
 * object from it.
 */
namespace CoreManagedWrapper
{
	using DotNetApiInterface;
	using Garrimex.Util;

	public partial class AuthHandlerOwner : AuthHandlerWrapper, DotNetApiInterface.IConstSharedOwner<IConstStateRecordMapWithEvent<IRuntimeId, IStateRecord<DotNetApiInterface.Enums.AuthState, AAuthHandlerData>>>
	{
		public unsafe AuthHandlerOwner(NativeAuthHandlerMap* createFrom) : base(createFrom)
		{
		}
	}
}
