using System;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
using Garrimex.Util;

// Members that the classes of LargeConstProfileReadLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class LargeConstProfileReadLock : DotNetApiInterface.IConstRoamingProfile
	{
		public unsafe LargeConstProfileReadLock(bro* p, DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IConstRoamingProfile> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual DotNetApiInterface.IConstRoamingProfile GetObject()
		{
			return this;
		}
	}
}
