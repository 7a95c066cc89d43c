/*
 * Declares the local-profile contracts. There is a read-only view, a writable view extending it,
 * and a transaction bridge over both that saves the profile and mounts, remounts or unmounts
 * tresors while reporting progress. IStateRecord is the generic holder used across the API: a last
 * stable state, a current unstable state, attached data, unhandled errors, and change
 * subscriptions. Local states are exposed as records over LocalStateStable, LocalStateUnstable and
 * ALocalProfileData.
 */
using System.Collections.Generic;
using DotNetApiInterface.Enums;
using DotNetApiInterface.Exceptions;
using DotNetApiInterface.Interfaces;
using DotNetApiInterface.Native;
using DotNetApiInterface.Structs;
using SHA_256 = DotNetApiInterface.Struct256;
using SecureUri = System.Object;

namespace DotNetApiInterface {
	public interface IConstLocalProfile : ICoreObjectReference {
		IConnection OnLocalStateChanged(TEventDelegate<IStateRecord<LocalStateStable, LocalStateUnstable, ALocalProfileData>> deleg);
		IConstSharedOwner<IStateRecord<LocalStateStable, LocalStateUnstable, ALocalProfileData>> GetTresorLocalState(IRuntimeId tresorID);
		IControllerTransactions GetController(IRuntimeId tresorID);
		/// <summary>
		/// Returns a tresor ID for the given path and hands a relative path back through the out
		/// parameter.
		/// </summary>
		IRuntimeId GetTresorIDFromLocalPath(string localPath, out string relPath);
		/// <summary>
		/// LocalProfileOperation values are powers of two, so a uint like this can carry several of
		/// them at once, such as Mount|Remount = 9.
		/// </summary>
		uint GetPermittedTresorOperation(IRuntimeId tresorID);
		GarrimexErrorCode CanMountPath(string mountPath);
		byte[] GetAdditionalData(string name);
		bool IsTresorOperationPermitted(LocalProfileOperation lpo, IRuntimeId tresorID);
	}
	public interface ILocalProfile : IConstLocalProfile, ICoreObjectReference {
		bool AddPushHint(string hint);
		void AddPushHints(string[] hints);
		bool SetAdditionalData(string name, byte[] value);
		bool DeleteAdditionalData(string name);
	}
	public interface ILocalProfileTransactions : ITransactionBridge<IConstLocalProfile, ILocalProfile> {
		GarrimexErrorCode Save(IProgressProvider icp);
		GarrimexErrorCode RemountTresor(IProgressProvider icp, IRuntimeId tresorID);
		GarrimexErrorCode MountTresor(IProgressProvider icp, ITresorTransactions tresor, string localPath);
		GarrimexErrorCode UnmountTresor(IProgressProvider icp, IRuntimeId tresorID);
		string QueryLocalLogDirectory(IProgressProvider icp, IRoamingProfileTransactions rp, IRuntimeId tresorID);
	}
	public interface IStateRecord<Stable, Unstable, DataType> : ICoreObjectReference  {
		Stable LastStableState {get;}
		Unstable UnstableState {get;}
		DataType Data {get;}
		uint StateValue {get;}
		string StateName {get;}
		bool HasUnhandledError {get;}
		bool IsStable();
		/// <summary>
		/// The stable and unstable values are passed by reference, so the method can hand both back
		/// alongside its bool result.
		/// </summary>
		bool IsStable(ref Stable stable, ref Unstable unstable);
		bool IsInState(Stable stable);
		bool IsInState(Unstable unstable);
		/// <summary>
		/// Each unhandled error is paired with a 64-bit unsigned key.
		/// </summary>
		IEnumerable<KeyValuePair<System.UInt64, IGarrimexError>> GetUnhandledErrors();
		IConnection OnChanged(TEventDelegate<IStateRecord<Stable, Unstable, DataType>> deleg);
	}
	public interface IStateRecordedObject<StableT, UnstableT, DataT> {
		IConstSharedOwner<IStateRecord<StableT, UnstableT, DataT>> GetStateRecord();
	}
}
