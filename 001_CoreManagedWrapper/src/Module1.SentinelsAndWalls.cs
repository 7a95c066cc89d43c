internal partial class Module1
{
    /// <summary>
    /// Each call builds a new wrapper around the given pointer, so wrapping the same pointer twice
    /// yields two distinct managed objects. The constructor receives the handle pointer unchanged.
    /// </summary>
    internal unsafe static DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DrmState, DotNetApiInterface.ADrmData>> WrapConstDrmStates(Garrimex.Util.NativeDrmSharedHandle* data)
    {
        return new CoreManagedWrapper.DrmConstSharedOwner(data);
    }

    /// <summary>
    /// Same pattern as the other record wrappers: the native record pointer goes straight into the
    /// new object's constructor.
    /// </summary>
    internal unsafe static DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.DrmState, DotNetApiInterface.ADrmData> WrapDrmStateRecord(Garrimex.Util.NativeDrmStateRecordHandle* item)
    {
        return new CoreManagedWrapper.DrmStateRecord(item);
    }

    /// <summary>
    /// Exposes a native bandwidth-settings struct through the managed BandwidthSettings type by
    /// handing its pointer to a new WBandwidthSettings.
    /// </summary>
    internal unsafe static DotNetApiInterface.BandwidthSettings WrapBandwidthSettings(Garrimex.Util.BandwidthSettings* data)
    {
        return new CoreManagedWrapper.WBandwidthSettings(data);
    }

    /// <summary>
    /// Fills caller-provided storage at p from a managed configuration and returns the same
    /// pointer, so the call can be used inline where a native pointer is expected.
    /// </summary>
    internal unsafe static Garrimex.Util.BandwidthSettings* ConstructBandwidthSettings(Garrimex.Util.BandwidthSettings* p, DotNetApiInterface.BandwidthSettings mconfig)
    {
        // The default constructor runs first so every field not set below keeps its default, and
        // the two speed writes that follow are not overwritten.
        ConstructDefaultBandwidthSettings(p);
        *(long*)((byte*)p + 16) = (long)mconfig.MaxDownloadSpeed;
        *(long*)p = (long)mconfig.MaxUploadSpeed;
        return p;
    }

    /// <summary>
    /// The handle pointer is reinterpreted as the ajq type the owner class takes; a pointer cast
    /// changes only the static type, not the address.
    /// </summary>
    internal unsafe static DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstGlobalProfile, DotNetApiInterface.IGlobalProfile> WrapGlobalProfile(Garrimex.Util.NativeGlobalProfileHandle* data)
    {
        return new CoreManagedWrapper.SharedGlobalProfileOwner((Garrimex.Util.ajq*)data);
    }

    internal unsafe static DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstVersionSentinel, DotNetApiInterface.IVersionSentinel> WrapVersionSentinel(Garrimex.Util.NativeVersionSentinelHandle* data)
    {
        return new CoreManagedWrapper.SharedVersionSentinelOwner((Garrimex.Util.ajr*)data);
    }

    /// <summary>
    /// Converts a native time span to System.TimeSpan by way of its total number of seconds.
    /// </summary>
    internal unsafe static System.TimeSpan ToManagedTimeSpan(Garrimex.Util.TimeSpan* cppTimeSpan)
    {
        try
        {
            // FromSeconds throws for values outside the range TimeSpan can hold, and this block
            // also catches anything GetTotalSeconds throws.
            return System.TimeSpan.FromSeconds(GetTotalSeconds(cppTimeSpan));
        }
        catch (System.Exception)
        {
            // Any failure yields a zero-length TimeSpan, so callers cannot tell a real zero
            // duration from a failed conversion.
            return new System.TimeSpan();
        }
    }

    /// <summary>
    /// Like the other handle wrappers here, this reinterprets the handle pointer as the owner type
    /// the wrapper's constructor expects, without converting it.
    /// </summary>
    internal unsafe static DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.NetworkState, DotNetApiInterface.ANetworkSentinelData>> WrapConstNetworkStates(Garrimex.Util.NativeNetworkStatesHandle* data)
    {
        return new CoreManagedWrapper.ConstSharedOwnerNetworkStates((Garrimex.Util.NetworkStatesConstOwner*)data);
    }

    internal unsafe static DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstNetworkSentinel, DotNetApiInterface.INetworkSentinel> WrapNetworkSentinel(Garrimex.Util.NativeNetworkSentinelHandle* data)
    {
        return new CoreManagedWrapper.SharedOwnerNetworkSentinel((Garrimex.Util.NetworkSentinelOwner*)data);
    }

    /// <summary>
    /// Network state records are adapted through StateRecordAdapter rather than a type named after
    /// the record.
    /// </summary>
    internal unsafe static DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.NetworkState, DotNetApiInterface.ANetworkSentinelData> WrapNetworkStateRecord(Garrimex.Util.NativeNetworkStateRecordHandle* item)
    {
        return new CoreManagedWrapper.StateRecordAdapter((Garrimex.Util.NetworkStatesRecord*)item);
    }

    /// <summary>
    /// Policy states, sentinels and records follow the same three-part pattern as the network ones
    /// above: a const owner of records, a mutable owner of the sentinel, and a single-record
    /// wrapper.
    /// </summary>
    internal unsafe static DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.PolicyState, DotNetApiInterface.APolicySentinelData>> WrapConstPolicyStates(Garrimex.Util.NativePolicyStatesHandle* data)
    {
        return new CoreManagedWrapper.ConstSharedOwnerWrapper((Garrimex.Util.anq*)data);
    }

    internal unsafe static DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstPolicySentinel, DotNetApiInterface.IPolicySentinel> WrapPolicySentinel(Garrimex.Util.NativePolicySentinelHandle* data)
    {
        return new CoreManagedWrapper.SharedOwnerWrapper((Garrimex.Util.anr*)data);
    }

    internal unsafe static DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.PolicyState, DotNetApiInterface.APolicySentinelData> WrapPolicyStateRecord(Garrimex.Util.NativePolicyStateRecordHandle* item)
    {
        return new CoreManagedWrapper.StateRecordWrapper((Garrimex.Util.ant*)item);
    }

    internal unsafe static DotNetApiInterface.AActivityGroup WrapActivityGroup(Garrimex.API.AActivityGroup* data)
    {
        return new CoreManagedWrapper.WActivityGroup(data);
    }

    /// <summary>
    /// The recents-wall helpers from here on repeat the states, owner and record pattern, each with
    /// its own pointer reinterpretation.
    /// </summary>
    internal unsafe static DotNetApiInterface.IConstSharedOwner<DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.RecentsWallState, DotNetApiInterface.ARecentsWallData>> WrapConstRecentsWallStates(Garrimex.Util.NativeRecentsWallStatesHandle* data)
    {
        return new CoreManagedWrapper.ConstRecentsWallStateOwner((Garrimex.Util.aqp*)data);
    }

    /// <summary>
    /// Unlike the other helpers, this returns the concrete ActivityGroupSet class rather than an
    /// interface from DotNetApiInterface.
    /// </summary>
    internal unsafe static CoreManagedWrapper.ActivityGroupSet WrapActivityGroupSet(Garrimex.Util.NativeActivityGroupSetHandle* item)
    {
        return new CoreManagedWrapper.ActivityGroupSet((Garrimex.Util.aqo*)item);
    }

    internal unsafe static DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstRecentsWall, DotNetApiInterface.IRecentsWall> WrapRecentsWall(Garrimex.Util.NativeRecentsWallHandle* data)
    {
        return new CoreManagedWrapper.RecentsWallSharedOwner((Garrimex.Util.aqr*)data);
    }

    internal unsafe static DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstActivityWall, DotNetApiInterface.IActivityWall> WrapActivityWall(Garrimex.Util.NativeActivityWallHandle* data)
    {
        return new CoreManagedWrapper.ActivityWallSharedOwner((Garrimex.Util.aqs*)data);
    }

    internal unsafe static DotNetApiInterface.IStateRecord<DotNetApiInterface.Enums.RecentsWallState, DotNetApiInterface.ARecentsWallData> WrapRecentsWallStateRecord(Garrimex.Util.NativeRecentsWallStateRecordHandle* item)
    {
        return new CoreManagedWrapper.RecentsWallStateRecord((Garrimex.Util.aqu*)item);
    }

    /// <summary>
    /// Wraps an API-level search result pointer directly, with no cast, because the pointer already
    /// has the type WSearchResult takes.
    /// </summary>
    internal unsafe static DotNetApiInterface.SearchResult WrapSearchResult(Garrimex.API.SearchResult* data)
    {
        return new CoreManagedWrapper.WSearchResult(data);
    }

    internal unsafe static DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstTresorHandler, DotNetApiInterface.ITresorHandler> WrapTresorHandler(Garrimex.Util.NativeTresorHandlerHandle* data)
    {
        return new CoreManagedWrapper.TresorHandleSharedOwner((Garrimex.Util.HandlerSharedOwner*)data);
    }

    /// <summary>
    /// The handle is reinterpreted as SharedOwner, the type TresorSharedOwner takes.
    /// </summary>
    internal unsafe static DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstTresor, DotNetApiInterface.ITresor> WrapTresor(Garrimex.Util.NativeTresorHandle* data)
    {
        return new CoreManagedWrapper.TresorSharedOwner((Garrimex.Util.SharedOwner*)data);
    }
}
