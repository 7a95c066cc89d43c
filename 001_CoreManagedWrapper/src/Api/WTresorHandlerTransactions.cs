using System;
using System.Collections.Generic;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace CoreManagedWrapper
{
	/// <summary>
	/// The user's tresor handler over its transaction bridge: creating, joining, leaving, mounting tresors, the
	/// recents wall and the search of relative paths.
	/// </summary>
	internal unsafe partial class WTresorHandlerTransactions : TresorHandlerBridge, ITresorHandlerTransactions
	{
		public unsafe WTresorHandlerTransactions(Garrimex.Util.ato* p) : base(p)
		{
		}

		public override ISharedOwner<IConstTresorHandler, ITresorHandler> GetOwnedData()
		{
			Garrimex.Util.NativeTresorHandlerHandle owner;
			return Module1.WrapTresorHandler(Module1.TresorHandler_GetOwnedData(&owner, GetNativePointer()));
		}

		public virtual IGarrimexError Initialize(IProgressProvider pp)
		{
			Garrimex.Util.ResultBase r;
			return Module1.WrapResult(Module1.TresorHandler_Initialize(&r, GetNativePointer(), Module1.ToNativeProgressProvider(pp)));
		}

		public virtual IGarrimexError Refresh(IProgressProvider pp)
		{
			Garrimex.Util.ResultBase r;
			return Module1.WrapResult(Module1.TresorHandler_Refresh(&r, GetNativePointer(), Module1.ToNativeProgressProvider(pp)));
		}

		public virtual IGarrimexError CreateTresor(IProgressProvider pp, string tresorName, string dataCenterId, bool isDrm, out IRuntimeId tresorId)
		{
			Garrimex.Util.ResultBase r;
			std.fp name, dataCenter;
			Garrimex.Util.RunTimeID id;
			Module1.kzl(&id, 0ul);
			Module1.ToCppString(&name, tresorName);
			Module1.ToCppString(&dataCenter, dataCenterId);
			Module1.TresorHandler_CreateTresor(&r, GetNativePointer(), Module1.ToNativeProgressProvider(pp), &name, &dataCenter, isDrm, &id);
			Module1.hcd(&name, true, 0u);
			Module1.hcd(&dataCenter, true, 0u);
			tresorId = new WRuntimeId(&id);
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError CreateOrGetSpecialTresor(IProgressProvider pp, SpecialTresorType type, out IRuntimeId tresorId, out bool isNewTresor)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.RunTimeID id;
			bool isNew = false;
			Module1.kzl(&id, 0ul);
			Module1.TresorHandler_CreateOrGetSpecialTresor(&r, GetNativePointer(), Module1.ToNativeProgressProvider(pp), (int)type, &id, &isNew);
			tresorId = new WRuntimeId(&id);
			isNewTresor = isNew;
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError JoinTresor(IProgressProvider pp, IRuntimeId tresorId)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.RunTimeID id;
			Module1.kzl(&id, tresorId.Id);
			return Module1.WrapResult(Module1.TresorHandler_JoinTresor(&r, GetNativePointer(), Module1.ToNativeProgressProvider(pp), &id));
		}

		public virtual IGarrimexError RejectTresor(IProgressProvider pp, IRuntimeId tresorId, bool deleteSyncPath)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.RunTimeID id;
			Module1.kzl(&id, tresorId.Id);
			return Module1.WrapResult(Module1.TresorHandler_RejectTresor(&r, GetNativePointer(), Module1.ToNativeProgressProvider(pp), &id, deleteSyncPath));
		}

		public virtual IGarrimexError AcknowledgeMembershipChange(IProgressProvider pp, IRuntimeId tresorId, bool deleteSyncPath)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.RunTimeID id;
			Module1.kzl(&id, tresorId.Id);
			return Module1.WrapResult(Module1.TresorHandler_AcknowledgeMembershipChange(&r, GetNativePointer(), Module1.ToNativeProgressProvider(pp), &id, deleteSyncPath));
		}

		public virtual IGarrimexError LeaveTresor(IProgressProvider pp, IRuntimeId tresorId, bool deleteSyncPath)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.RunTimeID id;
			Module1.kzl(&id, tresorId.Id);
			return Module1.WrapResult(Module1.TresorHandler_LeaveTresor(&r, GetNativePointer(), Module1.ToNativeProgressProvider(pp), &id, deleteSyncPath));
		}

		public virtual IGarrimexError DeleteTresor(IProgressProvider pp, IRuntimeId tresorId, bool deleteSyncPath)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.RunTimeID id;
			Module1.kzl(&id, tresorId.Id);
			return Module1.WrapResult(Module1.TresorHandler_DeleteTresor(&r, GetNativePointer(), Module1.ToNativeProgressProvider(pp), &id, deleteSyncPath));
		}

		public virtual ISharedOwner<IConstRecentChanges, IRecentChanges> GetRecentChanges()
		{
			throw new NotSupportedException("WTresorHandlerTransactions.GetRecentChanges: 001 has no owner class for the core's recent changes");
		}

		public virtual IGarrimexError MountTresors(IProgressProvider pp, IDictionary<IRuntimeId, string> mountPaths)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.RunTimeID* ids = Module1.ToNativeRunTimeIds(mountPaths.Keys);
			std.fp* paths = Module1.ToCppStrings(mountPaths.Values);
			Module1.TresorHandler_MountTresors(&r, GetNativePointer(), Module1.ToNativeProgressProvider(pp), ids, paths, (uint)mountPaths.Count);
			Module1.delete(ids);
			Module1.FreeCppStrings(paths, mountPaths.Count);
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError UnmountTresors(IProgressProvider pp, SortedSet<IRuntimeId> tresorIds, bool deleteSyncPath)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.RunTimeID* ids = Module1.ToNativeRunTimeIds(tresorIds);
			Module1.TresorHandler_UnmountTresors(&r, GetNativePointer(), Module1.ToNativeProgressProvider(pp), ids, (uint)tresorIds.Count, deleteSyncPath);
			Module1.delete(ids);
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError CanMountPath(string mountPath, out MountPathState mountState, out IRuntimeId tresorId, out string fsPath)
		{
			Garrimex.Util.ResultBase r;
			std.fp path, nativeFsPath;
			Garrimex.Util.RunTimeID id;
			MountPathState state = default(MountPathState);
			Module1.kzl(&id, 0ul);
			Module1.ToCppString(&path, mountPath);
			Module1.ToCppString(&nativeFsPath, null);
			Module1.TresorHandler_CanMountPath(&r, GetNativePointer(), &path, &state, &id, &nativeFsPath);
			mountState = state;
			tresorId = new WRuntimeId(&id);
			fsPath = Module1.ReadCppString(&nativeFsPath);
			Module1.hcd(&path, true, 0u);
			Module1.hcd(&nativeFsPath, true, 0u);
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError GetRecentsWall(out IRecentsWallTransactions recentsWall)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.aqm wall = default(Garrimex.Util.aqm);
			Module1.TresorHandler_GetRecentsWall(&r, GetNativePointer(), &wall);
			recentsWall = Module1.kdm(&r) ? null : new WRecentsWallTransactions(&wall);
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError SetRecentsWallTresorExclusion(IRuntimeId tresorId, bool isExcluded)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.RunTimeID id;
			Module1.kzl(&id, tresorId.Id);
			return Module1.WrapResult(Module1.TresorHandler_SetRecentsWallTresorExclusion(&r, GetNativePointer(), &id, isExcluded));
		}

		public virtual IGarrimexError SetRecentsWallActionExclusion(SortedSet<ActivityAction> excludedActions)
		{
			Garrimex.Util.ResultBase r;
			var actions = new int[excludedActions.Count];
			int i = 0;
			foreach (ActivityAction action in excludedActions)
			{
				actions[i++] = (int)action;
			}
			fixed (int* p = actions)
			{
				Module1.TresorHandler_SetRecentsWallActionExclusion(&r, GetNativePointer(), p, (uint)actions.Length);
			}
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError AddPushHints(string[] hints)
		{
			Garrimex.Util.ResultBase r;
			std.fp* nativeHints = Module1.ToCppStrings(hints);
			Module1.TresorHandler_AddPushHints(&r, GetNativePointer(), nativeHints, (uint)hints.Length);
			Module1.FreeCppStrings(nativeHints, hints.Length);
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError PrefetchIfNeeded(IProgressProvider pp)
		{
			Garrimex.Util.ResultBase r;
			return Module1.WrapResult(Module1.TresorHandler_PrefetchIfNeeded(&r, GetNativePointer(), Module1.ToNativeProgressProvider(pp)));
		}

		public virtual IGarrimexError GetNotFullyPrefetchedTresors(out SortedSet<IRuntimeId> tresors)
		{
			Garrimex.Util.ResultBase r;
			std.vector<Garrimex.Util.RunTimeID> ids = default(std.vector<Garrimex.Util.RunTimeID>);
			Module1.TresorHandler_GetNotFullyPrefetchedTresors(&r, GetNativePointer(), &ids);
			tresors = new SortedSet<IRuntimeId>();
			for (Garrimex.Util.RunTimeID* id = ids._Myfirst; id < ids._Mylast; id++)
			{
				tresors.Add(new WRuntimeId(id));
			}
			return Module1.WrapResult(&r);
		}

		public virtual IRelPathSearcher CreateRelPathSearcher(string pattern, uint resultLimit)
		{
			std.fp nativePattern;
			Garrimex.Util.RelPathSearcher searcher;
			Module1.ToCppString(&nativePattern, pattern);
			Module1.TresorHandler_CreateRelPathSearcher(&searcher, GetNativePointer(), &nativePattern, resultLimit);
			Module1.hcd(&nativePattern, true, 0u);
			return new WRelPathSearcher(&searcher);
		}
	}
}
