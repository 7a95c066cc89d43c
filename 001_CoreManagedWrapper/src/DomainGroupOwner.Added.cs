using DotNetApiInterface;
using DotNetApiInterface.Enums;
using DotNetApiInterface.Path;
using Garrimex.Util;
using Microsoft.CSharp;
using System.Runtime.CompilerServices;

// Members that the classes of DomainGroupOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class DomainGroupOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<DomainGroupState, ADomainGroupData>> GetReadLock()
		{
			Garrimex.Util.vf nativeLock;
			return new ReadLockedDomainGroupRecord(Module1.SharedOwner_GetReadLock(&nativeLock, this.nativeObject), this);
		}
	}
}
