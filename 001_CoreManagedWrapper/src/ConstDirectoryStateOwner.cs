/*
 * Read-only shared owner of a directory state record; the pointer goes to DirectoryStateHandle,
 * which builds its own native object from it.
 */
using Garrimex.Util;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace CoreManagedWrapper {
    public unsafe partial class ConstDirectoryStateOwner:
        DirectoryStateHandle,
        IConstSharedOwner<IStateRecord<DirectoryState,ADirectoryData>> {
        public ConstDirectoryStateOwner(NativeDirectoryStateRef* p)
            :
            base(p) {
        }
    }

}
