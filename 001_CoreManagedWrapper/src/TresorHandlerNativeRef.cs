/*
 * Holds a raw Garrimex.API.ATresorHandler pointer in a public field set by the constructor. The
 * class neither allocates nor releases what the pointer refers to.
 */
using DotNetApiInterface;
namespace CoreManagedWrapper
{
    using global::System;
    using System.Security;
    using System.Runtime.ExceptionServices;
    using System.Runtime.CompilerServices;
    internal unsafe class TresorHandlerNativeRef
    {
        public Garrimex.API.ATresorHandler* nativeReference;
        public TresorHandlerNativeRef(Garrimex.API.ATresorHandler* obj)
        {
            nativeReference = obj;
        }
    }
}
