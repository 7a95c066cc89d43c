using DotNetApiInterface;
using DotNetApiInterface.Enums;
using DotNetApiInterface.Path;
using Garrimex.Util;
using Microsoft.CSharp;
using System.Runtime.CompilerServices;

// Members that the classes of DomainHandleOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class DomainHandleOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IConstDomainHandler> GetReadLock()
		{
			Garrimex.Util.vj nativeLock;
			return new ReadLockedConstDomainHandler(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}

		public virtual DotNetApiInterface.ILockedObject<IDomainHandler> GetWriteLock()
		{
			Garrimex.Util.vi nativeLock;
			return new WriteLockedDomainHandler(Module1.SharedOwner_GetWriteLock(&nativeLock, this.nativeObject), this);
		}
	}
}
