/*
 * Fills managed ASessionSentinelData from a native session-state record.
 */
using System.Runtime.ExceptionServices;

using DotNetApiInterface;
using DotNetApiInterface.Enums;
using DotNetApiInterface.Exceptions;
using DotNetApiInterface.TresorClasses;
using DotNetApiInterface.TresorClasses.SessionSentinel;

using CoreNativeWrapper;
using Garrimex;
using Garrimex.API;
using Util;
using API;
using NotificationSystems;
using unbounded_allocator_interface;
using std;
using uint128_lib;




namespace CoreManagedWrapper
{
    internal class WSessionSentinelData : ASessionSentinelData
	{
		public unsafe WSessionSentinelData(Garrimex.API.SessionStates.Data * data)
		{
			// Taken from Module1.needsAdmin on the whole record rather than from a single field.
			this.HasAdminSession = Module1.needsAdmin(data);
			// The admin session timeout becomes a managed DateTime through the native-to-managed
			// converter.
			this.HasAdminSessionUntil = CoreNativeWrapper.NativeConverters.NativeToManagedConverter.ToDateTime(&data->adminSessionTimeout);
		}
	}
}
