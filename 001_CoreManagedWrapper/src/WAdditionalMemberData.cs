/*
 * Copies a native MemberData record into managed AAdditionalMemberData properties when
 * constructed.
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
    internal class WAdditionalMemberData : AAdditionalMemberData
	{
		public unsafe WAdditionalMemberData(Garrimex.API.MemberData * data)
		{
			// Names are read from the native strings through Module1.ReadCppString.
			this.FirstName = Module1.ReadCppString(&data->firstName);
			this.LastName = Module1.ReadCppString(&data->lastName);
			// Any nonzero native value becomes true; for example 2 gives true.
			this.HasRmsCredentials = data->hasRmsCredentials !=0 ;
		}
	}
}
