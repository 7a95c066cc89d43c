/*
 * Exposes an auth state-record map as a read-only map of runtime ids to shared owners of AuthState
 * records, together with its entry count.
 */
namespace CoreManagedWrapper
{
	using System.Collections.Generic;
	using DotNetApiInterface;

	internal partial class AuthStateMap : AuthStateMapHolder, DotNetApiInterface.IConstStateRecordMapWithEvent<IRuntimeId, IStateRecord<DotNetApiInterface.Enums.AuthState, AAuthHandlerData>>
	{
		/// <summary>
		/// Count and Items are get-only auto-properties, so only a constructor can assign them;
		/// left unassigned, they read as 0 and null.
		/// </summary>
		public virtual uint Count
		{
			get;
		}

		public virtual IDictionary<IRuntimeId, DotNetApiInterface.IConstSharedOwner<IStateRecord<DotNetApiInterface.Enums.AuthState, AAuthHandlerData>>> Items
		{
			get;
		}
	}
}
