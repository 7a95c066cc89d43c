#pragma warning disable 1591

using Enums = DotNetApiInterface.Enums;
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
namespace CoreManagedWrapper
{
/// <summary>
/// C++: Util::StateRecord<Enums::AuthState, AAuthHandlerData, Util::Unique<AAuthHandler> >_Wrapper
/// </summary>
internal unsafe partial class AuthStateRecord : StateRecordHolder2, IStateRecord<Enums.AuthState, AAuthHandlerData>
{
  /// <summary>
  /// The data object belongeging to the current state<br></br>
  /// <br></br>
  /// C++: <see cref="Garrimex::Util::StateRecord<Enums::AuthState, AAuthHandlerData, Util::Unique<AAuthHandler> >::get_Data" />
  /// </summary>
  public unsafe virtual AAuthHandlerData Data
  {
    get
    {
      // Each read builds a new WAuthHandlerData over the address 128 bytes past nativeReference.
      // Two reads therefore never return the same wrapper object.
      return new WAuthHandlerData((Garrimex.API.AuthStates.Data*)((byte*)nativeReference + 128));
    }
  }
  
  /// <summary>
  /// Returns if a transaction has been started and not yet finished<br></br>
  /// <br></br>
  /// C++: <see cref="Garrimex::Util::StateRecord<Enums::AuthState, AAuthHandlerData, Util::Unique<AAuthHandler> >::IsInTransaction" />
  /// </summary>
  public unsafe virtual bool IsInTransaction
  {
    [return: MarshalAs(UnmanagedType.U1)]
    get
    {
      // nativeReference, the NativeEventArgs pointer kept by StateRecordHolder2, is reinterpreted
      // as StateRecordBase* here and in the other forwarding members. None of them checks it for
      // null, so the record must hold a valid pointer before any member is used.
      return Module1.knj((Garrimex.Util.StateRecordBase*)nativeReference);
    }
    
  }
  
  /// <summary>
  /// Returns the current states which were already gone<br></br>
  /// through with no errors during the current transaction<br></br>
  /// <br></br>
  /// C++: <see cref="Garrimex::Util::StateRecord<Enums::AuthState, AAuthHandlerData, Util::Unique<AAuthHandler> >::TransactionStates" />
  /// </summary>
  public unsafe virtual Enums.AuthState[] TransactionStates
  {
    get
    {
      // Unlike the StateRecordBase calls, this passes nativeReference without a cast, as
      // IsInState, GetState and GetLastStableState also do.
      return Module1.jmj(Module1.mwh(nativeReference));
    }
  }
  
  /// <summary>
  /// Returns the progress of the transaction<br></br>
  /// <br></br>
  /// C++: <see cref="Garrimex::Util::StateRecord<Enums::AuthState, AAuthHandlerData, Util::Unique<AAuthHandler> >::Progress" />
  /// </summary>
  public unsafe virtual double Progress
  {
    get
    {
      return Module1.knk((Garrimex.Util.StateRecordBase*)nativeReference);
    }
  }
  
  /// <summary>
  /// Returns if the object is in a specific state<br></br>
  /// <br></br>
  /// 
  /// Parameters:<br></br>
  /// <ul>
  /// <li>state The state in query.</li>
  /// </ul>
  /// <br></br>
  /// C++: <see cref="Garrimex::Util::StateRecord<Enums::AuthState, AAuthHandlerData, Util::Unique<AAuthHandler> >::IsInState" />
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  public unsafe virtual bool IsInState(Enums.AuthState state)
  {
    return Module1.mwg(nativeReference, state);
  }
  
  /// <summary>
  /// Returns the last stable state<br></br>
  /// <br></br>
  /// C++: <see cref="Garrimex::Util::StateRecord<Enums::AuthState, AAuthHandlerData, Util::Unique<AAuthHandler> >::GetLastStableState" />
  /// </summary>
  public unsafe virtual Enums.AuthState GetLastStableState()
  {
    return Module1.mwe(nativeReference);
  }
  
  /// <summary>
  /// Returns the state we are currently in<br></br>
  /// <br></br>
  /// C++: <see cref="Garrimex::Util::StateRecord<Enums::AuthState, AAuthHandlerData, Util::Unique<AAuthHandler> >::GetState" />
  /// </summary>
  public unsafe virtual Enums.AuthState GetState()
  {
    return Module1.mwf(nativeReference);
  }
  
  /// <summary>
  /// Starts the current transaction and all transactions belonging to it<br></br>
  /// <br></br>
  /// C++: <see cref="Garrimex::Util::StateRecord<Enums::AuthState, AAuthHandlerData, Util::Unique<AAuthHandler> >::StartAllTransactions" />
  /// </summary>
  public unsafe virtual void StartAllTransactions()
  {
    // The start and stop members only forward to Module1. This wrapper keeps no transaction state
    // of its own.
    Module1.knl((Garrimex.Util.StateRecordBase*)nativeReference);
  }
  
