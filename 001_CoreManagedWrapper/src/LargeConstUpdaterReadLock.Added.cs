using System;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
using Garrimex.Util;

// Members that the classes of LargeConstUpdaterReadLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class LargeConstUpdaterReadLock : DotNetApiInterface.IConstUpdater
	{
		public unsafe LargeConstUpdaterReadLock(brq* p, DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IConstUpdater> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual DotNetApiInterface.IConstUpdater GetObject()
		{
			return this;
		}
	}
}
