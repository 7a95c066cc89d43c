using System;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace CoreManagedWrapper
{
	/// <summary>
	/// The session sentinel over its transaction bridge: its state and the renewal of the session's tokens.
	/// </summary>
	internal unsafe partial class WSessionSentinelTransactions : SessionSentinelBridge, ISessionSentinelTransactions
	{
		public unsafe WSessionSentinelTransactions(Garrimex.Util.NativeHandleRef* p) : base(p)
		{
		}

		public override ISharedOwner<IConstSessionSentinel, ISessionSentinel> GetOwnedData()
		{
			Garrimex.Util.NativeSessionSentinelRef owner;
			return new SessionSentinelOwner(Module1.SessionSentinel_GetOwnedData(&owner, GetNative()));
		}

		public virtual IConstSharedOwner<IStateRecord<SessionState, ASessionSentinelData>> GetStateRecord()
		{
			Garrimex.Util.NativeSessionStateRef record;
			return new ConstSessionStateOwner(Module1.SessionSentinel_GetStateRecord(&record, GetNative()));
		}

		public virtual IGarrimexError RenewTokens(IProgressProvider icp)
		{
			Garrimex.Util.ResultBase r;
			return Module1.WrapResult(Module1.SessionSentinel_RenewTokens(&r, GetNative(), Module1.ToNativeProgressProvider(icp)));
		}
	}

	/// <summary>
	/// The policy sentinel (the domain's policies for this client) over its transaction bridge.
	/// </summary>
	internal unsafe partial class WPolicySentinelTransactions : PolicySentinelBridge, IPolicySentinelTransactions
	{
		public unsafe WPolicySentinelTransactions(Garrimex.Util.anp* p) : base(p)
		{
		}

		public override ISharedOwner<IConstPolicySentinel, IPolicySentinel> GetOwnedData()
		{
			Garrimex.Util.NativePolicySentinelHandle owner;
			return Module1.WrapPolicySentinel(Module1.PolicySentinel_GetOwnedData(&owner, GetNative()));
		}

		public virtual IConstSharedOwner<IStateRecord<PolicyState, APolicySentinelData>> GetStateRecord()
		{
			Garrimex.Util.NativePolicyStatesHandle record;
			return Module1.WrapConstPolicyStates(Module1.PolicySentinel_GetStateRecord(&record, GetNative()));
		}
	}

	/// <summary>
	/// The version sentinel of the workspace (IWorkspace.GetVersionSentinel) over its transaction bridge.
	/// </summary>
	internal unsafe partial class WVersionSentinelTransactions : VersionSentinelBridge, IVersionSentinelTransactions
	{
		public unsafe WVersionSentinelTransactions(Garrimex.Util.ajm* p) : base(p)
		{
		}

		public override ISharedOwner<IConstVersionSentinel, IVersionSentinel> GetOwnedData()
		{
			Garrimex.Util.NativeVersionSentinelHandle owner;
			return Module1.WrapVersionSentinel(Module1.VersionSentinel_GetOwnedData(&owner, GetNative()));
		}

		public virtual void Save()
		{
			Module1.VersionSentinel_Save(GetNative());
		}
	}

	/// <summary>
	/// The network sentinel of the workspace (IWorkspace.GetNetworkSentinel) over its transaction bridge.
	/// </summary>
	internal unsafe partial class WNetworkSentinelTransactions : TransactionBridgeNetworkSentinel, INetworkSentinelTransactions
	{
		public unsafe WNetworkSentinelTransactions(Garrimex.Util.alm* p) : base((Garrimex.Util.NetworkSentinelBridge*)p)
		{
		}

		public override ISharedOwner<IConstNetworkSentinel, INetworkSentinel> GetOwnedData()
		{
			Garrimex.Util.NativeNetworkSentinelHandle owner;
			return Module1.WrapNetworkSentinel(Module1.NetworkSentinel_GetOwnedData(&owner, GetHandlePointer()));
		}

		public virtual IGarrimexError UpdateServerTimeOffset(IProgressProvider pp, out TimeSpan ServerTimeOffset)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.TimeSpan offset = default(Garrimex.Util.TimeSpan);
			Module1.NetworkSentinel_UpdateServerTimeOffset(&r, GetHandlePointer(), Module1.ToNativeProgressProvider(pp), &offset);
			ServerTimeOffset = Module1.ToManagedTimeSpan(&offset);
			return Module1.WrapResult(&r);
		}
	}
}