  /// <summary>
  /// Stops the current transaction<br></br>
  /// <br></br>
  /// C++: <see cref="Garrimex::Util::StateRecord<Enums::AuthState, AAuthHandlerData, Util::Unique<AAuthHandler> >::StopCurrentTransaction" />
  /// </summary>
  public unsafe virtual void StopCurrentTransaction()
  {
    Module1.knm((Garrimex.Util.StateRecordBase*)nativeReference);
  }
  
  /// <summary>
  /// Stops the current and all sub subransactions<br></br>
  /// <br></br>
  /// C++: <see cref="Garrimex::Util::StateRecord<Enums::AuthState, AAuthHandlerData, Util::Unique<AAuthHandler> >::StopAllTransactions" />
  /// </summary>
  public unsafe virtual void StopAllTransactions()
  {
    Module1.knn((Garrimex.Util.StateRecordBase*)nativeReference);
  }
  
  /// <summary>
  /// Adds the progress provider object as parent of the current transaction<br></br>
  /// <br></br>
  /// 
  /// Parameters:<br></br>
  /// <ul>
  /// <li>pp The object to add.</li>
  /// </ul>
  /// 
  /// <br></br>
  /// C++: <see cref="Garrimex::Util::StateRecord<Enums::AuthState, AAuthHandlerData, Util::Unique<AAuthHandler> >::AddProgressProviderParentToCurrentTransaction" />
  /// </summary>
  public unsafe virtual void AddProgressProviderParentToCurrentTransaction(IProgressProvider pp)
  {
    // pp must be a WProgressProvider. Any other IProgressProvider throws InvalidCastException, and
    // a null pp passes the cast but throws NullReferenceException at real().
    Module1.kno((Garrimex.Util.StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
  }
  
  /// <summary>
  /// Same as StateRecord::AddProgressProviderParentToCurrentTransaction but adds the object to all <br></br>
  /// transactions<br></br>
  /// <br></br>
  /// C++: <see cref="Garrimex::Util::StateRecord<Enums::AuthState, AAuthHandlerData, Util::Unique<AAuthHandler> >::AddProgressProviderParentToAllTransactions" />
  /// </summary>
  public unsafe virtual void AddProgressProviderParentToAllTransactions(IProgressProvider pp)
  {
    // The same rule applies: pp must be a non-null WProgressProvider.
    Module1.knp((Garrimex.Util.StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
  }
  
  /// <summary>
  /// Removes a object from the current transaction that was added using<br></br>
  /// StateRecord::AddProgressProviderParentToCurrentTransaction<br></br>
  /// <br></br>
  /// C++: <see cref="Garrimex::Util::StateRecord<Enums::AuthState, AAuthHandlerData, Util::Unique<AAuthHandler> >::RemoveProgressProviderParentFromCurrentTransaction" />
  /// </summary>
  public unsafe virtual void RemoveProgressProviderParentFromCurrentTransaction(IProgressProvider pp)
  {
    // pp must be the same kind of object that was added, a non-null WProgressProvider, or the cast
    // or real() throws first.
    Module1.knq((Garrimex.Util.StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
  }
  
  /// <summary>
  /// Removes an object from all tranactions<br></br>
  /// <br></br>
  /// C++: <see cref="Garrimex::Util::StateRecord<Enums::AuthState, AAuthHandlerData, Util::Unique<AAuthHandler> >::RemoveProgressProviderParentFromAllTransactions" />
  /// </summary>
  public unsafe virtual void RemoveProgressProviderParentFromAllTransactions(IProgressProvider pp)
  {
    // The same cast and null rule as the other progress provider members applies here.
    Module1.knr((Garrimex.Util.StateRecordBase*)nativeReference, ((WProgressProvider)pp).real());
  }
  
  /// <summary>
  /// Returns it the current state can run<br></br>
  /// <br></br>
  /// <br></br>
  /// 
  /// Returns:<br></br>
  /// True if the state can run, false otherwise<br></br>
  /// C++: <see cref="Garrimex::Util::StateRecord<Enums::AuthState, AAuthHandlerData, Util::Unique<AAuthHandler> >::CanCurrentTransactionRun" />
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  public unsafe virtual bool CanCurrentTransactionRun()
  {
    return Module1.kns((Garrimex.Util.StateRecordBase*)nativeReference);
  }
  
  /// <summary>
  /// Returns it the current and all sub states can run<br></br>
  /// <br></br>
  /// <br></br>
  /// 
  /// Returns:<br></br>
  /// True if the state can run, false otherwise<br></br>
  /// C++: <see cref="Garrimex::Util::StateRecord<Enums::AuthState, AAuthHandlerData, Util::Unique<AAuthHandler> >::CanAllTransactionsRun" />
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  public unsafe virtual bool CanAllTransactionsRun()
  {
    return Module1.knt((Garrimex.Util.StateRecordBase*)nativeReference);
  }
}
}
