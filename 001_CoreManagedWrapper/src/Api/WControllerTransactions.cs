using System;
using System.Collections.Generic;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace CoreManagedWrapper
{
	/// <summary>
	/// The sync controller of a tresor (IConstTresor.GetController) over its transaction bridge: push, pull, sync
	/// statistics and filter, path attributes, the sync-state map and the disk sentinel.
	/// </summary>
	internal unsafe partial class WControllerTransactions : TransactionBridge, IControllerTransactions
	{
		public unsafe WControllerTransactions(Garrimex.Util.TransactionBridgeNative* p) : base(p)
		{
		}

		public override ISharedOwner<IConstController, IController> GetOwnedData()
		{
			Garrimex.Util.NativeController owner;
			return new ControllerOwner(Module1.Controller_GetOwnedData(&owner, GetNativePointer()));
		}

		public virtual IGarrimexError PushHints(IProgressProvider icp)
		{
			Garrimex.Util.ResultBase r;
			return Module1.WrapResult(Module1.Controller_PushHints(&r, GetNativePointer(), Module1.ToNativeProgressProvider(icp)));
		}

		public virtual IGarrimexError PushAll(IProgressProvider icp)
		{
			Garrimex.Util.ResultBase r;
			return Module1.WrapResult(Module1.Controller_PushAll(&r, GetNativePointer(), Module1.ToNativeProgressProvider(icp)));
		}

		public virtual IGarrimexError Pull(IProgressProvider icp)
		{
			Garrimex.Util.ResultBase r;
			return Module1.WrapResult(Module1.Controller_Pull(&r, GetNativePointer(), Module1.ToNativeProgressProvider(icp)));
		}

		public virtual ASyncStats GetSyncStats(uint maxInErrorFileCount, uint maxInErrorDirCount)
		{
			Garrimex.API.SyncStats stats;
			return Module1.WrapSyncStats(Module1.Controller_GetSyncStats(&stats, GetNativePointer(), maxInErrorFileCount, maxInErrorDirCount));
		}

		public virtual IScopeGuard CreateTemporarySyncFilter(KeyValuePair<string, PathAttributes>[] rules)
		{
			var paths = new string[rules.Length];
			var attributes = (Garrimex.API.PathAttributes*)Module1.@new((uint)(rules.Length * sizeof(Garrimex.API.PathAttributes)));
			for (int i = 0; i < rules.Length; i++)
			{
				paths[i] = rules[i].Key;
				Module1.MarshalPathAttributes(attributes + i, rules[i].Value);
			}
			std.fp* nativePaths = Module1.ToCppStrings(paths);
			Garrimex.Util.ScopeGuard guard;
			Module1.Controller_CreateTemporarySyncFilter(&guard, GetNativePointer(), nativePaths, attributes, (uint)rules.Length);
			Module1.FreeCppStrings(nativePaths, paths.Length);
			Module1.delete(attributes);
			return Module1.WrapScopeGuard(&guard);
		}

		public virtual bool HasHintsInPool()
		{
			return Module1.Controller_HasHintsInPool(GetNativePointer());
		}

		public virtual IGarrimexError IsIgnoredBySyncFilter(string path, bool isFile, out bool isIgnored)
		{
			Garrimex.Util.ResultBase r;
			std.fp nativePath;
			bool ignored = false;
			Module1.ToCppString(&nativePath, path);
			Module1.Controller_IsIgnoredBySyncFilter(&r, GetNativePointer(), &nativePath, isFile, &ignored);
			Module1.hcd(&nativePath, true, 0u);
			isIgnored = ignored;
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError GetPathAttributes(string relPath, PathType pathType, out PathAttributes pathAttributes)
		{
			Garrimex.Util.ResultBase r;
			Garrimex.Util.RelPath path;
			Garrimex.API.PathAttributes attributes;
			Module1.Controller_GetPathAttributes(&r, GetNativePointer(), Module1.ToNativeRelPath(&path, relPath, pathType), &attributes);
			pathAttributes = Module1.kdm(&r) ? null : Module1.WrapPathAttributes(&attributes);
			return Module1.WrapResult(&r);
		}

		public virtual IConstSharedOwner<IConstSyncStateMap> GetSyncStateMap()
		{
			Garrimex.Util.NativeVersionData map;
			return Module1.WrapConstSyncStateMap(Module1.Controller_GetSyncStateMap(&map, GetNativePointer()));
		}

		public virtual IDiskSentinel GetDiskSentinel()
		{
			Garrimex.Util.btz sentinel;
			return Module1.WrapDiskSentinel(Module1.Controller_GetDiskSentinel(&sentinel, GetNativePointer()));
		}

		public virtual IConnection OnSyncFilterFileChanged(VoidDelegate deleg)
		{
			var bridge = new VoidEventBridge(deleg);
			long connection;
			return Module1.WrapConnection(Module1.Controller_OnSyncFilterFileChanged((Garrimex.Util.Connection*)&connection, GetNativePointer(), bridge.GetCallPointer(), bridge.GetDestructPointer()));
		}

		public virtual IConnection OnSyncStatsChanged(VoidDelegate deleg)
		{
			var bridge = new VoidEventBridge(deleg);
			long connection;
			return Module1.WrapConnection(Module1.Controller_OnSyncStatsChanged((Garrimex.Util.Connection*)&connection, GetNativePointer(), bridge.GetCallPointer(), bridge.GetDestructPointer()));
		}

		public virtual void AddPushHint(string hint)
		{
			AddPushHints(new string[] { hint });
		}

		public virtual void AddPushHints(string[] hints)
		{
			std.fp* nativeHints = Module1.ToCppStrings(hints);
			Module1.Controller_AddPushHints(GetNativePointer(), nativeHints, (uint)hints.Length);
			Module1.FreeCppStrings(nativeHints, hints.Length);
		}
	}

	/// <summary>
	/// The activity wall of a tresor (ITresorTransactions.CreateActivityWall) over its transaction bridge.
	/// </summary>
	internal unsafe partial class WActivityWallTransactions : ActivityWallTransactionBridge, IActivityWallTransactions
	{
		public unsafe WActivityWallTransactions(Garrimex.Util.aqn* p) : base(p)
		{
		}

		public override ISharedOwner<IConstActivityWall, IActivityWall> GetOwnedData()
		{
			Garrimex.Util.NativeActivityWallHandle owner;
			return Module1.WrapActivityWall(Module1.ActivityWall_GetOwnedData(&owner, GetNative()));
		}

		public virtual IGarrimexError RefreshHistory(IProgressProvider pp, uint fromDaysAgo, uint toDaysAgo, bool canUseNetwork, out ActivityHistoryState state)
		{
			Garrimex.Util.ResultBase r;
			ActivityHistoryState historyState = ActivityHistoryState.Default;
			Module1.ActivityWall_RefreshHistory(&r, GetNative(), Module1.ToNativeProgressProvider(pp), fromDaysAgo, toDaysAgo, canUseNetwork, &historyState);
			state = historyState;
			return Module1.WrapResult(&r);
		}

		public virtual IGarrimexError ExportIntervalHistory(IProgressProvider pp, ActivityWallExportFormat format, DateTime from, DateTime to, string filePath)
		{
			Garrimex.Util.ResultBase r;
			std.fp path;
			Module1.ToCppString(&path, filePath);
			Module1.ActivityWall_ExportIntervalHistory(&r, GetNative(), Module1.ToNativeProgressProvider(pp), (int)format, Module1.ToNativeDateTime(from), Module1.ToNativeDateTime(to), &path);
			Module1.hcd(&path, true, 0u);
			return Module1.WrapResult(&r);
		}
	}

	/// <summary>
	/// The user's recents wall (ITresorHandlerTransactions.GetRecentsWall) over its transaction bridge.
	/// </summary>
	internal unsafe partial class WRecentsWallTransactions : RecentsWallTransactionBridge, IRecentsWallTransactions
	{
		public unsafe WRecentsWallTransactions(Garrimex.Util.aqm* p) : base(p)
		{
		}

		public override ISharedOwner<IConstRecentsWall, IRecentsWall> GetOwnedData()
		{
			Garrimex.Util.NativeRecentsWallHandle owner;
			return Module1.WrapRecentsWall(Module1.RecentsWall_GetOwnedData(&owner, GetNative()));
		}

		public virtual IConstSharedOwner<IStateRecord<RecentsWallState, ARecentsWallData>> GetStateRecord()
		{
			Garrimex.Util.NativeRecentsWallStatesHandle record;
			return Module1.WrapConstRecentsWallStates(Module1.RecentsWall_GetStateRecord(&record, GetNative()));
		}

		public virtual IGarrimexError Refresh(IProgressProvider pp, bool canUseNetwork)
		{
			Garrimex.Util.ResultBase r;
			return Module1.WrapResult(Module1.RecentsWall_Refresh(&r, GetNative(), Module1.ToNativeProgressProvider(pp), canUseNetwork));
		}

		public virtual IGarrimexError ClearUnseenGroupCount(IProgressProvider pp)
		{
			Garrimex.Util.ResultBase r;
			return Module1.WrapResult(Module1.RecentsWall_ClearUnseenGroupCount(&r, GetNative(), Module1.ToNativeProgressProvider(pp)));
		}
	}
}
