/*
 * State record that pairs a current state and its data with transaction control. It reports
 * transaction states and progress, starts or stops transactions, and attaches or detaches progress
 * providers on the current transaction or on all of them. It also raises events when progress or
 * the record changes.
 */
using System;

namespace DotNetApiInterface
{
    public interface IStateRecord<State, DataType> : ICoreObjectReference
    {
        DataType Data
        {
            get;
        }

        bool IsInTransaction
        {
            get;
        }

        State[] TransactionStates
        {
            get;
        }

        double Progress
        {
            get;
        }

        bool IsInState(State state);
        State GetState();
        State GetLastStableState();

        void StartAllTransactions();

        void StopCurrentTransaction();

        void StopAllTransactions();

        void AddProgressProviderParentToCurrentTransaction(IProgressProvider pp);

        void AddProgressProviderParentToAllTransactions(IProgressProvider pp);

        void RemoveProgressProviderParentFromCurrentTransaction(IProgressProvider pp);

        void RemoveProgressProviderParentFromAllTransactions(IProgressProvider pp);

        bool CanCurrentTransactionRun();

        bool CanAllTransactionsRun();

        IConnection OnProgressChanged(TEventDelegate<double> deleg);

        /// <summary>
        /// The change callback receives the record itself, so a handler can read the new state and
        /// data from its argument.
        /// </summary>
        IConnection OnChanged(TEventDelegate<IStateRecord<State, DataType>> deleg);
    }
}
