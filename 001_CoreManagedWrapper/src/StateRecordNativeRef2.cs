/*
 * Holds a raw Garrimex.Util.aqu pointer in a public field that RecentsWallStateRecord reads. It
 * allocates and frees nothing.
 */
using DotNetApiInterface;
namespace CoreManagedWrapper
{
    using global::System;
    using System.Security;
    using System.Runtime.ExceptionServices;
    using System.Runtime.CompilerServices;
    internal unsafe class StateRecordNativeRef2
    {
        public Garrimex.Util.aqu* nativeReference;
        public StateRecordNativeRef2(Garrimex.Util.aqu* obj)
        {
            nativeReference = obj;
        }
    }
}
