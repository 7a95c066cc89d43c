/*
 * Holds the NativeLiveLinkRecord pointer that LiveLinkStateRecord passes to Module1. The pointer
 * is only stored here, never freed.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using Garrimex.Util;

namespace CoreManagedWrapper
{
    class StateRecordHolder
    {
        public unsafe NativeLiveLinkRecord* nativeReference;
        unsafe public StateRecordHolder(NativeLiveLinkRecord* obj) {
            nativeReference = obj;
        }
    }
}
