/*
 * Static unsafe helpers that let managed code create, read, move, wrap and release objects laid
 * out in native memory. AllocateAligned and FreeAligned form a pair: blocks of 4096 bytes or more
 * get a 32-byte-aligned address, with the real block start stored in the 4 bytes just before it,
 * and FreeAligned finds that start again. ReadCppString turns a native string layout into a .NET
 * string, and several wrappers build on it. The many Destroy, Release, Wrap, Forward and cast
 * helpers hold no state of their own; each one reinterprets its pointer and hands it to a native
 * routine or a managed wrapper constructor.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using CoreManagedWrapper;
using size_t = System.UInt32;

internal partial class Module1
{
    /// <summary>
    /// The size argument is ignored, and the pointer goes to the one-argument delete; the Destroy
    /// helpers below use this overload with their object sizes.
    /// </summary>
    internal static unsafe void delete(void* A_0, size_t A_1)
    {
        delete(A_0);
    }
    internal static unsafe void* AllocateAligned(uint _Count, uint _Sz, [MarshalAs(UnmanagedType.U1)] bool _Try_aligned_allocation)
    {
        void* t41;

        // A zero count never allocates and yields null, so callers must accept a null block for
        // empty requests.
        if (_Count == 0)
        {
            return null;
        }
        // Detects overflow of _Count * _Sz without doing the multiplication: with _Sz = 44, any
        // _Count above 97612893 would not fit in 32 bits.
        if (0xffffffff / _Sz < _Count)
        {
            kmx();
        }
        size_t v4 = _Count * _Sz;
        // The 4096-byte threshold must match the one in FreeAligned, because FreeAligned picks the
        // header-reading path from the byte count alone.
        if (_Try_aligned_allocation && 4096 <= v4)
        {
            unchecked
            {
                size_t _Unaligned_block;
                // Reserves 31 spare bytes so the start can be moved up to a 32-byte boundary, plus
                // 4 bytes for the stored block start.
                size_t _Block_size = v4 + 31 + 4;
                // A total that is not larger than v4 means the addition wrapped past 32 bits.
                if (_Block_size <= v4)
                {
                    kmx();
                }
                _Unaligned_block = (size_t)@new(_Block_size);
                if (_Unaligned_block == 0)
                {
                    _invalid_parameter_noinfo_noreturn();
                }
                // Rounds (base + 35) down to a multiple of 32. For base 0x1000 the result is
                // 0x1020, and 0x1000 is stored at 0x101C. For base 0x101C the result is also
                // 0x1020, leaving exactly 4 bytes for the header, so the gap always falls between
                // 4 and 35 bytes.
                t41 = (void*)((_Unaligned_block + 4 + 31) & ~31u);
                *((size_t*)t41 - 1) = _Unaligned_block;
            }
        }
        else
        {
            // Small or unaligned requests carry no header, so FreeAligned must see a total under
            // 4096 for these blocks.
            t41 = (void*)@new(v4);
            if (t41 == null)
            {
                _invalid_parameter_noinfo_noreturn();
            }
        }
        return t41;
    }
    /// <summary>
    /// Inverse of AllocateAligned: for totals of 4096 bytes or more it recovers the real block
    /// start from the header and frees that. _Count and _Sz must equal those used at allocation, or
    /// the wrong path is taken.
    /// </summary>
    internal static unsafe void FreeAligned(void* _Ptr, size_t _Count, size_t _Sz)
    {
        // Same overflow test as in AllocateAligned; a count whose total would not fit in 32 bits
        // goes to _invalid_parameter_noinfo_noreturn.
        if (_Count > 0xffffffff / _Sz)
        {
            _invalid_parameter_noinfo_noreturn();
        }
        // Only large blocks carry the header written by AllocateAligned's aligned path.
        if (4096 <= unchecked(_Count * _Sz))
        {
            size_t _Unaligned_block;
            size_t _Diff;

            // Aligned blocks always start on a 32-byte boundary, so any other address cannot have
            // come from the aligned path.
            if (((size_t)_Ptr) % 32 != 0)
            {
                _invalid_parameter_noinfo_noreturn();
            }
            unchecked
            {
                // Reads the 4 bytes just before the block, where AllocateAligned stored the start
                // of the underlying allocation.
                _Unaligned_block = (size_t)(*((int*)_Ptr - 1));
            }
            // The stored start must lie below the aligned address, as it does after the round-up
            // in AllocateAligned.
            if (!(_Unaligned_block < (size_t)_Ptr))
            {
                _invalid_parameter_noinfo_noreturn();
            }
            // The gap between the real start and the aligned address has to lie in the 4 to 35
            // byte range that AllocateAligned can produce; for example, 0x1020 minus 0x1000 gives
            // 32.
            _Diff = unchecked((size_t)_Ptr - _Unaligned_block);
            if (4 > _Diff)
            {
                _invalid_parameter_noinfo_noreturn();
            }
            if (_Diff > 31 + 4)
            {
                _invalid_parameter_noinfo_noreturn();
            }
            // From here on the underlying block is freed instead of the aligned address handed out
            // to callers.
            _Ptr = (void*)_Unaligned_block;
        }
        // Both paths end in the same delete; large blocks arrive here with their pointer already
        // adjusted.
        delete((void*)_Ptr);
    }
    /// <summary>
    /// Decodes _Mysize bytes as UTF-8. The bytes come from the heap pointer when
    /// _Large_string_engaged reports true, and from the inline _Bx._Buf otherwise. A size of zero
    /// gives an empty string.
    /// </summary>
    internal static unsafe string ReadCppString(std.fp* cppString)
    {
        // The branch must match the layout's current mode, since _Bx holds either the pointer or
        // the inline characters, not both.
        IntPtr ptr = new IntPtr(
            cppString->_Large_string_engaged() ?
            (void*)cppString->_Bx._Ptr
            :
            (void*)cppString->_Bx._Buf);
        // Only _Mysize bytes are copied, so no terminator ends up in the managed string.
        byte[] utf8Bytes = new byte[cppString->_Mysize];
        Marshal.Copy(ptr, utf8Bytes, 0, (int)cppString->_Mysize);

        // The encoder is built with throwOnInvalidBytes set, so malformed UTF-8 raises an
        // exception and is not replaced with substitute characters.
        return new System.Text.UTF8Encoding(false, true).GetString(utf8Bytes);
    }
    /// <summary>
    /// Gets the string layout for the path from knh and decodes it with ReadCppString.
    /// </summary>
    internal static unsafe string ReadRelPath(Garrimex.Util.RelPath* relPath)
    {
        return ReadCppString(knh(relPath));
    }
    /// <summary>
    /// PathElement and CaseInsensitiveString are both handed to kfn after a cast to the same
    /// Garrimex.Util.hm pointer type.
    /// </summary>
    internal static unsafe void ReleasePathElement(Garrimex.Util.PathElement* p)
    {
        kfn((Garrimex.Util.hm*)p);
    }
    internal static unsafe void ReleaseCaseInsensitiveString(Garrimex.Util.CaseInsensitiveString* p)
    {
        kfn((Garrimex.Util.hm*)p);
    }
    /// <summary>
    /// The Wrap factories that follow each give back a new managed wrapper built around the native
    /// pointer, without checking it for null.
    /// </summary>
    internal static unsafe DotNetApiInterface.IGarrimexError WrapGarrimexError(Garrimex.Util.GarrimexError* data)
    {
        return new WGarrimexError(data);
    }
    internal static unsafe DotNetApiInterface.IConnection WrapConnection(Garrimex.Util.Connection* data)
    {
        return new WConnection(data);
    }
    internal static unsafe DotNetApiInterface.InvalidRelPath WrapInvalidRelPath(Garrimex.API.InvalidRelPath* data)
    {
        return new WInvalidRelPath(data);
    }
    internal static unsafe DotNetApiInterface.DrmRights WrapDrmRights(Garrimex.API.DrmRights* data)
    {
        return new WDrmRights(data);
    }
    /// <summary>
    /// Each of these release helpers casts its handle to the matching native type and passes it on
    /// unchanged.
    /// </summary>
    internal static unsafe void ReleaseGcHandle(Garrimex.Util.gc* p)
    {
        kef((Garrimex.Util.gw*)p);
    }
    internal static unsafe void ReleaseGdHandle(std.gd* p)
    {
        ked((std.gu*)p);
    }
    internal static unsafe void ReleaseGfHandle(Garrimex.Util.gf* p)
    {
        kec((Garrimex.Util.gt*)p);
    }
    internal static unsafe void ReleaseGhHandle(std.gh* p)
    {
        kdz((std.gq*)p);
    }
    internal static unsafe void ReleaseGiHandle(std.gi* p)
    {
        kdy((std.gp*)p);
    }
    /// <summary>
    /// Gives back a read-only shared owner whose records carry AdhocState values and
    /// ABatchAdhocData.
    /// </summary>
    internal static unsafe DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.AdhocState, DotNetApiInterface.ABatchAdhocData>> WrapBatchAdhocState(Garrimex.Util.NativeElement* data)
    {
        return new ConstBatchOwner(data);
    }
    internal static unsafe DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.AdhocState, DotNetApiInterface.AAdhocData>> WrapAdhocState(Garrimex.Util.NativeAdhocOwner* data)
    {
        return new ConstAdhocOwner(data);
    }
    internal static unsafe InvalidRelPathSet WrapEkItem(Garrimex.Util.ek* item)
    {
        return new InvalidRelPathSet(item);
    }
    /// <summary>
    /// In this destroy pattern, the native cleanup always runs first. Bit 0 of A_0 then decides
    /// whether the storage is also freed through delete with the object's size: A_0 = 1 frees it,
    /// while A_0 = 0 leaves it allocated. The original address is returned either way, and after a
    /// free it must not be used again.
    /// </summary>
    internal static unsafe void* DestroyEiObject(Garrimex.Util.ei* p, size_t A_0)
    {
        ken(p);
        if (unchecked((A_0 & 1) != 0))
        {
            delete(p, 8);
        }
        return p;
    }
    internal static unsafe void* DestroyDirectoryTransactions(Garrimex.Util.eh* p, size_t A_0)
    {
        kex(p);
        if (unchecked((A_0 & 1) != 0))
        {
            delete(p, 8);
        }
        return p;
    }
    internal static unsafe void* DestroyFileTransactions(Garrimex.Util.eg* p, size_t A_0)
    {
        kev(p);
        if (unchecked((A_0 & 1) != 0))
        {
            delete(p, 8);
        }
        return p;
    }
    internal static unsafe void* DestroyTaskBatch(Garrimex.Util.ef* p, size_t A_0)
    {
        kes(p);
        if (unchecked((A_0 & 1) != 0))
        {
            delete(p, 8);
        }
        return p;
    }
    internal static unsafe void* DestroyEeObject(Garrimex.Util.ee* p, size_t A_0)
    {
        kfi(p);
        if (unchecked((A_0 & 1) != 0))
        {
            delete(p, 8);
        }
        return p;
    }
    /// <summary>
    /// Same destroy pattern as above, with an object size of 28 bytes passed to delete.
    /// </summary>
    internal static unsafe void* DestroyProgressProvider(Garrimex.Util.ProgressProvider* p, size_t A_0)
    {
        kmz(p);
        if (unchecked((A_0 & 1) != 0))
        {
            delete(p, 28);
        }
        return p;
    }
    /// <summary>
    /// Same destroy pattern, with an object size of 4 bytes.
    /// </summary>
    internal static unsafe void* DestroyConnection(Garrimex.Util.Connection* p, size_t A_0)
    {
        knb(p);
        if (unchecked((A_0 & 1) != 0))
        {
            delete(p, 4);
        }
        return p;
    }
    /// <summary>
    /// The first field of p holds the buffer address. It is freed as one 32-byte element, which is
    /// below the 4096 threshold, so FreeAligned takes the plain delete path.
    /// </summary>
    internal static unsafe void FreeStdBuffer(std.hw* p)
    {
        FreeAligned(*(void**)p, 1, 32);
    }
    /// <summary>
    /// The body is empty, so calling this changes no state.
    /// </summary>
    internal static unsafe void DisposeStdHandleNoOp(std.hx* p)
    {
    }
    /// <summary>
    /// These three factories give back managed shared owners for native file, directory and DRM
    /// objects.
    /// </summary>
    internal static unsafe DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstFile, DotNetApiInterface.IFile> WrapFileSharedOwner(Garrimex.Util.NativeFile* data)
    {
        return new FileOwner(data);
    }
    internal static unsafe DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstDirectory, DotNetApiInterface.IDirectory> WrapDirectorySharedOwner(Garrimex.Util.NativeDirectory* data)
    {
        return new DirectoryOwner(data);
    }
    internal static unsafe DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstDrm, DotNetApiInterface.IDrm> WrapDrmSharedOwner(Garrimex.Util.NativeDrm* data)
    {
        return new DrmOwner(data);
    }
    /// <summary>
    /// Copies only the first 4 bytes of p into t and returns t so calls can be chained.
    /// </summary>
    internal static unsafe std.et* CopyStdValue(std.gn* p, std.et* t)
    {
        *(int*)t = *(int*)p;
        return t;
    }
    internal static unsafe void ReleaseBxty(std.hy._Bxty* p)
    {
    }
    /// <summary>
    /// Moves the string state from _Right into p. A heap buffer is handed over by pointer, while
    /// inline content is copied byte for byte. p must be non-null, because the size and reserve
    /// assignments below dereference it in every case.
    /// </summary>
    internal static unsafe void MoveCppString(std.fp* p, std.fp* _Right)
    {
        // In heap mode only the pointer moves, and _Right's pointer is cleared so the buffer has a
        // single holder.
        if (_Right->_Large_string_engaged())
        {
            if (p != null)
            {
                p->_Bx._Ptr = _Right->_Bx._Ptr;
            }
            _Right->_Bx._Ptr = null;
        }
        else
        {
            uint t46;
            // Copies _Mysize + 1 bytes, which takes in the byte after the content. The sum is zero
            // only when _Mysize is 0xFFFFFFFF and the addition wraps.
            if ((t46 = _Right->_Mysize + 1) != 0)
            {
                // Copies starting from the base of both structures, where the inline buffer sits.
                memmove(p, _Right, t46 * sizeof(byte));
            }
        }
        // Size and reserve are copied after the content so p describes the data it now holds.
        p->_Mysize = _Right->_Mysize;
        p->_Myres = _Right->_Myres;
        // Runs last, after _Right's heap pointer has been detached or its content copied.
        hcd(_Right, false, 0);
    }
    /// <summary>
    /// These release helpers each cast to the paired Garrimex.Util type and forward to the matching
    /// native routine.
    /// </summary>
    internal static unsafe void ReleaseJh(jh* p)
    {
        kho((Garrimex.Util.jp*)p);
    }
    internal static unsafe void ReleaseJi(ji* p)
    {
        khn((Garrimex.Util.jo*)p);
    }
    internal static unsafe void ReleaseJj(jj* p)
    {
        khm((Garrimex.Util.jn*)p);
    }
    internal static unsafe void ReleaseIpIterator(Garrimex.Util.f.__l2.ip* p)
    {
        kgg((Garrimex.Util.en*)p);
    }
    internal static unsafe void ReleaseIuIterator(Garrimex.Util.ao.__l2.iu* p)
    {
        kgp((Garrimex.Util.eo*)p);
    }
    internal static unsafe void ReleaseIxIterator(Garrimex.Util.al.__l2.ix* p)
    {
        kgr((Garrimex.Util.eq*)p);
    }

    /// <summary>
    /// The Forward helpers return their argument unchanged; the pointer value is identical on
    /// output.
    /// </summary>
    internal static unsafe std.il* ForwardStdPointer(std.il* _Val)
    {
        return _Val;
    }
    /// <summary>
    /// Sets up an empty container header in place and returns p.
    /// </summary>
    internal static unsafe std.ii* InitializeStdIi(std.ii* p)
    {
        // The head and size are cleared before hdt runs, so hdt receives p in a defined empty
        // state.
        p->_Myhead = null;
        p->_Mysize = 0;
        // The node returned by hdt becomes the head; it is built with both link arguments null.
        p->_Myhead = hdt(p, null, null);
        return p;
    }

    /// <summary>
    /// The cast helpers reinterpret the pointer as another type without moving the address.
    /// </summary>
    internal static unsafe std.jw* CastToStdJw(std.jv* p)
    {
        return (std.jw*)p;
    }

    internal static unsafe std.ik* CastToStdIk(std.jw* p)
    {
        return (std.ik*)p;
    }
    /// <summary>
    /// Frees a buffer of _Count elements of 44 bytes. _Count must match the value given to
    /// AllocateStdBuffer, because the 4096-byte threshold decides whether the header is read.
    /// </summary>
    internal static unsafe void DeallocateStdBuffer(std.ks* p, std.ij* _Ptr, size_t _Count)
    {
        FreeAligned(_Ptr, _Count, 44);
    }

    internal static unsafe std.jw* ViewAsStdJw(std.jv* p) { return (std.jw*)p; }
    internal static unsafe std.ik* ViewAsStdIk(std.jw* p) { return (std.ik*)p; }
    internal static unsafe std.ks* ViewAsStdKs(std.jw* p) { return (std.ks*)p; }

    /// <summary>
    /// These AdhocStateRecord and BatchStateRecord factories build a new managed record around a
    /// native item.
    /// </summary>
    internal static unsafe DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.AdhocState, DotNetApiInterface.AAdhocData> WrapAdhocData(Garrimex.Util.NativeAdhocStateRecord* item)
    {
        return new AdhocStateRecord(item);
    }
    internal static unsafe void ReleaseLw(lw* p)
    {
        kjm((Garrimex.Util.mb*)p);
    }

    internal static unsafe void ReleaseLx(lx* p)
    {
        kjl((Garrimex.Util.ma*)p);
    }

    internal static unsafe void ReleaseLy(ly* p)
    {
        kjk((Garrimex.Util.lz*)p);
    }
    internal static unsafe void ReleaseLhIterator(Garrimex.Util.k.__l2.lh* p)
    {
        kin((Garrimex.Util.fj*)p);
    }

    internal static unsafe void ReleaseLjIterator(Garrimex.Util.i.__l2.lj* p)
    {
        kip((Garrimex.Util.fk*)p);
    }

    internal static unsafe void ReleaseLvIterator(Garrimex.Util.bm.__l2.lv* p)
    {
        kjj((Garrimex.Util.fi*)p);
    }

    internal static unsafe DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.AdhocState, DotNetApiInterface.ABatchAdhocData> WrapBatchAdhocStateItem(Garrimex.Util.NativeBatchStateRecord* item)
    {
        return new BatchStateRecord(item);
    }
    /// <summary>
    /// When kej returns true for the object with argument 0, the caller gets null and no wrapper.
    /// Callers must therefore check for null, and the same holds for the file transaction and task
    /// batch wrappers below.
    /// </summary>
    internal static unsafe DotNetApiInterface.IDirectoryTransactions WrapDirectoryTransactions(Garrimex.Util.eh* unmanagedObject)
    {
        if (kej((Garrimex.Util.ha*)unmanagedObject, 0))
        {
            return null;
        }
        return new WDirectoryTransactions(unmanagedObject);
    }
    internal static unsafe DotNetApiInterface.IFileTransactions WrapFileTransactions(Garrimex.Util.eg* unmanagedObject)
    {
        if (klt((Garrimex.Util.hb*)unmanagedObject, 0))
        {
            return null;
        }
        return new WFileTransactions(unmanagedObject);
    }
    internal static unsafe DotNetApiInterface.ITaskBatch WrapTaskBatch(Garrimex.Util.ef* unmanagedObject)
    {
        if (klu((Garrimex.Util.jd*)unmanagedObject, 0))
        {
            return null;
        }
        return new WTaskBatch(unmanagedObject);
    }
    internal static unsafe Garrimex.Util.gg* ForwardGg(Garrimex.Util.gg* _Arg)
    {
        return _Arg;
    }
    internal static unsafe Garrimex.Util.gr* ForwardGr(Garrimex.Util.gr* _Arg)
    {
        return _Arg;
    }
    internal static unsafe Garrimex.Util.NativeFile* ForwardEu(Garrimex.Util.NativeFile* _Arg)
    {
        return _Arg;
    }
    internal static unsafe Garrimex.Util.NativeDirectory* ForwardEv(Garrimex.Util.NativeDirectory* _Arg)
    {
        return _Arg;
    }
    internal static unsafe Garrimex.Util.NativeDrm* ForwardEw(Garrimex.Util.NativeDrm* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.eo* ForwardEo(Garrimex.Util.eo* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.iv* ForwardStdIv(std.iv* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ij** ForwardStdIjPtr(std.ij** _Val)
    {
        return _Val;
    }

    /// <summary>
    /// The body is empty, so neither pointer is touched.
    /// </summary>
    internal static unsafe void ReleaseIjPtr(std.ks* p, std.ij** _Ptr)
    {

    }

    internal static unsafe std.jk* ForwardStdJk(std.jk* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.jt* ForwardJt(Garrimex.Util.jt* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.gj* ForwardStdGj(std.gj* _Val)
    {
        return _Val;
    }

    internal static unsafe Garrimex.Util.fj* ForwardFj(Garrimex.Util.fj* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.li* ForwardStdLi(std.li* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.kp* ForwardKp(Garrimex.Util.kp* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.mc* ForwardMc(Garrimex.Util.mc* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.lo* ForwardLo(Garrimex.Util.lo* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.ml* ForwardMl(Garrimex.Util.ml* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.mr* ForwardMr(Garrimex.Util.mr* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same destroy pattern, with a size of 12 bytes; the destroy helpers from here through
    /// DestroyNf all use 12.
    /// </summary>
    internal static unsafe void* DestroyMu(Garrimex.Util.mu* p, size_t A_0)
    {
        klf(p);
        if (unchecked((A_0 & 1) != 0))
        {
            delete(p, 12);
        }
        return p;
    }

    /// <summary>
    /// The MoveAssign helpers pass destination and source to a native routine after casting both,
    /// then return the destination for chaining.
    /// </summary>
    internal static unsafe Garrimex.Util.bm.__l2.lv* MoveAssignLv(Garrimex.Util.bm.__l2.lv* p, Garrimex.Util.bm.__l2.lv* A_0)
    {
        kjw((Garrimex.Util.fi*)p, (Garrimex.Util.fi*)A_0);
        return p;
    }

    internal static unsafe void* DestroyMv(Garrimex.Util.mv* p, size_t A_0)
    {
        klg(p);
        if (unchecked((A_0 & 1) != 0))
        {
            delete(p, 12);
        }
        return p;
    }

    internal static unsafe Garrimex.Util.i.__l2.lj* MoveAssignLj(Garrimex.Util.i.__l2.lj* p, Garrimex.Util.i.__l2.lj* A_0)
    {
        kju((Garrimex.Util.fk*)p, (Garrimex.Util.fk*)A_0);
        return p;
    }

    internal static unsafe void* DestroyMw(Garrimex.Util.mw* p, size_t A_0)
    {
        klh(p);
        if (unchecked((A_0 & 1) != 0))
        {
            delete(p, 12);
        }
        return p;
    }

    internal static unsafe Garrimex.Util.k.__l2.lh* MoveAssignLh(Garrimex.Util.k.__l2.lh* p, Garrimex.Util.k.__l2.lh* A_0)
    {
        kjn((Garrimex.Util.fj*)p, (Garrimex.Util.fj*)A_0);
        return p;
    }

    internal static unsafe void* DestroyMx(Garrimex.Util.mx* p, size_t A_0)
    {
        kli(p);
        if (unchecked((A_0 & 1) != 0))
        {
            delete(p, 12);
        }
        return p;
    }

    internal static unsafe ly* MoveAssignLy(ly* p, ly* A_0)
    {
        kly((Garrimex.Util.lz*)p, (Garrimex.Util.lz*)A_0);
        return p;
    }

    internal static unsafe void* DestroyMy(Garrimex.Util.my* p, size_t A_0)
    {
        klj(p);
        if (unchecked((A_0 & 1) != 0))
        {
            delete(p, 12);
        }
        return p;
    }

    internal static unsafe lx* MoveAssignLx(lx* p, lx* A_0)
    {
        klz((Garrimex.Util.ma*)p, (Garrimex.Util.ma*)A_0);
        return p;
    }

    internal static unsafe void* DestroyMz(Garrimex.Util.mz* p, size_t A_0)
    {
        klk(p);
        if (unchecked((A_0 & 1) != 0))
        {
            delete(p, 12);
        }
        return p;
    }

    internal static unsafe lw* MoveAssignLw(lw* p, lw* A_0)
    {
        kma((Garrimex.Util.mb*)p, (Garrimex.Util.mb*)A_0);
        return p;
    }

    internal static unsafe void* DestroyNa(Garrimex.Util.na* p, size_t A_0)
    {
        kll(p);
        if (unchecked((A_0 & 1) != 0))
        {
            delete(p, 12);
        }
        return p;
    }

    internal static unsafe Garrimex.Util.al.__l2.ix* MoveAssignIx(Garrimex.Util.al.__l2.ix* p, Garrimex.Util.al.__l2.ix* A_0)
    {
        kht((Garrimex.Util.eq*)p, (Garrimex.Util.eq*)A_0);
        return p;
    }

    internal static unsafe void* DestroyNb(Garrimex.Util.nb* p, size_t A_0)
    {
        klm(p);
        if (unchecked((A_0 & 1) != 0))
        {
            delete(p, 12);
        }
        return p;
    }

    internal static unsafe Garrimex.Util.ao.__l2.iu* MoveAssignIu(Garrimex.Util.ao.__l2.iu* p, Garrimex.Util.ao.__l2.iu* A_0)
    {
        khs((Garrimex.Util.eo*)p, (Garrimex.Util.eo*)A_0);
        return p;
    }

    internal static unsafe void* DestroyNc(Garrimex.Util.nc* p, size_t A_0)
    {
        kln(p);
        if (unchecked((A_0 & 1) != 0))
        {
            delete(p, 12);
        }
        return p;
    }

    internal static unsafe Garrimex.Util.f.__l2.ip* MoveAssignIp(Garrimex.Util.f.__l2.ip* p, Garrimex.Util.f.__l2.ip* A_0)
    {
        khq((Garrimex.Util.en*)p, (Garrimex.Util.en*)A_0);
        return p;
    }

    internal static unsafe void* DestroyNd(Garrimex.Util.nd* p, size_t A_0)
    {
        klo(p);
        if (unchecked((A_0 & 1) != 0))
        {
            delete(p, 12);
        }
        return p;
    }

    internal static unsafe jj* MoveAssignJj(jj* p, jj* A_0)
    {
        kmb((Garrimex.Util.jn*)p, (Garrimex.Util.jn*)A_0);
        return p;
    }

    internal static unsafe void* DestroyNe(Garrimex.Util.ne* p, size_t A_0)
    {
        klp(p);
        if (unchecked((A_0 & 1) != 0))
        {
            delete(p, 12);
        }
        return p;
    }

    internal static unsafe ji* MoveAssignJi(ji* p, ji* A_0)
    {
        kmc((Garrimex.Util.jo*)p, (Garrimex.Util.jo*)A_0);
        return p;
    }

    internal static unsafe void* DestroyNf(Garrimex.Util.nf* p, size_t A_0)
    {
        klq(p);
        if (unchecked((A_0 & 1) != 0))
        {
            delete(p, 12);
        }
        return p;
    }

    internal static unsafe jh* MoveAssignJh(jh* p, jh* A_0)
    {
        kmd((Garrimex.Util.jp*)p, (Garrimex.Util.jp*)A_0);
        return p;
    }

    /// <summary>
    /// Works on the part of p that begins 80 bytes in, passing it first to kme and then to kfw.
    /// </summary>
    internal static unsafe void ResetStdNg(std.ng* p)
    {
        // The byte-level offset arithmetic is needed because the pointer is stepped by bytes, not
        // by std.ng elements.
        var t = (std.ng*)((byte*)p + 80);
        kme(t);
        kfw((std.hu*)t);
    }
    internal static unsafe std.nh* CastToStdNh(std.jv* p)
    {
        return (std.nh*)p;
    }
    internal static unsafe std.ij* AllocateStdBuffer(std.ks* p, size_t _Count)
    {
        return (std.ij*)AllocateAligned(_Count, 44, true);
    }

    internal static unsafe jh* ForwardJh(jh* _Arg)
    {
        return _Arg;
    }

    internal static unsafe ji* ForwardJi(ji* _Arg)
    {
        return _Arg;
    }

    internal static unsafe jj* ForwardJj(jj* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.f.__l2.ip* ForwardIp(Garrimex.Util.f.__l2.ip* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.ao.__l2.iu* ForwardIu(Garrimex.Util.ao.__l2.iu* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.al.__l2.ix* ForwardIx(Garrimex.Util.al.__l2.ix* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.fa* ForwardFa(Garrimex.Util.fa* _Arg)
    {
        return _Arg;
    }

    internal static unsafe lw* ForwardLw(lw* _Arg)
    {
        return _Arg;
    }

    internal static unsafe lx* ForwardLx(lx* _Arg)
    {
        return _Arg;
    }

    internal static unsafe ly* ForwardLy(ly* _Arg)
    {
        return _Arg;
    }


    internal static unsafe Garrimex.Util.k.__l2.lh* ForwardLh(Garrimex.Util.k.__l2.lh* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.i.__l2.lj* ForwardLj(Garrimex.Util.i.__l2.lj* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.bm.__l2.lv* ForwardLv(Garrimex.Util.bm.__l2.lv* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.bm.__l2.lv* ForwardLvAlt(Garrimex.Util.bm.__l2.lv* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.i.__l2.lj* ForwardLjAlt(Garrimex.Util.i.__l2.lj* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.k.__l2.lh* ForwardLhAlt(Garrimex.Util.k.__l2.lh* _Arg)
    {
        return _Arg;
    }

    internal static unsafe ly* ForwardLyAlt(ly* _Arg)
    {
        return _Arg;
    }

    internal static unsafe lx* ForwardLxAlt(lx* _Arg)
    {
        return _Arg;
    }

    internal static unsafe lw* ForwardLwAlt(lw* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.al.__l2.ix* ForwardIxAlt(Garrimex.Util.al.__l2.ix* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.ao.__l2.iu* ForwardIuAlt(Garrimex.Util.ao.__l2.iu* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.f.__l2.ip* ForwardIpAlt(Garrimex.Util.f.__l2.ip* _Arg)
    {
        return _Arg;
    }

    internal static unsafe jj* ForwardJjAlt(jj* _Arg)
    {
        return _Arg;
    }

    internal static unsafe ji* ForwardJiAlt(ji* _Arg)
    {
        return _Arg;
    }

    internal static unsafe jh* ForwardJhAlt(jh* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.lz* ForwardLz(Garrimex.Util.lz* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.ma* ForwardMa(Garrimex.Util.ma* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.mb* ForwardMb(Garrimex.Util.mb* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.jn* ForwardJn(Garrimex.Util.jn* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.jo* ForwardJo(Garrimex.Util.jo* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.jp* ForwardJp(Garrimex.Util.jp* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.me* ForwardMe(Garrimex.Util.me* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.mg* ForwardMg(Garrimex.Util.mg* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.mi* ForwardMi(Garrimex.Util.mi* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.ki* ForwardKi(Garrimex.Util.ki* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.kk* ForwardKk(Garrimex.Util.kk* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.km* ForwardKm(Garrimex.Util.km* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Of its arguments, only p is used; the tag parameters, _Val1 and t are ignored, and p is
    /// handed to kmp as std.ik.
    /// </summary>
    internal static unsafe std.jv* InitializeStdJv(std.jv* p, std._One_then_variadic_args_t std_DOT__One_then_variadic_args_t, std.nh* _Val1, std._Zero_then_variadic_args_t* t)
    {
        kmp((std.ik*)p);
        return p;
    }

    internal static unsafe Garrimex.Util.mo* ForwardMo(Garrimex.Util.mo* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.mp* ForwardMp(Garrimex.Util.mp* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.mq* ForwardMq(Garrimex.Util.mq* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.ll* ForwardLl(Garrimex.Util.ll* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.lm* ForwardLm(Garrimex.Util.lm* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.ln* ForwardLn(Garrimex.Util.ln* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// A null destination skips the write; otherwise the pointer stored at t is copied into *_Ptr.
    /// </summary>
    internal static unsafe void AssignStdIjPtr(std.ks* p, std.ij** _Ptr, std.ij** t)
    {
        if (_Ptr != null)
        {
            *_Ptr = *t;
        }
    }

    /// <summary>
    /// The U1 marshalling attribute returns the result as a one-byte boolean. p is ignored, and the
    /// answer comes from kmt on the two operands.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CompareStdGj(std.nh* p, std.gj* _Left, std.gj* _Right)
    {
        return kmt(_Left, _Right);
    }
    /// <summary>
    /// Returns the same constant no matter what p and _Right are.
    /// </summary>
    internal static unsafe uint StdNilHashCode(std.ks* p, std._Nil _Right)
    {
        return 97612893;
    }
    internal static unsafe std.ks* ViewAsStdKsAlt(std.jw* p)
    {
        return (std.ks*)p;
    }

    /// <summary>
    /// Passes every argument unchanged to hke, with p reinterpreted as std.lp.
    /// </summary>
    internal static unsafe void ConstructStdPair(std.kt* p, std.il* _Ptr, std.piecewise_construct_t* A_1, std.nl* A_2, std.fq* A_3)
    {
        hke((std.lp*)p, _Ptr, A_1, A_2, A_3);
    }

    internal static unsafe Garrimex.Util.ig* ForwardIg(Garrimex.Util.ig* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.ic* ForwardIc(Garrimex.Util.ic* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.ia* ForwardIa(Garrimex.Util.ia* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.js* ForwardJs(Garrimex.Util.js* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.jr* ForwardJr(Garrimex.Util.jr* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.jq* ForwardJq(Garrimex.Util.jq* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// As with AssignStdIjPtr, a null destination means nothing is assigned; otherwise hkf writes t
    /// into _Ptr.
    /// </summary>
    internal static unsafe void AssignStdGj(std.ks* p, std.gj* _Ptr, std.gj* t)
    {
        if (_Ptr != null)
        {
            hkf(_Ptr, t);
        }
    }


    /// <summary>
    /// Same destroy pattern, with an object size of 8 bytes.
    /// </summary>
    internal static unsafe void* DestroyRi(Garrimex.Util.ri* p, size_t A_0)
    {
        kod(p);
        if (unchecked((A_0 & 1) != 0))
        {
            delete(p, 8);
        }
        return p;
    }

    /// <summary>
    /// Wraps the native device profile in a SharedOwnerWrapper2 exposing both read-only and mutable
    /// interfaces.
    /// </summary>
    internal static unsafe DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstDeviceProfile, DotNetApiInterface.IDeviceProfile> WrapDeviceProfile(Garrimex.Util.rl* data)
    {
        return new SharedOwnerWrapper2(data);
    }

    internal static unsafe Garrimex.Util.rl* ForwardRl(Garrimex.Util.rl* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.rn* ForwardRn(Garrimex.Util.rn* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.rm* ForwardRm(Garrimex.Util.rm* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.ry* ForwardRy(Garrimex.Util.ry* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.rw* ForwardRw(Garrimex.Util.rw* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.rz* ForwardRz(Garrimex.Util.rz* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.rj* ForwardRj(Garrimex.Util.rj* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.rk* ForwardRk(Garrimex.Util.rk* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.rs* ForwardRs(Garrimex.Util.rs* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.rr* ForwardRr(Garrimex.Util.rr* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.ru* ForwardRu(Garrimex.Util.ru* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.rx* ForwardRx(Garrimex.Util.rx* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Garrimex.Util.rt* ForwardRt(Garrimex.Util.rt* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// kzj supplies the string layout held by the case-insensitive string, and ReadCppString
    /// decodes it, so invalid UTF-8 throws here too.
    /// </summary>
    internal static unsafe string CaseInsensitiveToString(Garrimex.Util.CaseInsensitiveString* cis)
    {
        return ReadCppString(kzj(cis));
    }
    /// <summary>
    /// Writes a managed runtime id into the native object and returns p.
    /// </summary>
    internal static unsafe Garrimex.Util.RunTimeID* SetRunTimeId(Garrimex.Util.RunTimeID* p, DotNetApiInterface.IRuntimeId csID)
    {
        // An id that IsNullObject reports as null is stored as 0 rather than being read.
        ulong id = 0;
        if (!IsNullObject(csID))
        {
            id = csID.Id;
        }
        // kzl receives the final value, so 0 is what the native side sees for a missing id.
        kzl(p, id);
        return p;
    }

    /// <summary>
    /// Both release helpers cast to their paired std types and forward to native routines.
    /// </summary>
    internal static unsafe void ReleaseVq(std.vq* p)
    {
        kpp((std.wd*)p);
    }

    internal static unsafe void ReleaseVr(std.vr* p)
    {
        kqm((std.wk*)p);
    }
    /// <summary>
    /// Gives back a read-only shared owner whose records hold DomainMemberState values with
    /// ADomainMemberHandlerData.
    /// </summary>
    internal static unsafe DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DomainMemberState, DotNetApiInterface.ADomainMemberHandlerData>> WrapDomainMemberState(Garrimex.Util.uo* data)
    {
        return new SharedStateRecordOwner(data);
    }
}
