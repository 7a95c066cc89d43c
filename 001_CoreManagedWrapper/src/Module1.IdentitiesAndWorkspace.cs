/*
 * Converts between native structures and the managed API through small static helpers that
 * destroy, copy-assign, release, marshal, wrap or pass through native pointers. Each Destroy
 * helper runs a teardown call on its object and then frees the storage only when bit 0 of flags is
 * set, returning the pointer either way. Each CopyAssign helper casts both pointers to a shared
 * base type, delegates the copy and returns the destination. Marshal helpers first reset the
 * native struct and then write managed values at fixed byte offsets. Wrap helpers build managed
 * wrapper objects around native pointers, and some return null when a check on the pointer returns
 * true.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Runs the teardown call on p, then frees 12 bytes only when bit 0 of flags is set. For
	/// example, flags 1 or 3 tears down and frees, while flags 0 or 2 only tears down and leaves
	/// the memory allocated for the caller. The same pattern repeats in every Destroy helper below;
	/// only the teardown routine and the freed size change.
	/// </summary>
	internal unsafe static void* DestroyCcs(Garrimex.Util.ccs* p, uint flags)
	{
		ncj(p);
		if ((flags & 1) != 0)
		{
			// The size passed here must match the native object's size; the Destroy helpers below
			// pass 12, except DestroyCfk, which passes 8, and DestroyCha, which passes 28.
			delete(p, 12u);
		}
		// p is returned even after it has been freed, so a caller that passed bit 0 must not
		// dereference the result.
		return p;
	}

	/// <summary>
	/// Reinterprets both pointers as the shared base type and lets nby do the copy, so this wrapper
	/// adds no logic of its own. It returns the destination p, as an assignment result would be.
	/// </summary>
	internal unsafe static Garrimex.Util.l.__l2.ccg* CopyAssignCcg(Garrimex.Util.l.__l2.ccg* p, Garrimex.Util.l.__l2.ccg* _Right)
	{
		// The cast is valid only while the ccg layout begins with the base type; nby sees nothing
		// beyond that.
		nby((Garrimex.Util.cap*)p, (Garrimex.Util.cap*)_Right);
		return p;
	}

	internal unsafe static void* DestroyCct(Garrimex.Util.cct* p, uint flags)
	{
		nck(p);
		if ((flags & 1) != 0)
		{
			delete(p, 12u);
		}
		return p;
	}

	/// <summary>
	/// Same delegate-and-return-destination pattern, with ncq on the cci view of both objects.
	/// </summary>
	internal unsafe static CoreManagedWrapper.cch* CopyAssignCch(CoreManagedWrapper.cch* p, CoreManagedWrapper.cch* _Right)
	{
		ncq((Garrimex.Util.cci*)p, (Garrimex.Util.cci*)_Right);
		return p;
	}

	internal unsafe static void* DestroyCcu(Garrimex.Util.ccu* p, uint flags)
	{
		ncl(p);
		if ((flags & 1) != 0)
		{
			delete(p, 12u);
		}
		return p;
	}

	/// <summary>
	/// Copies through nbk on the cao base view and returns the destination.
	/// </summary>
	internal unsafe static Garrimex.Util.aj.__l2.ccb* CopyAssignCcb(Garrimex.Util.aj.__l2.ccb* p, Garrimex.Util.aj.__l2.ccb* _Right)
	{
		nbk((Garrimex.Util.cao*)p, (Garrimex.Util.cao*)_Right);
		return p;
	}

	internal unsafe static void* DestroyCcv(Garrimex.Util.ccv* p, uint flags)
	{
		ncm(p);
		if ((flags & 1) != 0)
		{
			delete(p, 12u);
		}
		return p;
	}

	internal unsafe static CoreManagedWrapper.ccd* CopyAssignCcd(CoreManagedWrapper.ccd* p, CoreManagedWrapper.ccd* _Right)
	{
		ncr((Garrimex.Util.cce*)p, (Garrimex.Util.cce*)_Right);
		return p;
	}

	internal unsafe static void* DestroyCcw(Garrimex.Util.ccw* p, uint flags)
	{
		ncn(p);
		if ((flags & 1) != 0)
		{
			delete(p, 12u);
		}
		return p;
	}

	/// <summary>
	/// Copies through nao on the cai base view and returns the destination.
	/// </summary>
	internal unsafe static Garrimex.Util.at.__l2.cbe* CopyAssignCbe(Garrimex.Util.at.__l2.cbe* p, Garrimex.Util.at.__l2.cbe* _Right)
	{
		nao((Garrimex.Util.cai*)p, (Garrimex.Util.cai*)_Right);
		return p;
	}

	internal unsafe static void* DestroyCcx(Garrimex.Util.ccx* p, uint flags)
	{
		nco(p);
		if ((flags & 1) != 0)
		{
			delete(p, 12u);
		}
		return p;
	}

	/// <summary>
	/// Shares its copy routine ksz and the up base view with CopyAssignCgq further down, so a
	/// change to ksz affects both.
	/// </summary>
	internal unsafe static Garrimex.Util.bd.__l2.cbc* CopyAssignCbc(Garrimex.Util.bd.__l2.cbc* p, Garrimex.Util.bd.__l2.cbc* _Right)
	{
		ksz((Garrimex.Util.up*)p, (Garrimex.Util.up*)_Right);
		return p;
	}

	internal unsafe static void* DestroyCcy(Garrimex.Util.ccy* p, uint flags)
	{
		ncp(p);
		if ((flags & 1) != 0)
		{
			delete(p, 12u);
		}
		return p;
	}

	/// <summary>
	/// Copies through ncs on the cbp base view and returns the destination.
	/// </summary>
	internal unsafe static CoreManagedWrapper.cbo* CopyAssignCbo(CoreManagedWrapper.cbo* p, CoreManagedWrapper.cbo* _Right)
	{
		ncs((Garrimex.Util.cbp*)p, (Garrimex.Util.cbp*)_Right);
		return p;
	}

	/// <summary>
	/// Returns its argument unchanged, with no null check and no copy. Every Identity helper in
	/// this file has the same body and differs only in its pointer type.
	/// </summary>
	internal unsafe static Garrimex.Util.ei* IdentityEi(Garrimex.Util.ei* _Arg)
	{
		return _Arg;
	}

	internal unsafe static CoreManagedWrapper.cbo* IdentityCbo(CoreManagedWrapper.cbo* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.bd.__l2.cbc* IdentityCbcBd(Garrimex.Util.bd.__l2.cbc* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.at.__l2.cbe* IdentityCbeAt(Garrimex.Util.at.__l2.cbe* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.cba* IdentityCba(Garrimex.Util.cba* _Arg)
	{
		return _Arg;
	}

	internal unsafe static CoreManagedWrapper.ccd* IdentityCcd(CoreManagedWrapper.ccd* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.aj.__l2.ccb* IdentityCcbAj(Garrimex.Util.aj.__l2.ccb* _Arg)
	{
		return _Arg;
	}

	internal unsafe static CoreManagedWrapper.cch* IdentityCch(CoreManagedWrapper.cch* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.l.__l2.ccg* IdentityCcgL(Garrimex.Util.l.__l2.ccg* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Has the same signature and body as IdentityCcgL; either one can be called with the same
	/// result.
	/// </summary>
	internal unsafe static Garrimex.Util.l.__l2.ccg* IdentityCcgL2(Garrimex.Util.l.__l2.ccg* _Arg)
	{
		return _Arg;
	}

	internal unsafe static CoreManagedWrapper.cch* IdentityCchAlt(CoreManagedWrapper.cch* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.aj.__l2.ccb* IdentityCcbAlt(Garrimex.Util.aj.__l2.ccb* _Arg)
	{
		return _Arg;
	}

	internal unsafe static CoreManagedWrapper.ccd* IdentityCcdAlt(CoreManagedWrapper.ccd* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.at.__l2.cbe* IdentityCbeAlt(Garrimex.Util.at.__l2.cbe* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.bd.__l2.cbc* IdentityCbcAlt(Garrimex.Util.bd.__l2.cbc* _Arg)
	{
		return _Arg;
	}

	internal unsafe static CoreManagedWrapper.cbo* IdentityCboAlt(CoreManagedWrapper.cbo* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.cci* IdentityCci(Garrimex.Util.cci* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.cce* IdentityCce(Garrimex.Util.cce* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.cbp* IdentityCbp(Garrimex.Util.cbp* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.ccn* IdentityCcn(Garrimex.Util.ccn* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.ccj* IdentityCcj(Garrimex.Util.ccj* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.cby* IdentityCby(Garrimex.Util.cby* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.ccr* IdentityCcr(Garrimex.Util.ccr* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.ccq* IdentityCcq(Garrimex.Util.ccq* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.ccc* IdentityCcc(Garrimex.Util.ccc* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.jc* IdentityJc(Garrimex.Util.jc* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.jx* IdentityJx(Garrimex.Util.jx* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Wraps the native pointer in a new managed shared-owner object without checking it first, so
	/// a null data is handed straight to the constructor.
	/// </summary>
	internal unsafe static DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.ActivityWallState, DotNetApiInterface.AActivityWallData>> WrapActivityWallState(Garrimex.Util.ActivityWallNativeObject* data)
	{
		return new CoreManagedWrapper.ActivityWallSharedOwner2(data);
	}

	/// <summary>
	/// Releases by casting to the cep view and calling nfi; the other Release helpers follow the
	/// same cast-and-call pattern.
	/// </summary>
	internal unsafe static void ReleaseCeo(CoreManagedWrapper.ceo* p)
	{
		nfi((Garrimex.Util.cep*)p);
	}

	internal unsafe static void ReleaseCem(Garrimex.Util.h.__l2.cem* p)
	{
		nfc((Garrimex.Util.cdk*)p);
	}

	/// <summary>
	/// Builds a new managed state record around item on each call, so two calls with the same
	/// pointer give two distinct wrapper objects.
	/// </summary>
	internal unsafe static DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.ActivityWallState, DotNetApiInterface.AActivityWallData> WrapActivityWallItem(Garrimex.Util.NativeActivityWallState* item)
	{
		return new CoreManagedWrapper.ActivityWallStateRecord(item);
	}

	internal unsafe static Garrimex.Util.ActivityWallNativeObject* IdentityCdh(Garrimex.Util.ActivityWallNativeObject* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.cdk* IdentityCdk(Garrimex.Util.cdk* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.cen* IdentityCen(std.cen* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.ceq* IdentityCeq(Garrimex.Util.ceq* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.ceu* IdentityCeu(Garrimex.Util.ceu* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.cex* IdentityCex(Garrimex.Util.cex* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Tears down with nfy and frees 12 bytes only when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* DestroyCey(Garrimex.Util.cey* p, uint flags)
	{
		nfy(p);
		if ((flags & 1) != 0)
		{
			delete(p, 12u);
		}
		return p;
	}

	/// <summary>
	/// Delegates to nfp on the cdk base view, the same base type that ReleaseCem passes to nfc.
	/// </summary>
	internal unsafe static Garrimex.Util.h.__l2.cem* CopyAssignCem(Garrimex.Util.h.__l2.cem* p, Garrimex.Util.h.__l2.cem* _Right)
	{
		nfp((Garrimex.Util.cdk*)p, (Garrimex.Util.cdk*)_Right);
		return p;
	}

	internal unsafe static void* DestroyCez(Garrimex.Util.cez* p, uint flags)
	{
		nfz(p);
		if ((flags & 1) != 0)
		{
			delete(p, 12u);
		}
		return p;
	}

	/// <summary>
	/// Delegates to nga on the cep view, matching the view that ReleaseCeo uses.
	/// </summary>
	internal unsafe static CoreManagedWrapper.ceo* CopyAssignCeo(CoreManagedWrapper.ceo* p, CoreManagedWrapper.ceo* _Right)
	{
		nga((Garrimex.Util.cep*)p, (Garrimex.Util.cep*)_Right);
		return p;
	}

	internal unsafe static Garrimex.Util.NativeActivityWall* IdentityCdi(Garrimex.Util.NativeActivityWall* _Arg)
	{
		return _Arg;
	}

	internal unsafe static CoreManagedWrapper.ceo* IdentityCeo(CoreManagedWrapper.ceo* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.h.__l2.cem* IdentityCemL(Garrimex.Util.h.__l2.cem* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.h.__l2.cem* IdentityCemAlt(Garrimex.Util.h.__l2.cem* _Arg)
	{
		return _Arg;
	}

	internal unsafe static CoreManagedWrapper.ceo* IdentityCeoAlt(CoreManagedWrapper.ceo* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.cep* IdentityCep(Garrimex.Util.cep* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.ces* IdentityCes(Garrimex.Util.ces* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.cew* IdentityCew(Garrimex.Util.cew* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.cel* IdentityCel(Garrimex.Util.cel* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.ceb* IdentityCeb(Garrimex.Util.ceb* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.cei* IdentityCei(Garrimex.Util.cei* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.cdt* IdentityCdt(Garrimex.Util.cdt* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Wraps the config pointer in a new managed object, with no null check.
	/// </summary>
	internal unsafe static DotNetApiInterface.WorkspaceConfig WrapWorkspaceConfig(Garrimex.API.WorkspaceConfig* data)
	{
		return new CoreManagedWrapper.WWorkspaceConfig(data);
	}

	internal unsafe static DotNetApiInterface.WorkspaceSettings WrapWorkspaceSettings(Garrimex.API.WorkspaceSettings* data)
	{
		return new CoreManagedWrapper.WWorkspaceSettings(data);
	}

	/// <summary>
	/// Releases WorkspaceSettings by treating its start as a ProxySettings and calling ngo. This
	/// relies on the native settings layout beginning with a ProxySettings.
	/// </summary>
	internal unsafe static void ReleaseWorkspaceSettings(Garrimex.API.WorkspaceSettings* p)
	{
		ngo((Garrimex.Util.ProxySettings*)p);
	}

	/// <summary>
	/// Copies the members one at a time at fixed byte offsets: a byte at 0, a string-like fp at 4,
	/// a ushort at 28, a byte at 30, another fp at 32 and an fv member at 56 through mxp. If the
	/// native ProxySettings layout changes, every offset here must change with it.
	/// </summary>
	internal unsafe static Garrimex.Util.ProxySettings* CopyAssignProxySettings(Garrimex.Util.ProxySettings* p, Garrimex.Util.ProxySettings* _Right)
	{
		*(byte*)p = *(byte*)_Right;
		// The fp members go through CopyAssignFp instead of a raw byte copy, because that helper
		// skips self-assignment and routes the transfer through MoveCppString.
		CopyAssignFp((std.fp*)((byte*)p + 4), (std.fp*)((byte*)_Right + 4));
		*(ushort*)((byte*)p + 28) = *(ushort*)((byte*)_Right + 28);
		*((byte*)p + 30) = *((byte*)_Right + 30);
		CopyAssignFp((std.fp*)((byte*)p + 32), (std.fp*)((byte*)_Right + 32));
		// The member at offset 56 is copied by mxp rather than byte by byte; this is the last
		// step, and p is returned afterwards.
		mxp((Garrimex.Util.fv*)((byte*)p + 56), (Garrimex.Util.fv*)((byte*)_Right + 56));
		return p;
	}

	/// <summary>
	/// Releases by casting to the cfz view and calling nhh.
	/// </summary>
	internal unsafe static void ReleaseCfq(std.cfq* p)
	{
		nhh((std.cfz*)p);
	}

	internal unsafe static void ReleaseCfr(std.cfr* p)
	{
		nhe((std.cfy*)p);
	}

	internal unsafe static void ReleaseCfs(std.cfs* p)
	{
		ngs((std.cfx*)p);
	}

	/// <summary>
	/// Calls njn on p first and then overwrites selected fields. Bytes 28 to 39 are never written
	/// here, so they keep whatever njn left there. Each enum or number is cast to int at offsets 0
	/// to 24 and to long at offsets 40 and 48. For example, a SyncPullCount of 4 lands as the int 4
	/// at offset 8.
	/// </summary>
	internal unsafe static Garrimex.API.ThreadConfig* MarshalThreadConfig(Garrimex.API.ThreadConfig* p, DotNetApiInterface.ThreadConfig mconfig)
	{
		// This must run before the field writes; running it afterwards would overwrite the managed
		// values.
		njn(p);
		*(int*)p = (int)mconfig.ThreadPriority;
		*(int*)((byte*)p + 4) = (int)mconfig.SyncHighPriorityCount;
		*(int*)((byte*)p + 8) = (int)mconfig.SyncPullCount;
		*(int*)((byte*)p + 12) = (int)mconfig.SyncPushCount;
		*(int*)((byte*)p + 16) = (int)mconfig.SyncGeneralCount;
		*(int*)((byte*)p + 20) = (int)mconfig.SyncPushHintGeneratorCount;
		*(int*)((byte*)p + 24) = (int)mconfig.ReloadTresorCount;
		*(long*)((byte*)p + 40) = (long)mconfig.StartFileRushingModeAt;
		*(long*)((byte*)p + 48) = (long)mconfig.StopFileRushingModeAt;
		return p;
	}

	/// <summary>
	/// Calls ngk on p and then sets the first three bytes from the three managed flags at offsets
	/// 0, 1 and 2; every other byte keeps the value ngk gave it.
	/// </summary>
	internal unsafe static Garrimex.Util.DeadlockDetectionConfig* MarshalDeadlockDetectionConfig(Garrimex.Util.DeadlockDetectionConfig* p, DotNetApiInterface.DeadlockDetectionConfig mconfig)
	{
		ngk(p);
		*(bool*)p = mconfig.OutputTypeGraph;
		*(bool*)((byte*)p + 1) = mconfig.OutputInstanceGraph;
		*(bool*)((byte*)p + 2) = mconfig.DrawSafeParts;
		return p;
	}

	/// <summary>
	/// Wraps the native auth handler map in a new managed owner object, with no null check on data.
	/// </summary>
	internal unsafe static DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IConstStateRecordMapWithEvent<DotNetApiInterface.IRuntimeId, DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.AuthState, DotNetApiInterface.AAuthHandlerData>>> WrapConstStateRecordMap(Garrimex.Util.NativeAuthHandlerMap* data)
	{
		return new CoreManagedWrapper.AuthHandlerOwner(data);
	}

	/// <summary>
	/// When p and _Right are the same object, nothing is touched and p is returned as it is.
	/// Otherwise hcd runs on p and MoveCppString then transfers from _Right.
	/// </summary>
	internal unsafe static std.fp* CopyAssignFp(std.fp* p, std.fp* _Right)
	{
		if (p != _Right)
		{
			hcd(p, true, 0u);
			MoveCppString(p, _Right);
		}
		return p;
	}

	/// <summary>
	/// Same teardown pattern, but the freed size is 8 bytes instead of 12.
	/// </summary>
	internal unsafe static void* DestroyCfk(Garrimex.Util.NativeValidator* p, uint flags)
	{
		nha(p);
		if ((flags & 1) != 0)
		{
			delete(p, 8u);
		}
		return p;
	}

	internal unsafe static void ReleaseCgy(CoreManagedWrapper.cgy* p)
	{
		nip((Garrimex.Util.cgz*)p);
	}

	internal unsafe static void ReleaseCgq(Garrimex.Util.bc.__l2.cgq* p)
	{
		krz((Garrimex.Util.up*)p);
	}

	internal unsafe static void ReleaseCgs(Garrimex.Util.ar.__l2.cgs* p)
	{
		nif((Garrimex.Util.cfo*)p);
	}

	/// <summary>
	/// Uses the teardown routine nic, which ReleaseChc and ReleaseByn also call through the same
	/// bxh view. This helper alone frees storage afterwards, 28 bytes, and only when bit 0 of flags
	/// is set.
	/// </summary>
	internal unsafe static void* DestroyCha(std.cha* p, uint flags)
	{
		nic((Garrimex.Util.bxh*)p);
		if ((flags & 1) != 0)
		{
			delete(p, 28u);
		}
		return p;
	}

	/// <summary>
	/// Runs only the shared nic teardown and frees nothing.
	/// </summary>
	internal unsafe static void ReleaseChc(std.chc* p)
	{
		nic((Garrimex.Util.bxh*)p);
	}

	internal unsafe static void ReleaseByn(Garrimex.Util.byn* p)
	{
		nic((Garrimex.Util.bxh*)p);
	}

	internal unsafe static Garrimex.Util.NativeValidator* IdentityCfk(Garrimex.Util.NativeValidator* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Returns null instead of a wrapper when niz returns true for this pointer with argument 0, so
	/// callers must handle a null IValidator. The Wrap helpers that follow use the same
	/// check-then-wrap shape, each with its own check routine and base view.
	/// </summary>
	internal unsafe static DotNetApiInterface.IValidator WrapValidator(Garrimex.Util.NativeValidator* unmanagedObject)
	{
		if (niz((Garrimex.Util.NativeValidatorBase*)unmanagedObject, 0))
		{
			return null;
		}
		return new CoreManagedWrapper.WValidator(unmanagedObject);
	}

	internal unsafe static Garrimex.Util.ajl* IdentityAjl(Garrimex.Util.ajl* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Returns null when lgg returns true on the akn view of the pointer; otherwise it returns a
	/// new WLogSystem.
	/// </summary>
	internal unsafe static DotNetApiInterface.ILogSystem WrapLogSystem(Garrimex.Util.ajl* unmanagedObject)
	{
		if (lgg((Garrimex.Util.akn*)unmanagedObject, 0))
		{
			return null;
		}
		return new CoreManagedWrapper.WLogSystem(unmanagedObject);
	}

	/// <summary>
	/// Returns null when lcj returns true on the aem view; otherwise it wraps the pointer.
	/// </summary>
	internal unsafe static DotNetApiInterface.IDriveHandlerTransactions WrapDriveHandlerTransactions(Garrimex.Util.adx* unmanagedObject)
	{
		if (lcj((Garrimex.Util.aem*)unmanagedObject, 0))
		{
			return null;
		}
		return new CoreManagedWrapper.WDriveHandlerTransactions(unmanagedObject);
	}

	/// <summary>
	/// Returns null when lgh returns true on the aka view; otherwise it wraps the pointer.
	/// </summary>
	internal unsafe static DotNetApiInterface.IGlobalProfileTransactions WrapGlobalProfileTransactions(Garrimex.Util.ajk* unmanagedObject)
	{
		if (lgh((Garrimex.Util.aka*)unmanagedObject, 0))
		{
			return null;
		}
		return new CoreManagedWrapper.WGlobalProfileTransactions(unmanagedObject);
	}

	/// <summary>
	/// Returns null when lgf returns true on the akm view; otherwise it wraps the pointer.
	/// </summary>
	internal unsafe static DotNetApiInterface.IVersionSentinelTransactions WrapVersionSentinelTransactions(Garrimex.Util.ajm* unmanagedObject)
	{
		if (lgf((Garrimex.Util.akm*)unmanagedObject, 0))
		{
			return null;
		}
		return new CoreManagedWrapper.WVersionSentinelTransactions(unmanagedObject);
	}

	/// <summary>
	/// Returns null when lil returns true on the aly view; otherwise it wraps the pointer.
	/// </summary>
	internal unsafe static DotNetApiInterface.INetworkSentinelTransactions WrapNetworkSentinelTransactions(Garrimex.Util.alm* unmanagedObject)
	{
		if (lil((Garrimex.Util.aly*)unmanagedObject, 0))
		{
			return null;
		}
		return new CoreManagedWrapper.WNetworkSentinelTransactions(unmanagedObject);
	}

	/// <summary>
	/// Returns null when mxb returns true on the bxm view; otherwise it wraps the pointer.
	/// </summary>
	internal unsafe static DotNetApiInterface.IAuthHandlerTransactions WrapAuthHandlerTransactions(Garrimex.Util.bwt* unmanagedObject)
	{
		if (mxb((Garrimex.Util.bxm*)unmanagedObject, 0))
		{
			return null;
		}
		return new CoreManagedWrapper.WAuthHandlerTransactions(unmanagedObject);
	}

	internal unsafe static std.cfq* IdentityCfq(std.cfq* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.NativeValidatorBase* IdentityCgb(Garrimex.Util.NativeValidatorBase* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.akn* IdentityAkn(Garrimex.Util.akn* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Returns false for every pair of arguments, even when both pointers are the same. The
	/// attribute marshals the bool as a single byte.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool EqualsCgh(std.cgh* _Left, std.cgh* _Right)
	{
		return false;
	}

	/// <summary>
	/// Like EqualsCgh, this returns false for every pair of arguments.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool EqualsCgl(std.cgl* _Left, std.cgl* _Right)
	{
		return false;
	}

	internal unsafe static std.cfz* IdentityCfz(std.cfz* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.cgl* IdentityCgl(std.cgl* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.cgg* IdentityCgg(Garrimex.Util.cgg* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.akr* IdentityAkr(Garrimex.Util.akr* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Has an empty body, so neither argument changes.
	/// </summary>
	internal unsafe static void SwapNoopCgh(std.cgh* _Left, std.cgh* _Right)
	{
	}

	/// <summary>
	/// Has an empty body, so neither argument changes.
	/// </summary>
	internal unsafe static void SwapNoopCgl(std.cgl* _Left, std.cgl* _Right)
	{
	}

	/// <summary>
	/// Exchanges the two pointer values through a temporary; the objects they point to are not
	/// moved. For example, if *_Left points to A and *_Right points to B, afterwards *_Left points
	/// to B and *_Right points to A.
	/// </summary>
	internal unsafe static void SwapPointers(std.cgk** _Left, std.cgk** _Right)
	{
		std.cgk* p = *_Left;
		*_Left = *_Right;
		*_Right = p;
	}

	internal unsafe static Garrimex.Util.cfo* IdentityCfo(Garrimex.Util.cfo* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.cgt* IdentityCgt(std.cgt* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.chb* IdentityChb(Garrimex.Util.chb* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.chf* IdentityChf(Garrimex.Util.chf* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.chi* IdentityChi(Garrimex.Util.chi* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Tears down with niw and frees 12 bytes only when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* DestroyChk(Garrimex.Util.chk* p, uint flags)
	{
		niw(p);
		if ((flags & 1) != 0)
		{
			delete(p, 12u);
		}
		return p;
	}

	/// <summary>
	/// Copies through niq on the cfo view, the same view that ReleaseCgs passes to nif.
	/// </summary>
	internal unsafe static Garrimex.Util.ar.__l2.cgs* CopyAssignCgs(Garrimex.Util.ar.__l2.cgs* p, Garrimex.Util.ar.__l2.cgs* _Right)
	{
		niq((Garrimex.Util.cfo*)p, (Garrimex.Util.cfo*)_Right);
		return p;
	}

	internal unsafe static void* DestroyChl(Garrimex.Util.chl* p, uint flags)
	{
		nix(p);
		if ((flags & 1) != 0)
		{
			delete(p, 12u);
		}
		return p;
	}

	/// <summary>
	/// Copies through ksz on the up view, the same routine and view as CopyAssignCbc.
	/// </summary>
	internal unsafe static Garrimex.Util.bc.__l2.cgq* CopyAssignCgq(Garrimex.Util.bc.__l2.cgq* p, Garrimex.Util.bc.__l2.cgq* _Right)
	{
		ksz((Garrimex.Util.up*)p, (Garrimex.Util.up*)_Right);
		return p;
	}

	internal unsafe static void* DestroyChm(Garrimex.Util.chm* p, uint flags)
	{
		niy(p);
		if ((flags & 1) != 0)
		{
			delete(p, 12u);
		}
		return p;
	}

	/// <summary>
	/// Copies through njb on the cgz view, the same view that ReleaseCgy passes to nip.
	/// </summary>
	internal unsafe static CoreManagedWrapper.cgy* CopyAssignCgy(CoreManagedWrapper.cgy* p, CoreManagedWrapper.cgy* _Right)
	{
		njb((Garrimex.Util.cgz*)p, (Garrimex.Util.cgz*)_Right);
		return p;
	}

	internal unsafe static Garrimex.API.WorkspaceConfig* IdentityWorkspaceConfig(Garrimex.API.WorkspaceConfig* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.ajk* IdentityAjk(Garrimex.Util.ajk* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.ajm* IdentityAjm(Garrimex.Util.ajm* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.alm* IdentityAlm(Garrimex.Util.alm* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.cgl* IdentityCglAlt(std.cgl* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Only p is used: it is passed to njh as a cgj view and returned. The tag, _Val1, tagSource
	/// and values arguments have no effect on the result.
	/// </summary>
	internal unsafe static std.cgm* ConstructCgm(std.cgm* p, std._One_then_variadic_args_t tag, std.cgi* _Val1, std._One_then_variadic_args_t* tagSource, std.cgl* values)
	{
		njh((std.cgj*)p);
		return p;
	}

	internal unsafe static CoreManagedWrapper.cgy* IdentityCgyAlt(CoreManagedWrapper.cgy* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.bc.__l2.cgq* IdentityCgqAlt(Garrimex.Util.bc.__l2.cgq* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.ar.__l2.cgs* IdentityCgsAlt(Garrimex.Util.ar.__l2.cgs* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.byn* IdentityBynAlt(Garrimex.Util.byn* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.ar.__l2.cgs* IdentityCgsAlt2(Garrimex.Util.ar.__l2.cgs* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.bc.__l2.cgq* IdentityCgqAlt2(Garrimex.Util.bc.__l2.cgq* _Arg)
	{
		return _Arg;
	}

	internal unsafe static CoreManagedWrapper.cgy* IdentityCgyAlt2(CoreManagedWrapper.cgy* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.cgz* IdentityCgz(Garrimex.Util.cgz* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.chd* IdentityChd(Garrimex.Util.chd* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.chh* IdentityChh(Garrimex.Util.chh* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.chj* IdentityChj(std.chj* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Calls jyx with _Ptr and t only when _Ptr is not null, so a null _Ptr does nothing. The p
	/// argument is not read.
	/// </summary>
	internal unsafe static void DestroyIfNotNull(std.cgh* p, std.cgd* _Ptr, std.chj* t)
	{
		if (_Ptr != null)
		{
			jyx(_Ptr, t);
		}
	}

	internal unsafe static Garrimex.Util.aka* IdentityAka(Garrimex.Util.aka* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.aly* IdentityAly(Garrimex.Util.aly* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.akm* IdentityAkm(Garrimex.Util.akm* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.aks* IdentityAks(Garrimex.Util.aks* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.amg* IdentityAmg(Garrimex.Util.amg* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.akq* IdentityAkq(Garrimex.Util.akq* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Wraps the result pointer in a new managed object, with no null check.
	/// </summary>
	internal unsafe static DotNetApiInterface.APasswordValidationResult WrapPasswordValidationResult(Garrimex.API.APasswordValidationResult* data)
	{
		return new CoreManagedWrapper.WPasswordValidationResult(data);
	}

	/// <summary>
	/// Releases only the hf member at byte offset 56 through njt; the bytes before it are not
	/// touched here.
	/// </summary>
	internal unsafe static void ReleasePasswordValidationResult(Garrimex.API.APasswordValidationResult* p)
	{
		njt((std.hf*)((byte*)p + 56));
	}

	/// <summary>
	/// Wraps the native sentinel pointer in a new managed owner object, with no null check.
	/// </summary>
	internal unsafe static DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.VersionState, DotNetApiInterface.AVersionSentinelData>> WrapConstVersionStateRecord(Garrimex.Util.NativeVersionSentinel* data)
	{
		return new CoreManagedWrapper.VersionSentinelOwner(data);
	}

	internal unsafe static void ReleaseCil(CoreManagedWrapper.cil* p)
	{
		nkp((Garrimex.Util.cim*)p);
	}

	internal unsafe static void ReleaseCik(Garrimex.Util.ak.__l2.cik* p)
	{
		nkj((Garrimex.Util.cif*)p);
	}

	/// <summary>
	/// Creates a new managed record around item on each call.
	/// </summary>
	internal unsafe static DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.VersionState, DotNetApiInterface.AVersionSentinelData> WrapVersionStateItem(Garrimex.Util.NativeEventArgs2* item)
	{
		return new CoreManagedWrapper.VersionSentinelRecord(item);
	}

	/// <summary>
	/// Tears down with nlb and frees 12 bytes only when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* DestroyCit(Garrimex.Util.cit* p, uint flags)
	{
		nlb(p);
		if ((flags & 1) != 0)
		{
			delete(p, 12u);
		}
		return p;
	}

	/// <summary>
	/// Copies through nkw on the cif view, the same view that ReleaseCik passes to nkj.
	/// </summary>
	internal unsafe static Garrimex.Util.ak.__l2.cik* CopyAssignCik(Garrimex.Util.ak.__l2.cik* p, Garrimex.Util.ak.__l2.cik* _Right)
	{
		nkw((Garrimex.Util.cif*)p, (Garrimex.Util.cif*)_Right);
		return p;
	}

	internal unsafe static void* DestroyCiu(Garrimex.Util.ciu* p, uint flags)
	{
		nlc(p);
		if ((flags & 1) != 0)
		{
			delete(p, 12u);
		}
		return p;
	}

	/// <summary>
	/// Copies through nld on the cim view, the same view that ReleaseCil passes to nkp.
	/// </summary>
	internal unsafe static CoreManagedWrapper.cil* CopyAssignCil(CoreManagedWrapper.cil* p, CoreManagedWrapper.cil* _Right)
	{
		nld((Garrimex.Util.cim*)p, (Garrimex.Util.cim*)_Right);
		return p;
	}

	internal unsafe static CoreManagedWrapper.cil* IdentityCilAlt(CoreManagedWrapper.cil* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.ak.__l2.cik* IdentityCikAlt(Garrimex.Util.ak.__l2.cik* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.ak.__l2.cik* IdentityCikAlt2(Garrimex.Util.ak.__l2.cik* _Arg)
	{
		return _Arg;
	}

	internal unsafe static CoreManagedWrapper.cil* IdentityCilAlt2(CoreManagedWrapper.cil* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.cim* IdentityCim(Garrimex.Util.cim* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.cio* IdentityCio(Garrimex.Util.cio* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.cir* IdentityCir(Garrimex.Util.cir* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Wraps the stats pointer in a new managed object, with no null check.
	/// </summary>
	internal unsafe static DotNetApiInterface.ASyncStats WrapSyncStats(Garrimex.API.SyncStats* data)
	{
		return new CoreManagedWrapper.WSyncStats(data);
	}

	internal unsafe static DotNetApiInterface.PathAttributes WrapPathAttributes(Garrimex.API.PathAttributes* data)
	{
		return new CoreManagedWrapper.WPathAttributes(data);
	}

	/// <summary>
	/// Calls nmr on p and then writes the seven strategies as signed bytes at offsets 0 to 6, the
	/// case flag at 7, the path type at 8 and the priority as an int at 12. Bytes 9 to 11 keep what
	/// nmr set. Each sbyte cast keeps only the low 8 bits, so an enum value of 300 would be stored
	/// as 44.
	/// </summary>
	internal unsafe static Garrimex.API.PathAttributes* MarshalPathAttributes(Garrimex.API.PathAttributes* p, DotNetApiInterface.PathAttributes csTE)
	{
		nmr(p);
		*(sbyte*)p = (sbyte)csTE.SyncStrategy;
		*(sbyte*)((byte*)p + 1) = (sbyte)csTE.SelectiveSyncStrategy;
		*(sbyte*)((byte*)p + 2) = (sbyte)csTE.DeletionStrategy;
		*(sbyte*)((byte*)p + 3) = (sbyte)csTE.DownloadStrategy;
		*(sbyte*)((byte*)p + 4) = (sbyte)csTE.MergeStrategy;
		*(sbyte*)((byte*)p + 5) = (sbyte)csTE.DateStrategy;
		*(sbyte*)((byte*)p + 6) = (sbyte)csTE.ThreadingStrategy;
		*(bool*)((byte*)p + 7) = csTE.CaseSensitive;
		*(sbyte*)((byte*)p + 8) = (sbyte)csTE.PathType;
		*(int*)((byte*)p + 12) = (int)csTE.Priority;
		return p;
	}

	/// <summary>
	/// Wraps the native version data pointer in a new managed owner object, with no null check.
	/// </summary>
	internal unsafe static DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IConstSyncStateMap> WrapConstSyncStateMap(Garrimex.Util.NativeVersionData* data)
	{
		return new CoreManagedWrapper.SharedVersionObject(data);
	}

	/// <summary>
	/// Returns _Val unchanged.
	/// </summary>
	internal unsafe static std.lr* IdentityLr(std.lr* _Val)
	{
		return _Val;
	}

	internal unsafe static std.lq* IdentityLq(std.lq* _Val)
	{
		return _Val;
	}

	internal unsafe static Garrimex.Util.NativeVersionData* IdentityCiz(Garrimex.Util.NativeVersionData* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.cjc* IdentityCjc(Garrimex.Util.cjc* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Garrimex.Util.cje* IdentityCje(Garrimex.Util.cje* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.cjj* IdentityCjj(std.cjj* _Arg)
	{
		return _Arg;
	}
}
