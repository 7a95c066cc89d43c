using System;
using System.Collections.Generic;
using DotNetApiInterface.Enums;
using ZenlavoModel;
using DotNetApiInterface;
using WinGuiV4.ZenlavoModel;
using WinGuiV4.Interfaces;
using WinGuiV4.Utilities;

namespace WinGuiV4.GuiModel
{
    public class FakeOldTresorModel : OldTresorModel
    {
        /// <summary>
        /// Each model gets its own new FakeTresorTransactions, so fake data sources are never
        /// shared between models.
        /// </summary>
        public FakeOldTresorModel(UserSpecificObjects currentUser, IRuntimeId id)
            : base(new FakeTresorTransactions(), currentUser, id)
        {

        }
    }

    public class FakeTresorTransactions : ITresorTransactions
    {
        public ISharedOwner<IConstTresor, ITresor> GetOwnedData()
        {
            // Each call builds a new FakeConstTresor and a new FakeTresor, so the read and write
            // sides are separate objects with different runtime ids. Nothing written through one
            // side is seen through the other or by later calls.
            return new FakeSharedOwner<IConstTresor, ITresor> (new FakeConstTresor(), new FakeTresor());
        }

        public void Dispose()
        {
        }

        public IGarrimexError RefreshTresorMetadata(IProgressProvider pp)
        {
            return WinZenlavoError.CreateNoError();
        }

        public IGarrimexError Refresh(IProgressProvider icp)
        {
            return WinZenlavoError.CreateNoError();
        }

        public IGarrimexError RefreshRmsUserStates(IProgressProvider icp)
        {
            return WinZenlavoError.CreateNoError();
        }

        public IGarrimexError StartMigration(IProgressProvider icp, IUserHandlerTransactions userHandler)
        {
            // Migration is refused with an unknown error whatever progress provider or user
            // handler is passed, so callers always reach their failure path.
            return WinZenlavoError.CreateUnknownError("nem akarok migralodni, mert hamis vagyok");
        }

    }

    /// <summary>
    /// Takes all of its behavior from FakeTresor and serves as the read-side object in
    /// GetOwnedData.
    /// </summary>
    public class FakeConstTresor : FakeTresor
    {
    }

    public class FakeTresor : ITresor, IConstTresor
    {
        /// <summary>
        /// Set once per instance, so GetTresorId returns the same id on every call for this tresor.
        /// </summary>
        IRuntimeId id;
        public FakeTresor()
        {
            id = new Utilities.Dummies.DummyRuntimeId();
        }
        public IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.TresorState, DotNetApiInterface.ATresorData>> GetStateRecord()
        {
            // Each call wraps a new FakeTresorData with a new dummy id and random URI, so repeated
            // calls give different data objects, while the state stays READY.
            return new FakeConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.TresorState, DotNetApiInterface.ATresorData>>(
                new FakeStateRecord<DotNetApiInterface.Enums.TresorState, DotNetApiInterface.ATresorData>(new FakeTresorData(), DotNetApiInterface.Enums.TresorState.READY)
            );
        }

        public Dictionary<string, AUserData> GetReadyUserList()
        {
            // A new dictionary is built on each call. Its single key matches the email set in
            // FakeUserData, and the one entry agrees with GetReadyUserListCount returning 1.
            return new Dictionary<string, AUserData>
            {
                { "test.user@mail.example", new FakeUserData() }
            };
        }

        public uint GetReadyUserListCount()
        {
            return 1;
        }

        public PermissionType GetMyPermission()
        {
            return PermissionType.Owner;
        }

        public AUserData GetTresorOwner()
        {
            // Each call creates a new owner object with its own runtime id, so owners from
            // separate calls are different records.
            return new FakeUserData();
        }

        public IRuntimeId GetTresorId()
        {
            return id;
        }

        public IConnection OnReadyUserListChanged(TEventDelegate<IConstTresor> deleg)
        {
            // No subscription is made, so the delegate is never invoked, and the caller receives
            // null.
            return null;
        }
    }

    public class FakeUserData : AUserData
    {
        IRuntimeId id;
        public FakeUserData() : base()
        {
            CurrentPermission = PermissionType.Owner;
            HasRmsCredentials = true;
            id = new Utilities.Dummies.DummyRuntimeId();
            // RecordID and the private field hold the same dummy id.
            RecordID = id;
            UserEmail = "test.user@mail.example";
        }
    }

