using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using size_t = System.UIntPtr;

// Members that the classes of wcore3.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class EncryptedLinkStateRecord
	{
		public unsafe EncryptedLinkStateRecord(Garrimex.Util.NativeEncryptedLinkEvent* obj) : base(obj)
		{
		}

		public virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.LinkState, DotNetApiInterface.AEncryptedLinkData>> deleg)
		{
			throw new System.NotSupportedException("EncryptedLinkStateRecord.OnChanged: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.IConnection OnProgressChanged(DotNetApiInterface.TEventDelegate<double> deleg)
		{
			throw new System.NotSupportedException("EncryptedLinkStateRecord.OnProgressChanged: the native core gives no accessor for it");
		}
	}
}
