/*
 * Adapts a native membership event into IStateRecord for member states. MemberStateReference only
 * stores the raw event pointer; it neither copies nor frees it. MemberStateRecord forwards each
 * member to NativeMethods. Shared operations cast the pointer to the common state-record base
 * type, member-specific queries pass it as is, and Data wraps memory at a fixed offset inside the
 * event.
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
	/// <summary>
	/// Holds the pointer only; nothing in this class releases it, so whoever supplies the pointer
	/// decides how long it stays valid.
	/// </summary>
	class MemberStateReference
	{
		unsafe public MemberStateReference(Garrimex.Util.NativeMembershipEvent* obj)
		{
			// The pointer is stored unchecked; a null pointer is accepted here and reaches the
			// native calls later.
			nativeReference = obj;
		}
		
		unsafe public Garrimex.Util.NativeMembershipEvent* nativeReference;
		
		
	}
	
	partial class MemberStateRecord: MemberStateReference, IStateRecord<DotNetApiInterface.Enums.TresorMembershipState, DotNetApiInterface.AMemberData>
	{
		
		unsafe public virtual DotNetApiInterface.AMemberData Data
		{
			
			
			get
			{
				// The data pointer lies 128 bytes past the event pointer; each read builds a new
				// WMemberData over that address.
				return new WMemberData((Garrimex.API.MemberStates.Data*)((byte*)nativeReference + 128));
			}
			
			
		}
		
		unsafe public virtual bool IsInTransaction
		{
			
			
			[return: MarshalAsAttribute(UnmanagedType.U1)]
			get
			{
				// The cast treats the event as the shared base record type that the generic
				// state-record calls expect.
				return NativeMethods.StateRecordIsInTransaction((Garrimex.Util.StateRecordBase*)nativeReference);
			}
			
			
		}
		
		unsafe public virtual DotNetApiInterface.Enums.TresorMembershipState[] TransactionStates
		{
			
			
			get
			{
				// Member transaction states are converted into a newly built managed array on
				// every read.
				return NativeMethods.ToMembershipStateArray(NativeMethods.MemberTransactionStates(nativeReference));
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
		unsafe public virtual bool IsInState(DotNetApiInterface.Enums.TresorMembershipState state)
		{
			// Member-specific calls take the event pointer without the base cast.
			return NativeMethods.MemberIsInState(nativeReference, state);
		}
		
		unsafe public virtual DotNetApiInterface.Enums.TresorMembershipState GetLastStableState()
		{
			return NativeMethods.MemberLastStableState(nativeReference);
		}
		
		unsafe public virtual DotNetApiInterface.Enums.TresorMembershipState GetState()
		{
			return NativeMethods.MemberGetState(nativeReference);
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
			// InvalidCastException, and a null pp throws NullReferenceException at real(). The
			// other three parent methods share this rule.
			NativeMethods.StateRecordAddProgressParentToCurrent((Garrimex.Util.StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
		}
		
		unsafe public virtual void AddProgressProviderParentToAllTransactions(DotNetApiInterface.IProgressProvider pp)
		{
			// Same cast and unwrap as above, attaching the parent to every transaction rather than
			// only the current one.
			NativeMethods.StateRecordAddProgressParentToAll((Garrimex.Util.StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
		}
		
		unsafe public virtual void RemoveProgressProviderParentFromCurrentTransaction(DotNetApiInterface.IProgressProvider pp)
		{
			// Removal passes the same unwrapped native pointer that the add variants pass.
			NativeMethods.StateRecordRemoveProgressParentFromCurrent((Garrimex.Util.StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
		}
		
		unsafe public virtual void RemoveProgressProviderParentFromAllTransactions(DotNetApiInterface.IProgressProvider pp)
		{
			NativeMethods.StateRecordRemoveProgressParentFromAll((Garrimex.Util.StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
		}
		
		[return: MarshalAsAttribute(UnmanagedType.U1)]
		unsafe public virtual bool CanCurrentTransactionRun()
		{
			// Returned as a one-byte boolean, as for CanAllTransactionsRun.
			return NativeMethods.StateRecordCanCurrentTransactionRun((Garrimex.Util.StateRecordBase*)nativeReference);
		}
		
		[return: MarshalAsAttribute(UnmanagedType.U1)]
		unsafe public virtual bool CanAllTransactionsRun()
		{
			return NativeMethods.StateRecordCanAllTransactionsRun((Garrimex.Util.StateRecordBase*)nativeReference);
		}
		
		
	}
	
}
