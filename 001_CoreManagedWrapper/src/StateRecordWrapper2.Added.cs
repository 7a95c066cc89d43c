using System;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using Garrimex.Util;
using Garrimex.API.UpdaterStates;

// Members that the classes of StateRecordWrapper2.cs use and do not hold.
namespace CoreManagedWrapper
{
	unsafe partial class StateRecordWrapper2
	{
		public unsafe virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<UpdaterState, AUpdaterData>> deleg)
		{
			long connection;
			return Module1.WrapConnection(Module1.StateRecord_OnChanged((Garrimex.Util.Connection*)&connection, this.nativeReference, deleg));
		}

		public unsafe virtual DotNetApiInterface.IConnection OnProgressChanged(DotNetApiInterface.TEventDelegate<double> deleg)
		{
			long connection;
			return Module1.WrapConnection(Module1.StateRecord_OnProgressChanged((Garrimex.Util.Connection*)&connection, this.nativeReference, deleg));
		}
	}
}
