/*
 * Exposes a native activity-wall state record through IStateRecord by forwarding every member to a
 * Module1 function on the inherited nativeReference pointer. The transaction, progress and
 * permission calls pass the pointer cast to StateRecordBase*, while the state queries use the
 * activity-wall functions on the uncast pointer. No member checks nativeReference for null, so the
 * holder must be built from a valid pointer that outlives this record.
 */
namespace CoreManagedWrapper
{
	using System.Runtime.InteropServices;
	using DotNetApiInterface;
	using Garrimex.Util;

	internal partial class ActivityWallStateRecord : ActivityWallStateHolder, IStateRecord<DotNetApiInterface.Enums.ActivityWallState, AActivityWallData>
	{
		public virtual unsafe AActivityWallData Data
		{
			get
			{
				// A new WActivityWallData is built on every read, over the Data block that starts
				// 128 bytes past nativeReference.
				return new WActivityWallData((Garrimex.API.ActivityWallStates.Data*)((byte*)nativeReference + 128));
			}
		}

		public virtual unsafe bool IsInTransaction
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.knj((StateRecordBase*)nativeReference);
			}
		}

		public virtual unsafe DotNetApiInterface.Enums.ActivityWallState[] TransactionStates
		{
			get
			{
				// The result of Module1.nfh on the record is passed straight to Module1.jtq, whose
				// return value is the array handed back.
				return Module1.jtq(Module1.nfh(nativeReference));
			}
		}

		public virtual unsafe double Progress
		{
			get
			{
				return Module1.knk((StateRecordBase*)nativeReference);
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool IsInState(DotNetApiInterface.Enums.ActivityWallState state)
		{
			return Module1.nfg(nativeReference, state);
		}

		public virtual unsafe DotNetApiInterface.Enums.ActivityWallState GetLastStableState()
		{
			return Module1.nfe(nativeReference);
		}

		public virtual unsafe DotNetApiInterface.Enums.ActivityWallState GetState()
		{
			return Module1.nff(nativeReference);
		}

		public virtual unsafe void StartAllTransactions()
		{
			Module1.knl((StateRecordBase*)nativeReference);
		}

		public virtual unsafe void StopCurrentTransaction()
		{
			Module1.knm((StateRecordBase*)nativeReference);
		}

		public virtual unsafe void StopAllTransactions()
		{
			Module1.knn((StateRecordBase*)nativeReference);
		}

		public virtual unsafe void AddProgressProviderParentToCurrentTransaction(DotNetApiInterface.IProgressProvider pp)
		{
			// The cast requires pp to be a WProgressProvider, so any other IProgressProvider
			// throws InvalidCastException. A null pp passes the cast and then throws
			// NullReferenceException at real(); the same holds for the three methods below.
			Module1.kno((StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
		}

		public virtual unsafe void AddProgressProviderParentToAllTransactions(DotNetApiInterface.IProgressProvider pp)
		{
			Module1.knp((StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
		}

		public virtual unsafe void RemoveProgressProviderParentFromCurrentTransaction(DotNetApiInterface.IProgressProvider pp)
		{
			Module1.knq((StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
		}

		public virtual unsafe void RemoveProgressProviderParentFromAllTransactions(DotNetApiInterface.IProgressProvider pp)
		{
			Module1.knr((StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool CanCurrentTransactionRun()
		{
			return Module1.kns((StateRecordBase*)nativeReference);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool CanAllTransactionsRun()
		{
			return Module1.knt((StateRecordBase*)nativeReference);
		}
	}
}
