/*
 * Exposes a native version-sentinel record, held as a NativeEventArgs2 pointer, through
 * IStateRecord by forwarding each member to a Module1 function. The transaction, progress and
 * permission members reuse the same StateRecordBase* functions as the activity-wall record. The
 * state queries use version-specific functions on the uncast pointer. Nothing checks
 * nativeReference for null, so it must stay valid while the record is in use.
 */
namespace CoreManagedWrapper
{
	using System.Runtime.InteropServices;
	using DotNetApiInterface;
	using Garrimex.Util;

	internal partial class VersionSentinelRecord : VersionSentinelHolder, IStateRecord<DotNetApiInterface.Enums.VersionState, AVersionSentinelData>
	{
		public virtual unsafe AVersionSentinelData Data
		{
			get
			{
				// Builds a fresh WVersionSentinelData on every read, over the block 128 bytes past
				// nativeReference.
				return new WVersionSentinelData((Garrimex.API.VersionStates.Data*)((byte*)nativeReference + 128));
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

		public virtual unsafe DotNetApiInterface.Enums.VersionState[] TransactionStates
		{
			get
			{
				// Module1.nko is applied to the record and its result is handed to Module1.jzg,
				// which produces the returned array.
				return Module1.jzg(Module1.nko(nativeReference));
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
		public virtual unsafe bool IsInState(DotNetApiInterface.Enums.VersionState state)
		{
			return Module1.nkn(nativeReference, state);
		}

		public virtual unsafe DotNetApiInterface.Enums.VersionState GetLastStableState()
		{
			return Module1.nkl(nativeReference);
		}

		public virtual unsafe DotNetApiInterface.Enums.VersionState GetState()
		{
			return Module1.nkm(nativeReference);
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
			// pp must be a WProgressProvider or the cast throws InvalidCastException. A null pp
			// gets through the cast but fails with NullReferenceException at real(), and the other
			// three progress-parent methods behave the same way.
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
