/*
 * Presents native file and directory maps through the read-only map interfaces. A small base class
 * per map kind stores the native pointer, and the typed map classes derive from it.
 */
using System.Collections.Generic;
using Garrimex.Util;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace CoreManagedWrapper {
    internal unsafe class FileStateMapBase {
        /// <summary>
        /// Stored as given with no null check. Neither this class nor FileStateRecordMap frees it,
        /// so it must outlive the wrapper.
        /// </summary>
        public NativeFileMapRef* nativeReference;
        public FileStateMapBase(NativeFileMapRef* obj) {
            nativeReference = obj;
        }
    }

    internal unsafe class FileStateRecordMap:
        FileStateMapBase,
        IConstStateRecordMapWithEvent<string,IStateRecord<FileState,AFileData>> {
        public FileStateRecordMap(NativeFileMapRef* obj)
            :
            base(obj) {
        }
        public virtual uint Count {
            get;
        }
        public virtual System.Collections.Generic.IDictionary<string, IConstSharedOwner<IStateRecord<FileState,AFileData>>> Items {
            get;
        }

    }

    internal unsafe class DirectoryStateMapBase {
        /// <summary>
        /// Same rules as the file map pointer: stored unchecked and never freed by these classes.
        /// </summary>
        public NativeDirectoryMapRef* nativeReference;
        public DirectoryStateMapBase(NativeDirectoryMapRef* obj) {
            nativeReference = obj;
        }
    }

    internal unsafe class DirectoryStateRecordMap:
        DirectoryStateMapBase,
        IConstStateRecordMapWithEvent<string,IStateRecord<DirectoryState,ADirectoryData>> {
        public DirectoryStateRecordMap(NativeDirectoryMapRef* obj)
            :
            base(obj) {
        }
        public virtual uint Count {
            get;
        }
        public virtual System.Collections.Generic.IDictionary<string, IConstSharedOwner<IStateRecord<DirectoryState,ADirectoryData>>> Items {
            get;
        }
    }
}
