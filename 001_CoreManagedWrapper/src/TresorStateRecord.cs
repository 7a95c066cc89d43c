/*
 * Exposes a native state record through IStateRecord by forwarding each member to a NativeMethods
 * call on the inherited nativeReference pointer. Members that every record kind shares, such as
 * progress, transaction control and progress-provider parents, cast that pointer to the common
 * state-record base type. State queries and the transaction-state list use the typed pointer. Data
 * builds a wrapper over memory at a fixed offset inside the record.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using System.Runtime.ExceptionServices;
using System.Security;


using DotNetApiInterface;
using DotNetApiInterface.Enums;
using size_t = System.UIntPtr;
namespace CoreManagedWrapper
{
	partial class TresorStateRecord: NativeReferenceHolder, IStateRecord<DotNetApiInterface.Enums.TresorState, DotNetApiInterface.ATresorData>
	{
		
		
		unsafe public virtual DotNetApiInterface.ATresorData Data
		{
			
			
			get
			{
				// The pointer handed to the wrapper lies 128 bytes past nativeReference. A new
				// wrapper is built on each read, so two reads give two distinct objects over the
				// same address.
				return new WTresorData((Garrimex.API.TresorStates.Data*)((byte*)nativeReference + 128));
			}
			
			
		}
		
		
		unsafe public virtual bool IsInTransaction
		{
			
			
			[return: MarshalAsAttribute(UnmanagedType.U1)]
			get
			{
				// The cast reinterprets the typed pointer as the shared base record type that all
				// the generic state-record calls take.
				return NativeMethods.StateRecordIsInTransaction((Garrimex.Util.StateRecordBase*)nativeReference);
			}
			
			
		}
		
		
		unsafe public virtual DotNetApiInterface.Enums.TresorState[] TransactionStates
		{
			
			
			get
			{
				// Native transaction states are turned into a fresh managed array on each read.
				return NativeMethods.ToTresorStateArray(NativeMethods.TresorTransactionStates(nativeReference));
			}
			
			
		}
		
		
		unsafe public virtual double Progress
		{
			
			
			get
			{
				return NativeMethods.StateRecordProgress((Garrimex.Util.StateRecordBase*)nativeReference);
			}
			
			
		}
		
		
		[return: MarshalAsAttribute(UnmanagedType.U1)]
		unsafe public virtual bool IsInState(DotNetApiInterface.Enums.TresorState state)
		{
			// Uses the typed pointer, not the base cast, like the other state queries below.
			return NativeMethods.TresorIsInState(nativeReference, state);
		}
		
		
		unsafe public virtual DotNetApiInterface.Enums.TresorState GetLastStableState()
		{
			return NativeMethods.TresorLastStableState(nativeReference);
		}
		
		
		unsafe public virtual DotNetApiInterface.Enums.TresorState GetState()
		{
			return NativeMethods.TresorGetState(nativeReference);
		}
		
		
		unsafe public virtual void StartAllTransactions()
		{
			NativeMethods.StateRecordStartAllTransactions((Garrimex.Util.StateRecordBase*)nativeReference);
		}
		
		
		unsafe public virtual void StopCurrentTransaction()
		{
			NativeMethods.StateRecordStopCurrentTransaction((Garrimex.Util.StateRecordBase*)nativeReference);
		}
		
		
		unsafe public virtual void StopAllTransactions()
		{
			NativeMethods.StateRecordStopAllTransactions((Garrimex.Util.StateRecordBase*)nativeReference);
		}
		
		
		unsafe public virtual void AddProgressProviderParentToCurrentTransaction(DotNetApiInterface.IProgressProvider pp)
		{
			// pp must be a WProgressProvider: any other implementation throws
			// InvalidCastException, and a null pp throws NullReferenceException when real() is
			// called. The same holds for the other three parent methods.
			NativeMethods.StateRecordAddProgressParentToCurrent((Garrimex.Util.StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
		}
		
		
		unsafe public virtual void AddProgressProviderParentToAllTransactions(DotNetApiInterface.IProgressProvider pp)
		{
			// Same as the current-transaction variant, but applied to all transactions of the
			// record.
			NativeMethods.StateRecordAddProgressParentToAll((Garrimex.Util.StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
		}
		
		
		unsafe public virtual void RemoveProgressProviderParentFromCurrentTransaction(DotNetApiInterface.IProgressProvider pp)
		{
			// The removal variants take the same unwrapped native pointer that the add variants
			// take.
			NativeMethods.StateRecordRemoveProgressParentFromCurrent((Garrimex.Util.StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
		}
		
		
		unsafe public virtual void RemoveProgressProviderParentFromAllTransactions(DotNetApiInterface.IProgressProvider pp)
		{
			NativeMethods.StateRecordRemoveProgressParentFromAll((Garrimex.Util.StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
		}
		
		
		[return: MarshalAsAttribute(UnmanagedType.U1)]
		unsafe public virtual bool CanCurrentTransactionRun()
		{
			// The native result is marshalled back as a one-byte boolean, as for
			// CanAllTransactionsRun.
			return NativeMethods.StateRecordCanCurrentTransactionRun((Garrimex.Util.StateRecordBase*)nativeReference);
		}
		
		
		[return: MarshalAsAttribute(UnmanagedType.U1)]
		unsafe public virtual bool CanAllTransactionsRun()
		{
			return NativeMethods.StateRecordCanAllTransactionsRun((Garrimex.Util.StateRecordBase*)nativeReference);
		}
		
		
	}
	
}
