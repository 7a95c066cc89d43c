using System;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using Garrimex.Util;
using Garrimex.API.UpdaterStates;

// Members that the classes of StateRecordWrapper2.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class StateRecordWrapper2
	{
		public virtual DotNetApiInterface.IConnection OnChanged(DotNetApiInterface.TEventDelegate<DotNetApiInterface.IStateRecord<UpdaterState, AUpdaterData>> deleg)
		{
			throw new System.NotSupportedException("StateRecordWrapper2.OnChanged: the native core gives no accessor for it");
		}

		public virtual DotNetApiInterface.IConnection OnProgressChanged(DotNetApiInterface.TEventDelegate<double> deleg)
		{
			throw new System.NotSupportedException("StateRecordWrapper2.OnProgressChanged: the native core gives no accessor for it");
		}
	}
}
