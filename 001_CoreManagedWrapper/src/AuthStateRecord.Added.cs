using Enums = DotNetApiInterface.Enums;
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;

// Members that the classes of AuthStateRecord.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class AuthStateRecord
	{
		public unsafe AuthStateRecord(Garrimex.Util.NativeEventArgs* obj) : base(obj)
		{
		}

		public virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<Enums.AuthState, AAuthHandlerData>> deleg)
		{
			throw new System.NotSupportedException("AuthStateRecord.OnChanged: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.IConnection OnProgressChanged(DotNetApiInterface.TEventDelegate<double> deleg)
		{
			throw new System.NotSupportedException("AuthStateRecord.OnProgressChanged: the native core gives no accessor for it");
		}
	}
}
