/*
 * Read-only shared owner of a file state record; FileStateHandle builds its own native object from
 * the pointer.
 */
using Garrimex.Util;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace CoreManagedWrapper {
    public unsafe partial class ConstFileStateOwner:
        FileStateHandle,
        IConstSharedOwner<IStateRecord<FileState,AFileData>> {
        public ConstFileStateOwner(NativeFileStateRef* p)
            :
            base(p) {
        }
    }
}
