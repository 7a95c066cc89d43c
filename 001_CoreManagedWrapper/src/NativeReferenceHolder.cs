/*
 * Stores the NativeStateRecord pointer it is given. Nothing in this class frees or copies the
 * record.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using Garrimex.Util;

namespace CoreManagedWrapper
{
    class NativeReferenceHolder
    {
        public unsafe NativeStateRecord* nativeReference;
        unsafe public NativeReferenceHolder(NativeStateRecord* obj) {
            nativeReference = obj;
        }
    }
}
