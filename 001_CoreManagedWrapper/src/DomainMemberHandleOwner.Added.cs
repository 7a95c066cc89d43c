using DotNetApiInterface;
using DotNetApiInterface.Enums;
using DotNetApiInterface.Path;
using Garrimex.Util;
using Microsoft.CSharp;
using System.Runtime.CompilerServices;

// Members that the classes of DomainMemberHandleOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class DomainMemberHandleOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IConstDomainMemberHandler> GetReadLock()
		{
			throw new System.NotSupportedException("DomainMemberHandleOwner.GetReadLock: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.ILockedObject<IDomainMemberHandler> GetWriteLock()
		{
			throw new System.NotSupportedException("DomainMemberHandleOwner.GetWriteLock: the native core gives no accessor for it");
		}
	}
}
