using DotNetApiInterface;
using DotNetApiInterface.Enums;
using DotNetApiInterface.Path;
using Garrimex.Util;
using Microsoft.CSharp;
using System.Runtime.CompilerServices;

// Members that the classes of DomainHandleOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class DomainHandleOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IConstDomainHandler> GetReadLock()
		{
			throw new System.NotSupportedException("DomainHandleOwner.GetReadLock: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.ILockedObject<IDomainHandler> GetWriteLock()
		{
			throw new System.NotSupportedException("DomainHandleOwner.GetWriteLock: the native core gives no accessor for it");
		}
	}
}
