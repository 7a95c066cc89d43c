using System;
using System.Collections.Generic;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using Xunit;

namespace Zenlavo.Tests
{
    public class ApiInterfaceTests
    {
        class CoreError : AGarrimexError
        {
            public CoreError(GarrimexErrorCode code) : base(code) { }
        }

        [Fact]
        public void GarrimexErrorIsAnErrorUnlessItsCodeIsNoError()
        {
            Assert.False(new CoreError(GarrimexErrorCode.NoError).IsError);

            Action fail = () => throw new CoreError(GarrimexErrorCode.UnknownError);
            IGarrimexError caught = Assert.ThrowsAny<IGarrimexError>(fail);
            Assert.True(caught.IsError);
            Assert.Equal(GarrimexErrorCode.UnknownError, caught.ErrorCode);
        }

        // A core object held by the test: its locks and owner write down when they are released.
        class Owner : ISharedOwner<string, List<string>>
        {
            public readonly List<string> Log = new List<string>();
            readonly List<string> data = new List<string> { "a" };

            class Lock<T> : ILockedObject<T>
            {
                readonly T obj; readonly List<string> log; readonly string name;
                public Lock(T obj, List<string> log, string name) { this.obj = obj; this.log = log; this.name = name; }
                public T GetObject() { log.Add(name + " taken"); return obj; }
                public void Dispose() { log.Add(name + " released"); }
            }

            public ILockedObject<string> GetReadLock() { return new Lock<string>(string.Join(",", data), Log, "read"); }
            public ILockedObject<List<string>> GetWriteLock() { return new Lock<List<string>>(data, Log, "write"); }
            public void Dispose() { Log.Add("owner released"); }
        }

        class Bridge : ITransactionBridge<string, List<string>>
        {
            public readonly Owner Owner = new Owner();
            public ISharedOwner<string, List<string>> GetOwnedData() { return Owner; }
            public void Dispose() { }
        }

        [Fact]
        public void TransactionBridgeActionsReleaseTheLockAndTheOwnerAfterUse()
        {
            var bridge = new Bridge();

            bridge.WriteLockAction(wl => wl.Add("b"));
            string read = bridge.ReadLockAction(rl => rl);

            Assert.Equal("a,b", read);
            Assert.Equal(new[] { "write taken", "write released", "owner released", "read taken", "read released", "owner released" }, bridge.Owner.Log);
        }
    }
}
