/*
 * Read-only shared owner of a session state record; SessionStateHandle builds its own native
 * object from the pointer.
 */
using Garrimex.Util;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace CoreManagedWrapper {
    public unsafe partial class ConstSessionStateOwner:
        SessionStateHandle,
        IConstSharedOwner<IStateRecord<SessionState,ASessionSentinelData>> {
        public ConstSessionStateOwner(NativeSessionStateRef* p)
            :
            base(p) {
        }
    }

}
