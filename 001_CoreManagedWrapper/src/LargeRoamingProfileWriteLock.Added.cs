using System;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
using Garrimex.Util;

// Members that the classes of LargeRoamingProfileWriteLock.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class LargeRoamingProfileWriteLock : DotNetApiInterface.IRoamingProfile
	{
		public unsafe LargeRoamingProfileWriteLock(brn* p, DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstRoamingProfile, DotNetApiInterface.IRoamingProfile> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementWriteLockCount();
		}

		public virtual DotNetApiInterface.IRoamingProfile GetObject()
		{
			return this;
		}
	}
}
