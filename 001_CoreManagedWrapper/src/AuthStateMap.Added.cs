using Garrimex.Util;

// Members that the classes of AuthStateMap.cs use and do not hold.
namespace CoreManagedWrapper
{
	using System.Collections.Generic;
	using DotNetApiInterface;
	partial class AuthStateMap
	{
		public unsafe AuthStateMap(NativeAuthStateMap *obj) : base(obj)
		{
			this.Items = Module1.StateRecordMap_Items<IRuntimeId, DotNetApiInterface.IConstSharedOwner<IStateRecord<DotNetApiInterface.Enums.AuthState, AAuthHandlerData>>>(obj);
			this.Count = (uint)this.Items.Count;
		}
	}
}
