/*
 * Builds the ControllerWrapperBase around a NativeController pointer and exposes the result as an
 * ISharedOwner of IConstController and IController.
 */
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using Garrimex.Util;

namespace CoreManagedWrapper
{
    public partial class ControllerOwner : ControllerWrapperBase, ISharedOwner<IConstController, IController>
    {
        unsafe public ControllerOwner(NativeController* p) : base(p) { }
    }
}
