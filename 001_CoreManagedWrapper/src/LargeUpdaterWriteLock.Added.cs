using System;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
using Garrimex.Util;

// Members that the classes of LargeUpdaterWriteLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class LargeUpdaterWriteLock : DotNetApiInterface.IUpdater
	{
		public unsafe LargeUpdaterWriteLock(brp* p, DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstUpdater, DotNetApiInterface.IUpdater> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementWriteLockCount();
		}

		public virtual DotNetApiInterface.IUpdater GetObject()
		{
			return this;
		}
	}
}
