/*
 * Wraps native objects in managed classes and copies native state records into managed data
 * objects. Each Native* class owns one native pointer. Its constructor has CloneNative allocate a
 * block through Module1.@new and fill it from the given pointer, then registers the object with
 * IncrementUnmanagedCount and keeps the returned number in objNum. IsNull and real guard every
 * later use of that pointer, and the W* and *TransactionBridge subclasses attach the interfaces.
 * Dispose and the finalizer both go through Dispose(bool), which may save a stack trace keyed by
 * objNum and then calls forceDispose. The W*Data classes read every field out of a native struct
 * once, in their constructors.
 */
using System;
using System.Collections.Generic;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace CoreManagedWrapper
{
    using static Converters;

    public unsafe partial class NativeConnection : IDisposable
    {
        /// <summary>
        /// Set only by CloneNative to whatever the Module1 call returns; it stays null when the
        /// allocation returned null, and in that case real() throws.
        /// </summary>
        protected unsafe Garrimex.Util.Connection* nativeObject;
        /// <summary>
        /// Number returned by IncrementUnmanagedCount and used as the key for SaveStackTraceToFile;
        /// it stays 0 if CloneNative throws before registration.
        /// </summary>
        protected long objNum;
        /// <summary>
        /// Tests only the pointer itself; unlike NativeCloudBrowser and the classes after it, no
        /// Module1 check is added here.
        /// </summary>
        public unsafe bool IsNull()
        {
            var currentObject = nativeObject;
            if (currentObject == null)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Gives callers the pointer or throws, so a call on an empty wrapper fails in managed code
        /// instead of passing null into Module1.
        /// </summary>
        public unsafe Garrimex.Util.Connection* real()
        {
            var currentObject = nativeObject;
            if (currentObject == null)
            {
                throw new NullReferenceException();
            }
            return currentObject;
        }
    }

    partial class NativeConnection
    {
        /// <summary>
        /// Runs only if Dispose() was never called, because Dispose suppresses finalization; false
        /// selects FinalizeNative.
        /// </summary>
        ~NativeConnection()
        {
            Dispose(false);
        }
    }

    partial class NativeConnection
    {
        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization after Dispose(true) keeps the finalizer from running
            // forceDispose a second time for the same object.
            System.GC.SuppressFinalize(this);
        }
        /// <summary>
        /// true comes from Dispose() and routes to DisposeNative, false comes from the finalizer
        /// and routes to FinalizeNative; here both bodies match, so the flag only chooses which
        /// method runs.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DisposeNative();
            }
            else
                FinalizeNative();
        }

        private void FinalizeNative()
        {
            // A trace file is written only when nnb() returns true and saveStackTrace has the
            // Finalization flag; objNum links the file to this instance.
            if (nnb() && saveStackTrace.HasFlag(StackTraceInterest.Finalization))
            {
                SaveStackTraceToFile(objNum);
            }
            // Runs whether or not a trace was saved.
            forceDispose();
        }

        private void DisposeNative()
        {
            if (nnb() && saveStackTrace.HasFlag(StackTraceInterest.Finalization))
            {
                SaveStackTraceToFile(objNum);
            }
            forceDispose();
        }
    }

    partial class NativeConnection
    {
        /// <summary>
        /// Allocates a new block and fills it from createFrom; the try/finally frees the block if
        /// the Module1 call throws.
        /// </summary>
        protected unsafe void CloneNative(Garrimex.Util.Connection* createFrom)
        {
            // The size passed to @new is passed again to delete below; the two must stay equal if
            // this changes.
            var allocated = (Garrimex.Util.Connection*)Module1.@new(4);
            // Both branches set this to true, so it stays false only when mpq throws partway.
            bool returnSuccess = false;
            try
            {
                if (allocated != null) {
                    // Stores mpq's return value, not allocated itself.
                    nativeObject = Module1.mpq(allocated, createFrom);
                    returnSuccess = true;
                } else {
                    // A null allocation leaves the wrapper empty without throwing: IsNull returns
                    // true and real() throws on first use.
                    nativeObject = null;
                    returnSuccess = true;
                }
            }
            finally
            {
                // Only reached with false when mpq threw; the block is released and the exception
                // still propagates to the constructor.
                if (!returnSuccess)
                {
                    Module1.delete(allocated, 4);
                }
            }
        }
    }

    public unsafe partial class NativeConnection : IDisposable
    {
        public unsafe NativeConnection(Garrimex.Util.Connection* createFrom)
        {
            // Fields are reset before the clone so a throw inside CloneNative leaves a null
            // pointer and objNum 0.
            nativeObject = null; 
            objNum = 0;
            CloneNative(createFrom);
            // Registration happens only after CloneNative returns, so a failed clone is never
            // counted.
            objNum = IncrementUnmanagedCount(this, nnb());
        }
    }
    internal unsafe partial class WConnection : NativeConnection, IConnection
    {
        /// <summary>
        /// The base constructor allocates its own block through CloneNative and keeps mpq's result
        /// in nativeObject.
        /// </summary>
        public unsafe WConnection(Garrimex.Util.Connection* connection) : base(connection)
        {
        }
        public virtual unsafe void Disconnect()
        {
            // real() throws NullReferenceException first if the wrapper is empty, so mpr never
            // receives null.
            var connection = real();
            Module1.mpr(connection);
        }
    }
    public unsafe partial class NativeProgressProvider : IDisposable
    {
        /// <summary>
        /// Filled by CloneNative from osy's result; null after a failed allocation.
        /// </summary>
        protected unsafe Garrimex.Util.ProgressProvider* nativeObject;
        /// <summary>
        /// Registration number from IncrementUnmanagedCount, used for stack-trace files.
        /// </summary>
        protected long objNum;
        /// <summary>
        /// Reports only a null pointer; no Module1 check is involved.
        /// </summary>
        public unsafe bool IsNull()
        {
            var currentObject = nativeObject;
            if (currentObject == null)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Throws on a null pointer so callers cannot reach Module1 with null.
        /// </summary>
        public unsafe Garrimex.Util.ProgressProvider* real()
        {
            var currentObject = nativeObject;
            if (currentObject == null)
            {
                throw new NullReferenceException();
            }
            return currentObject;
        }
    }

    partial class NativeProgressProvider
    {
        /// <summary>
        /// Runs only when Dispose() was skipped; routes to FinalizeNative.
        /// </summary>
        ~NativeProgressProvider()
        {
            Dispose(false);
        }
    }

    partial class NativeProgressProvider
    {
        public void Dispose()
        {
            Dispose(true);
            // Keeps the finalizer from calling forceDispose again after explicit disposal.
            System.GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DisposeNative();
            }
            else
                FinalizeNative();
        }

        private void FinalizeNative()
        {
            // Saves a trace keyed by objNum only when nna() is true and the Finalization flag is
            // set.
            if (nna() && saveStackTrace.HasFlag(StackTraceInterest.Finalization))
            {
                SaveStackTraceToFile(objNum);
            }
            forceDispose();
        }

        private void DisposeNative()
        {
            if (nna() && saveStackTrace.HasFlag(StackTraceInterest.Finalization))
            {
                SaveStackTraceToFile(objNum);
            }
            forceDispose();
        }

    }

    partial class NativeProgressProvider
    {
        protected unsafe void CloneNative(Garrimex.Util.ProgressProvider* createFrom)
        {
            var allocated = (Garrimex.Util.ProgressProvider*)Module1.@new(28);
            bool returnSuccess = false;
            try
            {
                if (allocated != null) {
                    nativeObject = Module1.osy(allocated, createFrom);
                    returnSuccess = true;
                } else {
                    nativeObject = null;
                    returnSuccess = true;
                }
            }
            finally
            {
                // Frees the block only if osy threw; the exception still propagates.
                if (!returnSuccess)
                {
                    Module1.delete(allocated, 28);
                }
            }
        }
    }

    public unsafe partial class NativeProgressProvider : IDisposable
    {
        public unsafe NativeProgressProvider(Garrimex.Util.ProgressProvider* createFrom)
        {
            nativeObject = null; 
            objNum = 0;
            CloneNative(createFrom);
            // Counted only after a successful CloneNative; nna() is the second argument.
            objNum = IncrementUnmanagedCount(this, nna());
        }
    }
    internal unsafe partial class WProgressProvider : NativeProgressProvider, IProgressProvider
    {
        /// <summary>
        /// Adds IProgressProvider on top of the base wrapper and adds no members of its own.
        /// </summary>
        public unsafe WProgressProvider(Garrimex.Util.ProgressProvider* pp) : base(pp)
        {
        }
    }
    /// <summary>
    /// Copies one adhoc state record into managed properties; nothing keeps a link to data after
    /// the constructor.
    /// </summary>
    internal unsafe class WAdhocData : AAdhocData
    {
        public unsafe WAdhocData(Garrimex.API.AdhocStates.Data* data)
        {
            // Reads the path by treating the start of Data as a RelPath, then copies the string
            // through ReadCppString.
            FinalRelPath = Module1.ReadCppString(Module1.knh((Garrimex.Util.RelPath*)data));
            var pathKind = Module1.kni((Garrimex.Util.RelPath*)data);
            PathKind = pathKind;
            // The result object sits inside data; its address is cast to ResultBase* for kdm and
            // osx.
            var op_val = (Garrimex.Util.ResultBase*)&(data->operationResult);
            var hasError = Module1.kdm(op_val);
            // When kdm reports an error, osx extracts it; otherwise a default WGarrimexError is
            // made, so OperationResult is never null.
            if (hasError) {
                var error = Module1.osx(op_val);
                OperationResult = new WGarrimexError(error);
            } else {
                OperationResult = new WGarrimexError();
            }
        }
    }
    internal unsafe class WBatchAdhocData : ABatchAdhocData
    {
        public unsafe WBatchAdhocData(Garrimex.API.BatchAdhocStates.Data* data)
        {
            // Counts and size are copied by value; the size uses unchecked, so a negative source
            // value wraps instead of throwing in a checked build.
            NumberOfAllFiles = (uint)((*data).nrAllFiles);
            NumberOfCompletedFiles = (uint)((*data).nrCompletedFiles);
            TotalSizeInBytes = unchecked((ulong)((*data).sizeInBytes));
            var op_val = (Garrimex.Util.ResultBase*)&(data->operationResult);
            var hasError = Module1.kdm(op_val);
            if (hasError) {
                var error = Module1.osx(op_val);
                OperationResult = new WGarrimexError(error);
            } else {
                OperationResult = new WGarrimexError();
            }
            // kfb and kfa return pointers into data; the wrappers hold those pointers as given and
            // copy nothing.
            var activeOperations = Module1.kfb(&data->activeOperations);
            ActiveOperations = new AdhocStateRecordMap2(activeOperations);
            var invalidRelPaths = Module1.kfa(&data->invalidRelPaths);
            InvalidRelPaths = new InvalidRelPathSet(invalidRelPaths);
        }
    }
    public unsafe partial class NativeCloudBrowser : IDisposable
    {
        protected unsafe Garrimex.Util.ee* nativeObject;
        protected long objNum;
        public unsafe bool IsNull()
        {
            // Both conditions must hold for a live object: a non-null pointer for which klv(…, 0)
            // returns true still counts as null.
            if (nativeObject != null && !Module1.klv((Garrimex.Util.hc*)nativeObject, 0)) {
                return false;
            }
            return true;
        }
        public unsafe Garrimex.Util.ee* real()
        {
            // Goes through IsNull so that real() applies the same klv check, not just a null test.
            if (IsNull())
            {
                throw new NullReferenceException();
            }
            return nativeObject;
        }
    }

    partial class NativeCloudBrowser
    {
        ~NativeCloudBrowser()
        {
            Dispose(false);
        }
    }

    partial class NativeCloudBrowser
    {
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Explicit disposal; the finalizer path reaches FinalizeNative instead.
                DisposeNative();
            }
            else
                FinalizeNative();
        }

        private void FinalizeNative()
        {
            // Trace saving depends on nmz() and the Finalization flag; forceDispose runs in either
            // case.
            if (nmz() && saveStackTrace.HasFlag(StackTraceInterest.Finalization))
            {
                SaveStackTraceToFile(objNum);
            }
            forceDispose();
        }

        private void DisposeNative()
        {
            if (nmz() && saveStackTrace.HasFlag(StackTraceInterest.Finalization))
            {
                SaveStackTraceToFile(objNum);
            }
            forceDispose();
        }

    }

    partial class NativeCloudBrowser
    {
        protected unsafe void CloneNative(Garrimex.Util.ee* createFrom)
        {
            var allocated = (Garrimex.Util.ee*)Module1.@new(8);
            bool returnSuccess = false;
            try
            {
                if (allocated != null) {
                    nativeObject = Module1.miw(allocated, createFrom);
                    returnSuccess = true;
                } else {
                    nativeObject = null;
                    returnSuccess = true;
                }
            }
            finally
            {
                if (!returnSuccess)
                {
                    Module1.delete(allocated, 8);
                }
            }
        }
    }

    public unsafe partial class NativeCloudBrowser : IDisposable
    {
        public unsafe NativeCloudBrowser(Garrimex.Util.ee* createFrom)
        {
            nativeObject = null; 
            objNum = 0;
            CloneNative(createFrom);
            // Registers only after a successful CloneNative, passing nmz().
            objNum = IncrementUnmanagedCount(this, nmz());
        }
    }
    internal unsafe partial class WCloudBrowser : NativeCloudBrowser, ICloudBrowser
    {
        public unsafe WCloudBrowser(Garrimex.Util.ee* p) : base(p)
        {
        }
    }
    public unsafe partial class NativeTaskBatch : IDisposable
    {
        protected unsafe Garrimex.Util.ef* nativeObject;
        protected long objNum;
        public unsafe bool IsNull()
        {
            // A live object needs a non-null pointer and klu(…, 0) returning false; anything else
            // is treated as null.
            if (nativeObject != null && !Module1.klu((Garrimex.Util.jd*)nativeObject, 0)) {
                return false;
            }
            return true;
        }
        public unsafe Garrimex.Util.ef* real()
        {
            // Throws for the same cases IsNull reports, including a non-null pointer rejected by
            // klu.
            if (IsNull())
            {
                throw new NullReferenceException();
            }
            return nativeObject;
        }
    }

    partial class NativeTaskBatch
    {
        ~NativeTaskBatch()
        {
            Dispose(false);
        }
    }

    partial class NativeTaskBatch
    {
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DisposeNative();
            }
            else
                FinalizeNative();
        }

        private void FinalizeNative()
        {
            // Saves a trace keyed by objNum when nmy() is true and the Finalization flag is set,
            // then always disposes.
            if (nmy() && saveStackTrace.HasFlag(StackTraceInterest.Finalization))
            {
                SaveStackTraceToFile(objNum);
            }
            forceDispose();
        }

        private void DisposeNative()
        {
            if (nmy() && saveStackTrace.HasFlag(StackTraceInterest.Finalization))
            {
                SaveStackTraceToFile(objNum);
            }
            forceDispose();
        }

    }

    partial class NativeTaskBatch
    {
        protected unsafe void CloneNative(Garrimex.Util.ef* createFrom)
        {
            var allocated = (Garrimex.Util.ef*)Module1.@new(8);
            bool returnSuccess = false;
            try
            {
                if (allocated != null) {
                    nativeObject = Module1.ket(allocated, createFrom);
                    returnSuccess = true;
                } else {
                    nativeObject = null;
                    returnSuccess = true;
                }
            }
            finally
            {
                if (!returnSuccess)
                {
                    Module1.delete(allocated, 8);
                }
            }
        }
    }

    public unsafe partial class NativeTaskBatch : IDisposable
    {
        public unsafe NativeTaskBatch(Garrimex.Util.ef* createFrom)
        {
            nativeObject = null; 
            objNum = 0;
            CloneNative(createFrom);
            // Count is taken with nmy() only after the clone succeeds.
            objNum = IncrementUnmanagedCount(this, nmy());
        }
    }
    internal unsafe partial class WTaskBatch : NativeTaskBatch, ITaskBatch
    {
        public unsafe WTaskBatch(Garrimex.Util.ef* batch) : base(batch)
        {
        }
    }
    /// <summary>
    /// Copies one file state record into managed properties, reading some fields by their offset
    /// from isLocal.
    /// </summary>
    internal unsafe class WFileData : AFileData
    {
        public unsafe WFileData(Garrimex.API.FileStates.Data* data)
        {
            // Reads the timestamp by treating the start of Data as a DateTime.
            var timestamp = Module1.gzw((Garrimex.Util.DateTime*)data);
            Timestamp = timestamp;
            // unchecked keeps a negative signed size from throwing; it wraps to a large ulong
            // instead.
            FileSize = unchecked((ulong)((*data).fileSize));
            var relPath = Module1.knh(&data->relPath);
            var relPathText = Module1.ReadCppString(relPath);
            RelPath = relPathText;
            var fileId = Module1.ReadCppString(&data->fileId);
            FileId = fileId;
            // Each flag byte maps to true when nonzero, so a stored 2 reads as true.
            var toBePushed = &(data->isLocal);
            ToBePushed = *toBePushed != 0;
            // ToBePulled comes from the byte just after isLocal, not from a named field.
            var toBePulled = &(data->isLocal) + 1;
            ToBePulled = *toBePulled != 0;
            var wasEncrypted = &data->isRMSEncrypted;
            WasRMSEncrypted = *wasEncrypted != 0;
            // A byte 16 past isLocal is cast to LastOperation; a value with no named member is
            // kept as is, because an enum cast does not throw.
            var lastOperation = &(data->isLocal) + 16;
            LastOperation = ((LastOperation)(*lastOperation));
            // Same pattern as the other records: kdm tests for an error, osx extracts it, and
            // otherwise Error gets a default WGarrimexError.
            var op_val = (Garrimex.Util.ResultBase*)&(data->error);
            var hasError = Module1.kdm(op_val);
            if (hasError) {
                var error = Module1.osx(op_val);
                Error = new WGarrimexError(error);
            } else {
                Error = new WGarrimexError();
            }
        }
    }
    /// <summary>
    /// Copies file metadata by value; Version and FileSize use unchecked casts, so negative sources
    /// wrap.
    /// </summary>
    internal unsafe class WFileMetadata : AFileMetadata
    {
        public unsafe WFileMetadata(Garrimex.API.FileMetadata* data)
        {
            var timestamp = Module1.gzw(&data->modifiedAt);
            Timestamp = timestamp;
            FileSize = unchecked((ulong)((*data).sizeInBytes));
            // Reads Etag by treating the start of FileMetadata as the string type ReadCppString
            // accepts.
            var etag = Module1.ReadCppString((std.fp*)data);
            Etag = etag;
            KeyVersion = (uint)((*data).rmsKeyVersion);
            Version = unchecked((ulong)((*data).version));
            // Enum cast; an unknown value is kept as a number with no named member.
            HasThumbnail = ((ThumbnailPresence)((*data).hasThumbnail));
        }
    }
    /// <summary>
    /// Holds the pointer exactly as passed, with no null check, copy or release.
    /// </summary>
    internal unsafe class NativeFileReference
    {
        public unsafe Garrimex.API.AFile* nativeReference;
        public unsafe NativeFileReference(Garrimex.API.AFile* obj)
        {
            nativeReference = obj;
        }
    }
    public unsafe partial class NativeFile : IDisposable
    {
        protected unsafe Garrimex.Util.eg* nativeObject;
        protected long objNum;
        /// <summary>
        /// Allocates and fills through klw; if klw throws, the finally block frees the allocation.
        /// </summary>
        protected unsafe void CloneNative(Garrimex.Util.eg* createFrom)
        {
            var allocated = (Garrimex.Util.eg*)Module1.@new(8);
            bool returnSuccess = false;
            try
            {
                if (allocated != null) {
                    nativeObject = Module1.klw(allocated, createFrom);
                    returnSuccess = true;
                } else {
                    nativeObject = null;
                    returnSuccess = true;
                }
            }
            finally
            {
                if (!returnSuccess)
                {
                    Module1.delete(allocated, 8);
                }
            }
        }
        /// <summary>
        /// Pointer and count reset first, then clone, then register with nmx(), so a failed clone
        /// is never counted.
        /// </summary>
        public unsafe NativeFile(Garrimex.Util.eg* createFrom)
        {
            nativeObject = null; 
            objNum = 0;
            CloneNative(createFrom);
            objNum = IncrementUnmanagedCount(this, nmx());
        }
        public unsafe bool IsNull()
        {
            // Requires a non-null pointer and klt(…, 0) returning false; otherwise the file
            // wrapper counts as null.
            if (nativeObject != null && !Module1.klt((Garrimex.Util.hb*)nativeObject, 0)) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Uses IsNull, so a pointer rejected by klt also throws.
        /// </summary>
        public unsafe Garrimex.Util.eg* real()
        {
            if (IsNull())
            {
                throw new NullReferenceException();
            }
            return nativeObject;
        }
    }

    partial class NativeFile
    {
        /// <summary>
        /// Runs only when Dispose() was not called.
        /// </summary>
        ~NativeFile()
        {
            Dispose(false);
        }
    }

    partial class NativeFile
    {
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DisposeNative();
            }
            else
                FinalizeNative();
        }

        private void FinalizeNative()
        {
            // Trace saving depends on nmx() and the Finalization flag; forceDispose always
            // follows.
            if (nmx() && saveStackTrace.HasFlag(StackTraceInterest.Finalization))
            {
                SaveStackTraceToFile(objNum);
            }
            forceDispose();
        }

        private void DisposeNative()
        {
            if (nmx() && saveStackTrace.HasFlag(StackTraceInterest.Finalization))
            {
                SaveStackTraceToFile(objNum);
            }
            forceDispose();
        }

    }

    internal unsafe partial class FileTransactionBridge : NativeFile, ITransactionBridge<IConstFile, IFile>
    {
        /// <summary>
        /// Passes the pointer to NativeFile, which clones and registers it; the bridge adds
        /// ITransactionBridge on top.
        /// </summary>
        public unsafe FileTransactionBridge(Garrimex.Util.eg* p) : base(p)
        {
        }
    }
    /// <summary>
    /// Copies one directory state record, reading some fields by offset from isLocal as WFileData
    /// does.
    /// </summary>
    internal unsafe class WDirectoryData : ADirectoryData
    {
        public unsafe WDirectoryData(Garrimex.API.DirectoryStates.Data* data)
        {
            // The path is taken from the start of Data treated as a RelPath.
            var relPath = Module1.knh((Garrimex.Util.RelPath*)data);
            var relPathText = Module1.ReadCppString(relPath);
            RelPath = relPathText;
            var dirId = Module1.ReadCppString(&data->dirId);
            FileId = dirId;
            var toBePushed = &(data->isLocal);
            ToBePushed = *toBePushed != 0;
            var toBePulled = &(data->isLocal) + 1;
            ToBePulled = *toBePulled != 0;
            // Reads four bytes starting 4 past isLocal as an int.
            var pullRecursion = *(int*)(&(data->isLocal) + 4);
            // unchecked reinterprets the bits: -1 becomes 4294967295, while 5 stays 5.
            PullRecursion = unchecked((uint)(pullRecursion));
            // Same read 8 bytes past isLocal, with the same unchecked wrap for PushRecursion.
            var pushRecursion = *(int*)(&(data->isLocal) + 8);
            PushRecursion = unchecked((uint)(pushRecursion));
            var toBeDownloaded = &data->toBeDownloaded;
            ToBeDownloaded = *toBeDownloaded != 0;
            // A single byte 28 past isLocal becomes LastOperation; an unnamed value passes through
            // the cast unchanged.
            var lastOperation = &(data->isLocal) + 28;
            LastOperation = ((LastOperation)(*lastOperation));
            // If kdm reports an error it is wrapped; otherwise Error is a default WGarrimexError,
            // so it is never null.
            var op_val = (Garrimex.Util.ResultBase*)&(data->error);
            var hasError = Module1.kdm(op_val);
            if (hasError) {
                var error = Module1.osx(op_val);
                Error = new WGarrimexError(error);
            } else {
                Error = new WGarrimexError();
            }
        }
    }
    /// <summary>
    /// Stores the pointer unchanged; nothing here owns or frees it.
    /// </summary>
    internal unsafe class NativeDirectoryReference
    {
        public unsafe Garrimex.API.ADirectory* nativeReference;
        public unsafe NativeDirectoryReference(Garrimex.API.ADirectory* obj)
        {
            nativeReference = obj;
        }
    }
    public unsafe partial class NativeDirectory : IDisposable
    {
        protected unsafe Garrimex.Util.eh* nativeObject;
        protected long objNum;
        protected unsafe void CloneNative(Garrimex.Util.eh* createFrom)
        {
            var allocated = (Garrimex.Util.eh*)Module1.@new(8);
            bool returnSuccess = false;
            try
            {
                if (allocated != null) {
                    nativeObject = Module1.osz(allocated, createFrom);
                    returnSuccess = true;
                } else {
                    nativeObject = null;
                    returnSuccess = true;
                }
            }
            finally
            {
                if (!returnSuccess)
                {
                    Module1.delete(allocated, 8);
                }
            }
        }
        public unsafe NativeDirectory(Garrimex.Util.eh* createFrom)
        {
            nativeObject = null; 
            objNum = 0;
            CloneNative(createFrom);
            // Registers with nmw() only after CloneNative returns.
            objNum = IncrementUnmanagedCount(this, nmw());
        }
        public unsafe bool IsNull()
        {
            // Live only when the pointer is non-null and kej(…, 0) returns false.
            if (nativeObject != null && !Module1.kej((Garrimex.Util.ha*)nativeObject, 0)) {
                return false;
            }
            return true;
        }
        public unsafe Garrimex.Util.eh* real()
        {
            if (IsNull())
            {
                throw new NullReferenceException();
            }
            return nativeObject;
        }
    }

    partial class NativeDirectory
    {
        /// <summary>
        /// Finalizer path; skipped once Dispose() has run.
        /// </summary>
        ~NativeDirectory()
        {
            Dispose(false);
        }
    }

    partial class NativeDirectory
    {
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DisposeNative();
            }
            else
                FinalizeNative();
        }

        private void FinalizeNative()
        {
            // Saves a trace under objNum when nmw() and the Finalization flag both hold, then
            // disposes.
            if (nmw() && saveStackTrace.HasFlag(StackTraceInterest.Finalization))
            {
                SaveStackTraceToFile(objNum);
            }
            forceDispose();
        }

        private void DisposeNative()
        {
            if (nmw() && saveStackTrace.HasFlag(StackTraceInterest.Finalization))
            {
                SaveStackTraceToFile(objNum);
            }
            forceDispose();
        }

    }

    internal unsafe partial class DirectoryTransactionBridge : NativeDirectory, ITransactionBridge<IConstDirectory, IDirectory>
    {
        /// <summary>
        /// Hands the pointer to NativeDirectory for cloning and registration.
        /// </summary>
        public unsafe DirectoryTransactionBridge(Garrimex.Util.eh* p) : base(p)
        {
        }
    }
    /// <summary>
    /// Copies one invalid-path entry into managed properties.
    /// </summary>
    internal unsafe class WInvalidRelPath : InvalidRelPath
    {
        public unsafe WInvalidRelPath(Garrimex.API.InvalidRelPath* searchResult)
        {
            // The parent path is read from the start of the struct treated as a RelPath.
            var parentPath = Module1.knh((Garrimex.Util.RelPath*)searchResult);
            var parentPathText = Module1.ReadCppString(parentPath);
            ParentRelPath = parentPathText;
            // The child name is read from 12 bytes past the start of the struct.
            var childName = Module1.ReadCppString((std.fp*)((byte*)searchResult + 12));
            ChildName = childName;
            var childType = &(searchResult->pathType);
            // Enum cast; an unknown pathType value is kept as a number with no named member.
            ChildType = ((PathType)(*childType));
            // The highlight is converted by ilp before it is stored.
            var highlight = Module1.ilp(&searchResult->highlight);
            Highlight = highlight;
        }
    }
    /// <summary>
    /// Holds the map pointer as given; no copy or release.
    /// </summary>
    internal unsafe class NativeAsyncStateMapReference
    {
        public unsafe Garrimex.API.ASyncStateMap* nativeReference;
        public unsafe NativeAsyncStateMapReference(Garrimex.API.ASyncStateMap* obj)
        {
            nativeReference = obj;
        }
    }
    /// <summary>
    /// Each native field maps to true when nonzero and false when zero; for example, _canPrint = 3
    /// gives CanPrint = true.
    /// </summary>
    internal unsafe class WDrmRights : DrmRights
    {
        public unsafe WDrmRights(Garrimex.API.DrmRights* data)
        {
            CanView = (*data)._canView != 0;
            CanEdit = (*data)._canEdit != 0;
            CanDocEdit = (*data)._canDocEdit != 0;
            CanExtract = (*data)._canExtract != 0;
            CanViewRightsData = (*data)._canViewRightsData != 0;
            CanEditRightsData = (*data)._canEditRightsData != 0;
            CanObjModel = (*data)._canObjModel != 0;
            CanExport = (*data)._canExport != 0;
            CanPrint = (*data)._canPrint != 0;
            IsOwner = (*data)._isOwner != 0;
            CanForward = (*data)._canForward != 0;
            CanReply = (*data)._canReply != 0;
            CanReplyAll = (*data)._canReplyAll != 0;
            CanComment = (*data)._canComment != 0;
        }
    }
    /// <summary>
    /// Copies five strings through gzp; the first comes from the start of Data and each later one
    /// from a further 12-byte step.
    /// </summary>
    internal unsafe class WDrmData : ADrmData
    {
        public unsafe WDrmData(Garrimex.API.DrmStates.Data* data)
        {
            var email = Module1.gzp((Garrimex.Util.fv*)data);
            Email = email;
            var password = Module1.gzp((Garrimex.Util.fv*)((byte*)data + 12));
            Password = password;
            var tenantHost = Module1.gzp((Garrimex.Util.fv*)((byte*)data + 24));
            TenantHost = tenantHost;
            var serverHost = Module1.gzp((Garrimex.Util.fv*)((byte*)data + 36));
            ServerHost = serverHost;
            var addinBaseUrl = Module1.gzp((Garrimex.Util.fv*)((byte*)data + 48));
            AddinBaseUrl = addinBaseUrl;
        }
        /// <summary>
        /// Valid only when Email, Password and TenantHost are all non-null and non-empty;
        /// ServerHost and AddinBaseUrl are not checked.
        /// </summary>
        public override bool IsValid()
        {
            // For example, Email "a", Password "" and TenantHost "h" fail at the Password test and
            // return false.
            if (Email != null && Email.Length != 0) {
                if (Password != null && Password.Length != 0) {
                    if (TenantHost != null && TenantHost.Length != 0) {
                        return true;
                    }
                }
            }
            return false;
        }
    }
    /// <summary>
    /// Holds the pointer as passed, with no ownership.
    /// </summary>
    internal unsafe class NativeDrmReference
    {
        public unsafe Garrimex.API.ADrm* nativeReference;
        public unsafe NativeDrmReference(Garrimex.API.ADrm* obj)
        {
            nativeReference = obj;
        }
    }
    public unsafe partial class NativeDrm : IDisposable
    {
        protected unsafe Garrimex.Util.ei* nativeObject;
        protected long objNum;
        public unsafe bool IsNull()
        {
            // Live only for a non-null pointer whose kls(…, 0) check returns false.
            if (nativeObject != null && !Module1.kls((Garrimex.Util.jc*)nativeObject, 0)) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Throws in every case IsNull reports, including a non-null pointer rejected by kls.
        /// </summary>
        public unsafe Garrimex.Util.ei* real()
        {
            if (IsNull())
            {
                throw new NullReferenceException();
            }
            return nativeObject;
        }
    }

    partial class NativeDrm
    {
        ~NativeDrm()
        {
            Dispose(false);
        }
    }

    partial class NativeDrm
    {
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DisposeNative();
            }
            else
                FinalizeNative();
        }

        private void FinalizeNative()
        {
            // Saves a trace keyed by objNum when nmv() is true and the Finalization flag is set;
            // forceDispose always runs.
            if (nmv() && saveStackTrace.HasFlag(StackTraceInterest.Finalization))
            {
                SaveStackTraceToFile(objNum);
            }
            forceDispose();
        }

        private void DisposeNative()
        {
            if (nmv() && saveStackTrace.HasFlag(StackTraceInterest.Finalization))
            {
                SaveStackTraceToFile(objNum);
            }
            forceDispose();
        }

    }

    partial class NativeDrm
    {
        /// <summary>
        /// Allocates and fills through ncy; the block is freed only if ncy throws.
        /// </summary>
        protected unsafe void CloneNative(Garrimex.Util.ei* createFrom)
        {
            var allocated = (Garrimex.Util.ei*)Module1.@new(8);
            bool returnSuccess = false;
            try
            {
                if (allocated != null) {
                    nativeObject = Module1.ncy(allocated, createFrom);
                    returnSuccess = true;
                } else {
                    nativeObject = null;
                    returnSuccess = true;
                }
            }
            finally
            {
                if (!returnSuccess)
                {
                    Module1.delete(allocated, 8);
                }
            }
        }
    }

    public unsafe partial class NativeDrm : IDisposable
    {
        public unsafe NativeDrm(Garrimex.Util.ei* createFrom)
        {
            nativeObject = null; 
            objNum = 0;
            CloneNative(createFrom);
            // Counted with nmv() only after a successful clone.
            objNum = IncrementUnmanagedCount(this, nmv());
        }
    }
    internal unsafe partial class DrmTransactionBridge : NativeDrm, ITransactionBridge<IConstDrm, IDrm>
    {
        /// <summary>
        /// Passes the pointer to NativeDrm, which clones it and registers the new object.
        /// </summary>
        public unsafe DrmTransactionBridge(Garrimex.Util.ei* p) : base(p)
        {
        }
    }
    /// <summary>
    /// Stores the pointer unchanged and never frees it.
    /// </summary>
    internal unsafe class AdhocStateMapReference
    {
        public unsafe Garrimex.Util.ej* nativeReference;
        public unsafe AdhocStateMapReference(Garrimex.Util.ej* obj)
        {
            nativeReference = obj;
        }
    }
    /// <summary>
    /// Built by WBatchAdhocData from the pointer that kfb returns; the base keeps that pointer as
    /// nativeReference.
    /// </summary>
    internal unsafe class AdhocStateRecordMap2 : AdhocStateMapReference, IConstStateRecordMapWithEvent<string, IStateRecord<AdhocState, AAdhocData>>
    {
        public unsafe AdhocStateRecordMap2(Garrimex.Util.ej* obj) : base(obj)
        {
        }
        public virtual uint Count
        {
            get;
        }
        public virtual IDictionary<string, DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.AdhocState, DotNetApiInterface.AAdhocData>>> Items
        {
            get;
        }
    }
    /// <summary>
    /// Stores the pointer unchanged, with no ownership.
    /// </summary>
    internal unsafe class InvalidRelPathSetReference
    {
        public unsafe Garrimex.Util.ek* nativeReference;
        public unsafe InvalidRelPathSetReference(Garrimex.Util.ek* obj)
        {
            nativeReference = obj;
        }
    }
    internal unsafe partial class InvalidRelPathSet : InvalidRelPathSetReference, IConstSetWithEvent<InvalidRelPath>
    {
        /// <summary>
        /// Built by WBatchAdhocData from kfa's result; the pointer goes to the base unchanged.
        /// </summary>
        public unsafe InvalidRelPathSet(Garrimex.Util.ek* obj) : base(obj)
        {
        }
        public virtual uint Count
        {
            get;
        }
        public virtual SortedSet<InvalidRelPath> Items
        {
            get;
        }
    }
}
