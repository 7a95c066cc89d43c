/*
 * Connects native pointers to the managed DotNetApiInterface types through many small static
 * helpers on Module1. The Wrap helpers build a new managed wrapper around a native pointer and
 * keep no state here. The Destroy, Release, Assign and CopyConstruct helpers pass pointers, often
 * reinterpreted as another native type, on to separate native functions. Some helpers then free
 * memory of a fixed byte size, depending on a flag bit. Write helpers copy managed values straight
 * into native memory at fixed byte offsets. Many members are identity functions that return their
 * pointer argument unchanged.
 */
using System.Security.Cryptography;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using System.Collections.Generic;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using CoreManagedWrapper;


internal partial class Module1
{
    /// <summary>
    /// Identity helper: returns the pointer it gets, never dereferences it, and passes a null
    /// pointer straight through; each PassThroughPointer member below follows the same pattern.
    /// </summary>
    internal static unsafe std.bpw* PassThroughPointer1(std.bpw* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.bpc* PassThroughPointer2(Garrimex.Util.bpc* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.bpj* PassThroughPointer3(Garrimex.Util.bpj* _Arg) => _Arg;
    /// <summary>
    /// Copy-constructs the entry at _Ptr from t in two parts: the value at offset 0 as a RunTimeID,
    /// then the value at offset 8 as an FSPath.
    /// </summary>
    internal static unsafe void CopyConstructEntry(std.bpi* p, std.bpo* _Ptr, std.bpw* t)
    {
        // Kept separately so that the finally block can hand both the saved and the current
        // pointer to delete.
        var _Ptr_sav = _Ptr;
        // Set to true only once construction has finished or been skipped; while it is false, the
        // finally block treats the object as partly built.
        var proceed = false;
    try
    {
        // A null destination means there is nothing to build, so the method returns early with
        // proceed set and the cleanup is skipped.
        if (_Ptr == null)
        {
            proceed = true;
            return;
        }
        // The first part starts at offset 0 of both objects; it must be copied before the FSPath
        // at offset 8, because a failure here leaves nothing of the second part to undo.
        kzl((Garrimex.Util.RunTimeID*)_Ptr, (Garrimex.Util.RunTimeID*)t);
        // The second part begins 8 bytes in, e.g. _Ptr = 0x1000 gives 0x1008, and the same offset
        // is used on the source t.
        ote((Garrimex.Util.FSPath*)((byte*)_Ptr + 8L), (Garrimex.Util.FSPath*)((byte*)t + 8L));
        // Reached only if both copy calls return normally; setting the flag here stops the delete
        // in finally.
        proceed = true;
    }
    finally
    {
        // Runs only when an exception left one of the copy calls without reaching proceed = true,
        // so the partly built storage goes to delete before the exception continues upward.
        if (!proceed)
        {
            delete(_Ptr_sav, _Ptr);
        }
    }
    }
    internal static unsafe Garrimex.Util.atz* PassThroughPointer4(Garrimex.Util.atz* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.auo* PassThroughPointer5(Garrimex.Util.auo* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.bow* PassThroughPointer6(Garrimex.Util.bow* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.boe* PassThroughPointer7(Garrimex.Util.boe* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.bov* PassThroughPointer8(Garrimex.Util.bov* _Arg) => _Arg;
    /// <summary>
    /// Copy-constructs one RunTimeID, with the same null check and exception cleanup as
    /// CopyConstructEntry but without its second part at offset 8.
    /// </summary>
    internal static unsafe void CopyConstructRunTimeId(std.bph* p, Garrimex.Util.RunTimeID* _Ptr, Garrimex.Util.RunTimeID* t)
    {
    var _Ptr_sav = _Ptr;
    var proceed = false;
    try
    {
        if (_Ptr == null)
{
            proceed = true;
            return;
}
        // A single call copies the whole value; if it throws, proceed stays false and the finally
        // block calls delete.
        kzl(_Ptr, t);
        proceed = true;
    }
    finally
    {
        if (!proceed)
{
            delete(_Ptr_sav, _Ptr);
}
    }
}
    /// <summary>
    /// Each call allocates a new WCompleteVersionNumber around data, so two calls with the same
    /// pointer give two distinct managed objects.
    /// </summary>
    internal static unsafe DotNetApiInterface.ACompleteVersionNumber WrapCompleteVersionNumber(Garrimex.API.CompleteVersionNumber* data) => new WCompleteVersionNumber(data);
    /// <summary>
    /// Returns a read-only owner interface; the concrete MediumStateRecordOwner receives the raw
    /// bri pointer unchanged.
    /// </summary>
    internal static unsafe DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.UpdaterState, DotNetApiInterface.AUpdaterData>> WrapConstStateRecordOwner(Garrimex.Util.bri* data) => new MediumStateRecordOwner(data);
    /// <summary>
    /// Destroy-and-free helper: mnh runs first on the object, and bit 0 of flags then decides
    /// whether its memory is released as well.
    /// </summary>
    internal static unsafe void* DestroyRoamingProfileAndFree(Garrimex.Util.brh* p, uint flags)
    {
        mnh(p);
        // Only bit 0 is tested: flags = 1 or 3 frees the 8 bytes, while flags = 0 or 2 leaves the
        // storage to its owner, e.g. for an object held inside a larger one.
        if ((flags & 1) != 0)
        {
            delete(p, 8);
        }
        // p is returned in both cases, even after delete has run, so a caller may compare it but
        // must not dereference it when bit 0 was set.
        return p;
    }
    /// <summary>
    /// Same pattern as DestroyRoamingProfileAndFree, with mnl as the destroy step and the same
    /// 8-byte release.
    /// </summary>
    internal static unsafe void* DestroyUpdaterAndFree(Garrimex.Util.brg* p, uint flags)
    {
        mnl(p);
        if ((flags & 1) != 0)
        {
            delete(p, 8);
        }
        return p;
    }
    /// <summary>
    /// Wraps a brj pointer in an owner that exposes both the const and the writable updater
    /// interface.
    /// </summary>
    internal static unsafe DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstUpdater, DotNetApiInterface.IUpdater> WrapSharedUpdater(Garrimex.Util.brj* data) => new MediumUpdaterOwner(data);
    internal static unsafe DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstRoamingProfile, DotNetApiInterface.IRoamingProfile> WrapSharedRoamingProfile(Garrimex.Util.brk* data) => new MediumRoamingProfileOwner(data);
    /// <summary>
    /// Release helper: reinterprets the bss pointer as a bst and forwards it to mor; nothing is
    /// freed here.
    /// </summary>
    internal static unsafe void ReleaseBssHandle(CoreManagedWrapper.bss* p) => mor((Garrimex.Util.bst*)p);
    /// <summary>
    /// Forwards to moh after viewing the nested bsp type as brr; the cast alters no bits of the
    /// pointer.
    /// </summary>
    internal static unsafe void ReleaseBspHandle(Garrimex.Util.ai.__l2.bsp* p) => moh((Garrimex.Util.brr*)p);
    /// <summary>
    /// Builds a new StateRecordWrapper2 around item on every call.
    /// </summary>
    internal static unsafe DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.UpdaterState, DotNetApiInterface.AUpdaterData> WrapStateRecordUpdater(Garrimex.Util.brm* item) => new StateRecordWrapper2(item);
    internal static unsafe Garrimex.Util.bri* PassThroughPointer9(Garrimex.Util.bri* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.brj* PassThroughPointer10(Garrimex.Util.brj* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.brk* PassThroughPointer11(Garrimex.Util.brk* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.brr* PassThroughPointer12(Garrimex.Util.brr* _Arg) => _Arg;
    internal static unsafe std.bsq* PassThroughPointer13(std.bsq* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.bsu* PassThroughPointer14(Garrimex.Util.bsu* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.bsy* PassThroughPointer15(Garrimex.Util.bsy* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.btb* PassThroughPointer16(Garrimex.Util.btb* _Arg) => _Arg;
    /// <summary>
    /// Same destroy-then-maybe-free pattern; with bit 0 set, 12 bytes are released rather than 8.
    /// </summary>
    internal static unsafe void* DestroyBtcAndFree(Garrimex.Util.btc* p, uint flags)
    {
        mph(p);
        if ((flags & 1) != 0)
        {
            delete(p, 12);
        }
        return p;
    }
    /// <summary>
    /// Assignment helper: moy receives both pointers viewed as brr, and returning the destination p
    /// allows calls to be chained the way an assignment operator's result is.
    /// </summary>
    internal static unsafe Garrimex.Util.ai.__l2.bsp* AssignBspFrom(Garrimex.Util.ai.__l2.bsp* p, Garrimex.Util.ai.__l2.bsp* source)
    {
        moy((Garrimex.Util.brr*)p, (Garrimex.Util.brr*)source);
        return p;
    }
    /// <summary>
    /// Destroys through mpi and, when bit 0 of flags is set, frees 12 bytes.
    /// </summary>
    internal static unsafe void* DestroyBtdAndFree(Garrimex.Util.btd* p, uint flags)
    {
        mpi(p);
        if ((flags & 1) != 0)
        {
            delete(p, 12);
        }
        return p;
    }
    /// <summary>
    /// Assigns source into p through mpl on the bst view of both and returns p for chaining.
    /// </summary>
    internal static unsafe CoreManagedWrapper.bss* AssignBssFrom(CoreManagedWrapper.bss* p, CoreManagedWrapper.bss* source)
    {
        mpl((Garrimex.Util.bst*)p, (Garrimex.Util.bst*)source);
        return p;
    }
    internal static unsafe Garrimex.Util.brq* PassThroughPointer17(Garrimex.Util.brq* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.brl* PassThroughPointer18(Garrimex.Util.brl* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.brp* PassThroughPointer19(Garrimex.Util.brp* _Arg) => _Arg;
    internal static unsafe CoreManagedWrapper.bss* PassThroughPointer20(CoreManagedWrapper.bss* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.ai.__l2.bsp* PassThroughPointer21(Garrimex.Util.ai.__l2.bsp* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.ai.__l2.bsp* PassThroughPointer22(Garrimex.Util.ai.__l2.bsp* _Arg) => _Arg;
    internal static unsafe CoreManagedWrapper.bss* PassThroughPointer23(CoreManagedWrapper.bss* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.bst* PassThroughPointer24(Garrimex.Util.bst* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.bsw* PassThroughPointer25(Garrimex.Util.bsw* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.bta* PassThroughPointer26(Garrimex.Util.bta* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.bsj* PassThroughPointer27(Garrimex.Util.bsj* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.bso* PassThroughPointer28(Garrimex.Util.bso* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.bsk* PassThroughPointer29(Garrimex.Util.bsk* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.bsf* PassThroughPointer30(Garrimex.Util.bsf* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.bsr* PassThroughPointer31(Garrimex.Util.bsr* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.bsl* PassThroughPointer32(Garrimex.Util.bsl* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.bsa* PassThroughPointer33(Garrimex.Util.bsa* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.brz* PassThroughPointer34(Garrimex.Util.brz* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.brx* PassThroughPointer35(Garrimex.Util.brx* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.bse* PassThroughPointer36(Garrimex.Util.bse* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.bsd* PassThroughPointer37(Garrimex.Util.bsd* _Arg) => _Arg;
    /// <summary>
    /// Marked SpecialName so it can act as an operator; it ignores right and returns p, so the
    /// target's contents stay exactly as they were.
    /// </summary>
    [SpecialName]
    internal static unsafe std.fq* ReturnLeftOperand(std.fq* p, std.fq* right) => p;
    /// <summary>
    /// Forwards to mpt after reinterpreting the bti pointer as btj.
    /// </summary>
    internal static unsafe void ReleaseBtiHandle(CoreManagedWrapper.bti* p) => mpt((Garrimex.Util.btj*)p);
    /// <summary>
    /// Builds a new WProgressProvider each time; the native object is passed in as is.
    /// </summary>
    internal static unsafe DotNetApiInterface.IProgressProvider WrapProgressProvider(Garrimex.Util.ProgressProvider* unmanagedObject) => new WProgressProvider(unmanagedObject);
    /// <summary>
    /// Destroys through mqa and frees 12 bytes only when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* DestroyBtoAndFree(Garrimex.Util.bto* p, uint flags)
    {
        mqa(p);
        if ((flags & 1) != 0)
        {
            delete(p, 12);
        }
        return p;
    }
    /// <summary>
    /// Assigns through mqb on the btj view of both pointers and returns the destination.
    /// </summary>
    internal static unsafe CoreManagedWrapper.bti* AssignBtiFrom(CoreManagedWrapper.bti* p, CoreManagedWrapper.bti* source)
    {
        mqb((Garrimex.Util.btj*)p, (Garrimex.Util.btj*)source);
        return p;
    }
    internal static unsafe CoreManagedWrapper.bti* PassThroughPointer38(CoreManagedWrapper.bti* _Arg) => _Arg;
    internal static unsafe CoreManagedWrapper.bti* PassThroughPointer39(CoreManagedWrapper.bti* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.btj* PassThroughPointer40(Garrimex.Util.btj* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.btk* PassThroughPointer41(Garrimex.Util.btk* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.btn* PassThroughPointer42(Garrimex.Util.btn* _Arg) => _Arg;
    /// <summary>
    /// Returns true only for a null reference; any instance, even a boxed default value, gives
    /// false, and the result is marshalled as a one-byte bool because of the U1 attribute.
    /// </summary>
    [return:MarshalAs(UnmanagedType.U1)]
    internal static bool IsNullObject(object inObj) => (inObj is object) ? false : true;
    /// <summary>
    /// Each call creates a new WDiskSentinel around t.
    /// </summary>
    internal static unsafe DotNetApiInterface.IDiskSentinel WrapDiskSentinel(Garrimex.Util.btz* t) => new WDiskSentinel(t);
    /// <summary>
    /// Read-only owner for disk state records, built as a new DiskSentinelOwner on each call.
    /// </summary>
    internal static unsafe DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DiskState, DotNetApiInterface.ADiskSentinelData>> WrapConstDiskStateOwner(Garrimex.Util.bua* data) => new DiskSentinelOwner(data);
    /// <summary>
    /// Destroys through mqu; with bit 0 of flags set it frees 8 bytes, the same size as the updater
    /// and roaming-profile helpers.
    /// </summary>
    internal static unsafe void* DestroyBtzAndFree(Garrimex.Util.btz* p, uint flags)
    {
        mqu(p);
        if ((flags & 1) != 0)
        {
            delete(p, 8);
        }
        return p;
    }
    /// <summary>
    /// Forwards to mrf on the bun view of the pointer.
    /// </summary>
    internal static unsafe void ReleaseBumHandle(CoreManagedWrapper.bum* p) => mrf((Garrimex.Util.bun*)p);
    /// <summary>
    /// Forwards the nested buk pointer to mqz as a bud.
    /// </summary>
    internal static unsafe void ReleaseBukHandle(Garrimex.Util.n.__l2.buk* p) => mqz((Garrimex.Util.bud*)p);
    /// <summary>
    /// Builds a new StateRecordWrapper3 around item.
    /// </summary>
    internal static unsafe DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DiskState, DotNetApiInterface.ADiskSentinelData> WrapDiskStateRecord(Garrimex.Util.buc* item) => new StateRecordWrapper3(item);
    internal static unsafe Garrimex.Util.bua* PassThroughPointer43(Garrimex.Util.bua* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.bud* PassThroughPointer44(Garrimex.Util.bud* _Arg) => _Arg;
    internal static unsafe std.bul* PassThroughPointer45(std.bul* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.buo* PassThroughPointer46(Garrimex.Util.buo* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.bus* PassThroughPointer47(Garrimex.Util.bus* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.buv* PassThroughPointer48(Garrimex.Util.buv* _Arg) => _Arg;
    /// <summary>
    /// Destroys through mrr, freeing 12 bytes when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* DestroyBuwAndFree(Garrimex.Util.buw* p, uint flags)
    {
        mrr(p);
        if ((flags & 1) != 0)
        {
            delete(p, 12);
        }
        return p;
    }
    /// <summary>
    /// Assigns through mrm on the bud view of both pointers and returns p.
    /// </summary>
    internal static unsafe Garrimex.Util.n.__l2.buk* AssignBukFrom(Garrimex.Util.n.__l2.buk* p, Garrimex.Util.n.__l2.buk* source)
    {
        mrm((Garrimex.Util.bud*)p, (Garrimex.Util.bud*)source);
        return p;
    }
    /// <summary>
    /// Destroys through mrs, freeing 12 bytes when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* DestroyBuxAndFree(Garrimex.Util.bux* p, uint flags)
    {
        mrs(p);
        if ((flags & 1) != 0)
        {
            delete(p, 12);
        }
        return p;
    }
    /// <summary>
    /// Assigns through mru on the bun view of both pointers and returns p.
    /// </summary>
    internal static unsafe CoreManagedWrapper.bum* AssignBumFrom(CoreManagedWrapper.bum* p, CoreManagedWrapper.bum* source)
    {
        mru((Garrimex.Util.bun*)p, (Garrimex.Util.bun*)source);
        return p;
    }
    internal static unsafe CoreManagedWrapper.bum* PassThroughPointer49(CoreManagedWrapper.bum* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.n.__l2.buk* PassThroughPointer50(Garrimex.Util.n.__l2.buk* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.n.__l2.buk* PassThroughPointer51(Garrimex.Util.n.__l2.buk* _Arg) => _Arg;
    internal static unsafe CoreManagedWrapper.bum* PassThroughPointer52(CoreManagedWrapper.bum* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.bun* PassThroughPointer53(Garrimex.Util.bun* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.buq* PassThroughPointer54(Garrimex.Util.buq* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.buu* PassThroughPointer55(Garrimex.Util.buu* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.buf* PassThroughPointer56(Garrimex.Util.buf* _Arg) => _Arg;
    /// <summary>
    /// Each call gives a new WLogSystemConfig around data.
    /// </summary>
    internal static unsafe DotNetApiInterface.ALogSystemConfig WrapLogSystemConfig(Garrimex.Util.LogConfig* data) => new WLogSystemConfig(data);
    /// <summary>
    /// Each call gives a new WLogSystemSettings around data.
    /// </summary>
    internal static unsafe DotNetApiInterface.ALogSystemSettings WrapLogSystemSettings(Garrimex.API.LogSystemSettings* data) => new WLogSystemSettings(data);
    /// <summary>
    /// Fills native LogSystemSettings from a managed value: two bools at bytes 0 and 1, then two
    /// severities as single signed bytes at 2 and 3.
    /// </summary>
    internal static unsafe Garrimex.API.LogSystemSettings* WriteLogSystemSettings(Garrimex.API.LogSystemSettings* p, ALogSystemSettings data)
    {
        // mry is called on p before any field is written, so whatever it stores in bytes 0 to 3 is
        // overwritten by the values below; moving this call after the writes would let it replace
        // them.
        mry(p);
        *((sbyte*)((byte*)p + 2L)) = (sbyte)data.MinSeverityToAggregate;
        *((sbyte*)((byte*)p + 3L)) = (sbyte)data.MinSeverityToLog;
        *((bool*)p) = data.LogSendingEnabled;
        *((bool*)((byte*)p + 1L)) = data.LogDeletingEnabled;
        // Returns the same pointer it received, with the four bytes now filled from data.
        return p;
    }
    /// <summary>
    /// Packs a uint pair into two consecutive 32-bit slots at t: the key in the first, the value in
    /// the second.
    /// </summary>
    internal static unsafe std.bva* PackKeyValuePair(std.bva* t, KeyValuePair<uint, uint> p)
    {
        // The casts to int keep the bit pattern, so a key of 4294967295 is stored as -1, which has
        // the same 32 bits.
        var v = p.Value;
            *((int*)t + 0) = (int)p.Key;
        *((int*)t + 1) = (int)v;
            // Returns t so the call can be used where the packed pair is expected.
            return t;
    }
    /// <summary>
    /// mtu takes the PathElement and its result goes to ReadCppString, which builds the managed
    /// string.
    /// </summary>
    internal static unsafe string ReadPathElementString(Garrimex.Util.PathElement* pathElement) => ReadCppString(mtu(pathElement));
    /// <summary>
    /// Creates a new WFileMetadata around data.
    /// </summary>
    internal static unsafe DotNetApiInterface.AFileMetadata WrapFileMetadata(Garrimex.API.FileMetadata* data) => new WFileMetadata(data);
    internal static unsafe DotNetApiInterface.AThumbnailMetadata WrapThumbnailMetadata(Garrimex.Util.ThumbnailMetadata* data) => new WThumbnailMetadata(data);
    /// <summary>
    /// Read-only owner for auth state records, built as a new AuthStateOwner.
    /// </summary>
    internal static unsafe DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.AuthState, DotNetApiInterface.AAuthHandlerData>> WrapConstAuthStateOwner(Garrimex.Util.bwv* data) => new AuthStateOwner(data);
    /// <summary>
    /// Destroys through muj and frees 8 bytes when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* DestroyBwuAndFree(Garrimex.Util.bwu* p, uint flags)
    {
        muj(p);
        if ((flags & 1) != 0)
        {
            delete(p, 8);
        }
        return p;
    }
    /// <summary>
    /// Destroys through mui and frees 8 bytes when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* DestroyBwtAndFree(Garrimex.Util.bwt* p, uint flags)
    {
        mui(p);
        if ((flags & 1) != 0)
        {
            delete(p, 8);
        }
        return p;
    }
    /// <summary>
    /// Wraps the native auth handle in an owner that exposes const and writable auth handler
    /// interfaces.
    /// </summary>
    internal static unsafe DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstAuthHandler, DotNetApiInterface.IAuthHandler> WrapSharedAuthHandler(Garrimex.Util.NativeAuthHandle* data) => new AuthHandleSharedOwner(data);
    internal static unsafe DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstUserHandler, DotNetApiInterface.IUserHandler> WrapSharedUserHandler(Garrimex.Util.NativeUserHandle* data) => new UserHandleSharedOwner(data);
    /// <summary>
    /// Forwards to mwi on the byf view of the pointer.
    /// </summary>
    internal static unsafe void ReleaseByeHandle(CoreManagedWrapper.bye* p) => mwi((Garrimex.Util.byf*)p);
    /// <summary>
    /// Forwards the nested byd pointer to mvy as a bxe.
    /// </summary>
    internal static unsafe void ReleaseBydHandle(Garrimex.Util.j.__l2.byd* p) => mvy((Garrimex.Util.bxe*)p);
    /// <summary>
    /// Builds a new AuthStateRecord around item.
    /// </summary>
    internal static unsafe DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.AuthState, DotNetApiInterface.AAuthHandlerData> WrapAuthStateRecord(Garrimex.Util.NativeEventArgs* item) => new AuthStateRecord(item);
    /// <summary>
    /// mpk is called with false on the object viewed as brv; a true result yields null instead of a
    /// wrapper, so callers must check for null.
    /// </summary>
    internal static unsafe DotNetApiInterface.IUpdaterTransactions WrapUpdaterTransactions(Garrimex.Util.brg* unmanagedObject) => mpk((Garrimex.Util.brv*)unmanagedObject, false) ? null : new WUpdaterTransactions(unmanagedObject);
    /// <summary>
    /// Same null-or-wrapper choice, with lrx tested on the awd view of the handle.
    /// </summary>
    internal static unsafe DotNetApiInterface.ISessionSentinelTransactions WrapSessionSentinelTransactions(Garrimex.Util.NativeHandleRef* unmanagedObject) => lrx((Garrimex.Util.awd*)unmanagedObject, false) ? null : new WSessionSentinelTransactions(unmanagedObject);
    /// <summary>
    /// lke on the aob view decides: true gives null, false gives a new WPolicySentinelTransactions.
    /// </summary>
    internal static unsafe DotNetApiInterface.IPolicySentinelTransactions WrapPolicySentinelTransactions(Garrimex.Util.anp* unmanagedObject) => lke((Garrimex.Util.aob*)unmanagedObject, false) ? null : new WPolicySentinelTransactions(unmanagedObject);
    /// <summary>
    /// mxa on the bxr view decides between null and a new WUserHandlerTransactions.
    /// </summary>
    internal static unsafe DotNetApiInterface.IUserHandlerTransactions WrapUserHandlerTransactions(Garrimex.Util.bwu* unmanagedObject) => mxa((Garrimex.Util.bxr*)unmanagedObject, false) ? null : new WUserHandlerTransactions(unmanagedObject);
    /// <summary>
    /// lqc on the auj view decides between null and a new WTresorHandlerTransactions.
    /// </summary>
    internal static unsafe DotNetApiInterface.ITresorHandlerTransactions WrapTresorHandlerTransactions(Garrimex.Util.ato* unmanagedObject) => lqc((Garrimex.Util.auj*)unmanagedObject, false) ? null : new WTresorHandlerTransactions(unmanagedObject);
    /// <summary>
    /// kyi on the wh view decides between null and a new WDomainHandlerTransactions.
    /// </summary>
    internal static unsafe DotNetApiInterface.IDomainHandlerTransactions WrapDomainHandlerTransactions(Garrimex.Util.uj* unmanagedObject) => kyi((Garrimex.Util.wh*)unmanagedObject, false) ? null : new WDomainHandlerTransactions(unmanagedObject);
    internal static unsafe Garrimex.Util.NativeAuthHandle* PassThroughPointer57(Garrimex.Util.NativeAuthHandle* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.NativeUserHandle* PassThroughPointer58(Garrimex.Util.NativeUserHandle* _Arg) => _Arg;
    /// <summary>
    /// Destroys through mwy and frees 12 bytes when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* DestroyBylAndFree(Garrimex.Util.byl* p, uint flags)
    {
        mwy(p);
        if ((flags & 1) != 0)
        {
            delete(p, 12);
        }
        return p;
    }
    /// <summary>
    /// Assigns through mwp on the bxe view of both pointers and returns p.
    /// </summary>
    internal static unsafe Garrimex.Util.j.__l2.byd* AssignBydFrom(Garrimex.Util.j.__l2.byd* p, Garrimex.Util.j.__l2.byd* source)
    {
        mwp((Garrimex.Util.bxe*)p, (Garrimex.Util.bxe*)source);
        return p;
    }
    /// <summary>
    /// Destroys through mwz and frees 12 bytes when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* DestroyBymAndFree(Garrimex.Util.bym* p, uint flags)
    {
        mwz(p);
        if ((flags & 1) != 0)
        {
            delete(p, 12);
        }
        return p;
    }
    /// <summary>
    /// Assigns through mxe on the byf view of both pointers and returns p.
    /// </summary>
    internal static unsafe CoreManagedWrapper.bye* AssignByeFrom(CoreManagedWrapper.bye* p, CoreManagedWrapper.bye* source)
    {
        mxe((Garrimex.Util.byf*)p, (Garrimex.Util.byf*)source);
        return p;
    }
    internal static unsafe Garrimex.Util.brg* PassThroughPointer59(Garrimex.Util.brg* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.NativeHandleRef* PassThroughPointer60(Garrimex.Util.NativeHandleRef* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.anp* PassThroughPointer61(Garrimex.Util.anp* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.NativeWritableUserHandle* PassThroughPointer62(Garrimex.Util.NativeWritableUserHandle* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.NativeWritableAuthHandle* PassThroughPointer63(Garrimex.Util.NativeWritableAuthHandle* _Arg) => _Arg;
    internal static unsafe CoreManagedWrapper.bye* PassThroughPointer64(CoreManagedWrapper.bye* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.j.__l2.byd* PassThroughPointer65(Garrimex.Util.j.__l2.byd* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.j.__l2.byd* PassThroughPointer66(Garrimex.Util.j.__l2.byd* _Arg) => _Arg;
    internal static unsafe CoreManagedWrapper.bye* PassThroughPointer67(CoreManagedWrapper.bye* _Arg) => _Arg;
    /// <summary>
    /// Passes the range start, the element count and _Al on to jns together with a tag value; a
    /// count of 0 is forwarded unchanged.
    /// </summary>
    internal static unsafe void ConstructRange(Garrimex.Util.fv* _First, uint _Count, std.bxy* _Al)
    {
        // The tag is a default value and is passed only for its type, which takes part in choosing
        // the jns overload.
        std.fm tag = default(std.fm);
        jns(_First, _Count, _Al, tag);
    }
    internal static unsafe Garrimex.Util.byf* PassThroughPointer68(Garrimex.Util.byf* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.byh* PassThroughPointer69(Garrimex.Util.byh* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.byk* PassThroughPointer70(Garrimex.Util.byk* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.bxq* PassThroughPointer71(Garrimex.Util.bxq* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.bxo* PassThroughPointer72(Garrimex.Util.bxo* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.aob* PassThroughPointer73(Garrimex.Util.aob* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.awd* PassThroughPointer74(Garrimex.Util.awd* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.brv* PassThroughPointer75(Garrimex.Util.brv* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.aoe* PassThroughPointer76(Garrimex.Util.aoe* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.awi* PassThroughPointer77(Garrimex.Util.awi* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.bsg* PassThroughPointer78(Garrimex.Util.bsg* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.bxx* PassThroughPointer79(Garrimex.Util.bxx* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.bxw* PassThroughPointer80(Garrimex.Util.bxw* _Arg) => _Arg;
    /// <summary>
    /// Read-only owner for roaming profile state records, built as a new RoamingProfileSharedOwner.
    /// </summary>
    internal static unsafe DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.RoamingProfileState, DotNetApiInterface.ARoamingProfileData>> WrapConstRoamingProfileOwner(Garrimex.Util.NativeRoamingProfile* data) => new RoamingProfileSharedOwner(data);
    /// <summary>
    /// Forwards to mye on the bzg view of the pointer.
    /// </summary>
    internal static unsafe void ReleaseBzfHandle(CoreManagedWrapper.bzf* p) => mye((Garrimex.Util.bzg*)p);
    /// <summary>
    /// Forwards the nested bze pointer to mxy as a byy.
    /// </summary>
    internal static unsafe void ReleaseBzeHandle(Garrimex.Util.ae.__l2.bze* p) => mxy((Garrimex.Util.byy*)p);
    /// <summary>
    /// The base pointer is reinterpreted as RoamingProfileNativeRecord with no runtime check, so
    /// item must already point to that record layout.
    /// </summary>
    internal static unsafe DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.RoamingProfileState, DotNetApiInterface.ARoamingProfileData> WrapRoamingStateRecord(Garrimex.Util.NativeRoamingStateBase* item) => new RoamingProfileStateRecord((Garrimex.Util.RoamingProfileNativeRecord*)item);
    internal static unsafe Garrimex.Util.NativeRoamingProfile* PassThroughPointer81(Garrimex.Util.NativeRoamingProfile* _Arg) => _Arg;
    /// <summary>
    /// Destroys through myq and frees 12 bytes when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* DestroyBzmAndFree(Garrimex.Util.bzm* p, uint flags)
    {
        myq(p);
        if ((flags & 1) != 0)
        {
            delete(p, 12);
        }
        return p;
    }
    /// <summary>
    /// Assigns through myl on the byy view of both pointers and returns p.
    /// </summary>
    internal static unsafe Garrimex.Util.ae.__l2.bze* AssignBzeFrom(Garrimex.Util.ae.__l2.bze* p, Garrimex.Util.ae.__l2.bze* source)
    {
        myl((Garrimex.Util.byy*)p, (Garrimex.Util.byy*)source);
        return p;
    }
    /// <summary>
    /// Destroys through myr and frees 12 bytes when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* DestroyBznAndFree(Garrimex.Util.bzn* p, uint flags)
    {
        myr(p);
        if ((flags & 1) != 0)
        {
            delete(p, 12);
        }
        return p;
    }
    /// <summary>
    /// Assigns through mys on the bzg view of both pointers and returns p.
    /// </summary>
    internal static unsafe CoreManagedWrapper.bzf* AssignBzfFrom(CoreManagedWrapper.bzf* p, CoreManagedWrapper.bzf* source)
    {
        mys((Garrimex.Util.bzg*)p, (Garrimex.Util.bzg*)source);
        return p;
    }
    internal static unsafe CoreManagedWrapper.bzf* PassThroughPointer82(CoreManagedWrapper.bzf* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.ae.__l2.bze* PassThroughPointer83(Garrimex.Util.ae.__l2.bze* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.ae.__l2.bze* PassThroughPointer84(Garrimex.Util.ae.__l2.bze* _Arg) => _Arg;
    internal static unsafe CoreManagedWrapper.bzf* PassThroughPointer85(CoreManagedWrapper.bzf* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.bzg* PassThroughPointer86(Garrimex.Util.bzg* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.bzi* PassThroughPointer87(Garrimex.Util.bzi* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.bzl* PassThroughPointer88(Garrimex.Util.bzl* _Arg) => _Arg;
    internal static unsafe Garrimex.Util.bza* PassThroughPointer89(Garrimex.Util.bza* _Arg) => _Arg;
    /// <summary>
    /// Read-only owner for user handler state records, built as a new UserHandlerSharedOwner.
    /// </summary>
    internal static unsafe DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.UserHandlerState, DotNetApiInterface.AUserHandlerData>> WrapConstUserHandlerStateOwner(Garrimex.Util.SmallNativeObject* data) => new UserHandlerSharedOwner(data);
    /// <summary>
    /// Read-only owner for contact state records, built as a new ContactSharedOwner.
    /// </summary>
    internal static unsafe DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.ContactState, DotNetApiInterface.AUserInfo>> WrapConstContactStateOwner(Garrimex.Util.SmallContactNativeObject* data) => new ContactSharedOwner(data);
    /// <summary>
    /// Forwards to nam on the cbp view of the pointer.
    /// </summary>
    internal static unsafe void ReleaseCboHandle(CoreManagedWrapper.cbo* p) => nam((Garrimex.Util.cbp*)p);
    /// <summary>
    /// Forwards to krz on the up view of the nested cbc pointer.
    /// </summary>
    internal static unsafe void ReleaseBdcHandle(Garrimex.Util.bd.__l2.cbc* p) => krz((Garrimex.Util.up*)p);
    /// <summary>
    /// Forwards to mzh on the cai view of the nested cbe pointer.
    /// </summary>
    internal static unsafe void ReleaseAtcHandle(Garrimex.Util.at.__l2.cbe* p) => mzh((Garrimex.Util.cai*)p);
    /// <summary>
    /// Destroys the cbr through mze after viewing it as caz; with bit 0 of flags set it frees 28
    /// bytes, the largest size among these helpers.
    /// </summary>
    internal static unsafe void* DestroyCbrAndFree(std.cbr* p, uint flags)
    {
        mze((Garrimex.Util.caz*)p);
        if ((flags & 1) != 0)
        {
            delete(p, 28);
        }
        return p;
    }
    /// <summary>
    /// Uses the same mze step as DestroyCbrAndFree but never frees memory.
    /// </summary>
    internal static unsafe void ReleaseCbuHandle(std.cbu* p) => mze((Garrimex.Util.caz*)p);
    /// <summary>
    /// Also goes to mze through the caz view, so cbr, cbu and cba objects share one release step.
    /// </summary>
    internal static unsafe void ReleaseCbaHandle(Garrimex.Util.cba* p) => mze((Garrimex.Util.caz*)p);
    /// <summary>
    /// Builds a new ContactStateRecord around item.
    /// </summary>
    internal static unsafe DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.ContactState, DotNetApiInterface.AUserInfo> WrapContactStateRecord(Garrimex.Util.ContactNativeRecord* item) => new ContactStateRecord(item);
    /// <summary>
    /// Forwards to nbd on the cce view of the pointer.
    /// </summary>
    internal static unsafe void ReleaseCcdHandle(CoreManagedWrapper.ccd* p) => nbd((Garrimex.Util.cce*)p);
    /// <summary>
    /// Forwards to nav on the cao view of the nested ccb pointer.
    /// </summary>
    internal static unsafe void ReleaseCcbHandle(Garrimex.Util.aj.__l2.ccb* p) => nav((Garrimex.Util.cao*)p);
    /// <summary>
    /// Forwards to nbr on the cci view of the pointer.
    /// </summary>
    internal static unsafe void ReleaseCchHandle(CoreManagedWrapper.cch* p) => nbr((Garrimex.Util.cci*)p);
    /// <summary>
    /// Forwards to nbl on the cap view of the nested ccg pointer.
    /// </summary>
    internal static unsafe void ReleaseCcgHandle(Garrimex.Util.l.__l2.ccg* p) => nbl((Garrimex.Util.cap*)p);
    /// <summary>
    /// Builds a new UserHandlerStateRecord around item.
    /// </summary>
    internal static unsafe DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.UserHandlerState, DotNetApiInterface.AUserHandlerData> WrapUserHandlerStateRecord(Garrimex.Util.UserHandlerNativeRecord* item) => new UserHandlerStateRecord(item);
    /// <summary>
    /// Creates a new WScopeGuard on every call, with no null check.
    /// </summary>
    internal static unsafe DotNetApiInterface.IScopeGuard WrapScopeGuard(Garrimex.Util.ScopeGuard* unmanagedObject) => new WScopeGuard(unmanagedObject);
    /// <summary>
    /// koy on the rp view decides: true gives null, false gives a new WDeviceProfileTransactions.
    /// </summary>
    internal static unsafe DotNetApiInterface.IDeviceProfileTransactions WrapDeviceProfileTransactions(Garrimex.Util.ri* unmanagedObject) => koy((Garrimex.Util.rp*)unmanagedObject, false) ? null : new WDeviceProfileTransactions(unmanagedObject);
    /// <summary>
    /// mpj on the bsb view decides between null and a new WRoamingProfileTransactions.
    /// </summary>
    internal static unsafe DotNetApiInterface.IRoamingProfileTransactions WrapRoamingProfileTransactions(Garrimex.Util.brh* unmanagedObject) => mpj((Garrimex.Util.bsb*)unmanagedObject, false) ? null : new WRoamingProfileTransactions(unmanagedObject);
    /// <summary>
    /// kls on the jc view decides between null and a new WDrmTransactions.
    /// </summary>
    internal static unsafe DotNetApiInterface.IDrmTransactions WrapDrmTransactions(Garrimex.Util.ei* unmanagedObject) => kls((Garrimex.Util.jc*)unmanagedObject, false) ? null : new WDrmTransactions(unmanagedObject);
}
