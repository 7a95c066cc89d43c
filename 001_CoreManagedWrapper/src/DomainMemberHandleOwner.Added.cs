using DotNetApiInterface;
using DotNetApiInterface.Enums;
using DotNetApiInterface.Path;
using Garrimex.Util;
using Microsoft.CSharp;
using System.Runtime.CompilerServices;

// Members that the classes of DomainMemberHandleOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class DomainMemberHandleOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IConstDomainMemberHandler> GetReadLock()
		{
			Garrimex.Util.vh nativeLock;
			return new ReadLockedConstDomainMemberHandler(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}

		public virtual DotNetApiInterface.ILockedObject<IDomainMemberHandler> GetWriteLock()
		{
			Garrimex.Util.vg nativeLock;
			return new WriteLockedDomainMemberHandler(Module1.SharedOwner_GetWriteLock(&nativeLock, this.nativeObject), this);
		}
	}
}
