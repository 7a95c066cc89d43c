using DotNetApiInterface;
using DotNetApiInterface.Enums;
using DotNetApiInterface.Path;
using Garrimex.Util;
using Microsoft.CSharp;
using System.Runtime.CompilerServices;

// Members that the classes of DomainGroupOwner.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class DomainGroupOwner
	{
		public virtual DotNetApiInterface.ILockedObject<IStateRecord<DomainGroupState, ADomainGroupData>> GetReadLock()
		{
			throw new System.NotSupportedException("DomainGroupOwner.GetReadLock: the native core gives no accessor for it");
		}
	}
}
