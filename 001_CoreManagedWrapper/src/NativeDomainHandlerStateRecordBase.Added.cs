using System;
using System.Runtime.InteropServices;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using DotNetApiInterface.Path;
using Garrimex.Util;
using Microsoft.CSharp;
using System.Runtime.CompilerServices;

// Members that the classes of NativeDomainHandlerStateRecordBase.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class DomainHandlerStateRecord
	{
		public unsafe DomainHandlerStateRecord(NativeDomainHandlerStateRecord* obj) : base(obj)
		{
		}
	}
}