    public class FakeSharedOwner<RT, WT> : ISharedOwner<RT, WT>
    {
        readonly RT myRt;
        readonly WT myWt;
        /// <summary>
        /// Holds both objects for the owner's lifetime, so every lock hands out these same
        /// instances.
        /// </summary>
        public FakeSharedOwner(RT myR, WT myW)
        {
            myRt = myR;
            myWt = myW;
        }
        public ILockedObject<RT> GetReadLock()
        {
            // These lock objects do nothing on Dispose, so any number of read and write locks can
            // be held at once without blocking.
            return new FakeLockedObject<RT>(myRt);
        }

        public ILockedObject<WT> GetWriteLock()
        {
            return new FakeLockedObject<WT>(myWt);
        }

        public void Dispose()
        {
        }
    }

    public class FakeLockedObject<IT> : ILockedObject<IT>
    {
        readonly IT Object;
        public FakeLockedObject(IT newobj)
        {
            Object = newobj;
        }
        public IT GetObject()
        {
            return Object;
        }

        public void Dispose()
        {
        }
    }

    public class FakeConstSharedOwner<RLT> : IConstSharedOwner<RLT>
    {
        RLT Object;
        public FakeConstSharedOwner(RLT obj)
        {
            Object = obj;
        }

        public ILockedObject<RLT> GetReadLock()
        {
            return new FakeLockedObject<RLT>(Object);
        }

        public void Dispose()
        {
        }
    }

    public class FakeStateRecord<Sta, Dat> : IStateRecord<Sta, Dat>
    {
        public Dat Data { get; }

        public bool IsInTransaction { get; }

        public Sta[] TransactionStates { get; }

        /// <summary>
        /// The only state this record ever reports. It is set once in the constructor.
        /// </summary>
        Sta foreverInState;

        public double Progress { get; }

        public FakeStateRecord(Dat data, Sta foreverState)
        {
            Data = data;
            IsInTransaction = false;
            Progress = 0;
            // An empty array means there are no pending transactions, which matches
            // IsInTransaction being false.
            TransactionStates = new Sta[0];
            foreverInState = foreverState;
        }

        public bool IsInState(Sta state)
        {
            // Compares with the state's Equals. For a record built with TresorState.READY, only
            // READY returns true.
            return state.Equals(foreverInState);
        }

        public Sta GetState()
        {
            return foreverInState;
        }

        public Sta GetLastStableState()
        {
            return foreverInState;
        }

        public void StartAllTransactions()
        {
        }

        public void StopCurrentTransaction()
        {
        }

        public void StopAllTransactions()
        {
        }

        public void AddProgressProviderParentToCurrentTransaction(IProgressProvider pp)
        {
        }

        public void AddProgressProviderParentToAllTransactions(IProgressProvider pp)
        {
        }

        public void RemoveProgressProviderParentFromCurrentTransaction(IProgressProvider pp)
        {
        }

        public void RemoveProgressProviderParentFromAllTransactions(IProgressProvider pp)
        {
        }

        /// <summary>
        /// Both transaction checks report true, although the transaction methods above do nothing.
        /// </summary>
        public bool CanCurrentTransactionRun()
        {
            return true;
        }

        public bool CanAllTransactionsRun()
        {
            return true;
        }

        public IConnection OnProgressChanged(TEventDelegate<double> deleg)
        {
            return null;
        }

        public IConnection OnChanged(TEventDelegate<IStateRecord<Sta, Dat>> deleg)
        {
            return null;
        }
    }

    public class FakeConnection : IConnection
    {
        public void Dispose()
        {
        }

        public void Disconnect()
        {
        }

        public void DelayedDisconnect()
        {
        }

        /// <summary>
        /// Always reports connected, and Disconnect and DelayedDisconnect do not change this.
        /// </summary>
        public bool IsConnected()
        {
            return true;
        }
    }

    public class FakeTresorData : ATresorData
    {
        public FakeTresorData() :base()
        {
            Alias = "Tresor to migrate";
            Id = new Utilities.Dummies.DummyRuntimeId();
            MyPermission = PermissionType.Owner;
            Name = "Tresor to migrate";
            RmsState = TresorDrmStates.NotRMS;
            TresorSize = (ulong)400000;
            TresorType = SpecialTresorType.legacy;
            // A fixed prefix is joined to a random folder path of length argument 8, so each
            // FakeTresorData gets a different URI.
            TresorURI = "F4K3" + Utilities.Dummies.GetRandomFolderPath(8);
        }
    }
}
