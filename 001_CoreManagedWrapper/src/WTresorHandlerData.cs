/*
 * Concrete ATresorHandlerData type whose constructor takes a TresorHandlerStates.Data pointer.
 * Creating one runs only the base type's parameterless constructor.
 */
using DotNetApiInterface;
namespace CoreManagedWrapper
{
    using global::System;
    using System.Security;
    using System.Runtime.ExceptionServices;
    using System.Runtime.CompilerServices;
    internal unsafe class WTresorHandlerData : DotNetApiInterface.ATresorHandlerData
    {
        public WTresorHandlerData(Garrimex.API.TresorHandlerStates.Data* data)
        {
        }
    }
}
