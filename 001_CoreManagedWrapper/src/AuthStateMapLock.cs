/*
 * A read lock over an auth state-record map. Releasing it decrements the shared read-lock count in
 * Converters before the base wrapper frees its native object, and that order must be kept.
 */
namespace CoreManagedWrapper
{
	using DotNetApiInterface;

	internal partial class AuthStateMapLock : AuthStateMapWrapper, DotNetApiInterface.ILockedObject<IConstStateRecordMapWithEvent<IRuntimeId, IStateRecord<DotNetApiInterface.Enums.AuthState, AAuthHandlerData>>>
	{
		/// <summary>
		/// Holds an IConstSharedOwner of the same map type this lock exposes.
		/// </summary>
		private DotNetApiInterface.IConstSharedOwner<IConstStateRecordMapWithEvent<IRuntimeId, IStateRecord<DotNetApiInterface.Enums.AuthState, AAuthHandlerData>>> owner;

		public override void forceDispose()
		{
			Converters.DecrementReadLockCount();
			base.forceDispose();
		}
	}
}
