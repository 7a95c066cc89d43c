using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace CoreManagedWrapper
{
	// The data classes that 001's state records, Module1's Wrap functions and WWorkspaceSettings construct from the
	// core's data blocks. Where no 001 code records a block's layout, its fields are read in the order the API class
	// declares them, with 32-bit MSVC sizes (std::string 24 bytes, RunTimeID and DateTime 8, secret 12, enum 4).

	internal unsafe class WLogSystemConfig : ALogSystemConfig
	{
		public WLogSystemConfig(Garrimex.Util.LogConfig* data)
		{
			this.LoggerEnabled = *((byte*)data) != 0;
			this.MaxLogEntriesInQueue = *((uint*)((byte*)data + 4));
			this.MaxLogSizeOnFilesystem = *((uint*)((byte*)data + 8));
			this.MinLogEntriesToAggregate = *((uint*)((byte*)data + 12));
			this.MinLogSizeToAggregate = *((uint*)((byte*)data + 16));
			this.WaitBeforeAggregate = Module1.ToManagedTimeSpan((Garrimex.Util.TimeSpan*)((byte*)data + 24));
			this.ThreadPriority = *((uint*)((byte*)data + 32));
		}
	}

	internal unsafe class WDomainMemberHandlerData : ADomainMemberHandlerData
	{
		public WDomainMemberHandlerData(Garrimex.API.DomainMemberStates.Data* data)
		{
			this.Guid = Module1.ReadCppString((std.fp*)data);
			this.Email = Module1.ReadCppString((std.fp*)((byte*)data + 24));
		}
	}

	internal unsafe class WUpdaterData : AUpdaterData
	{
		public WUpdaterData(Garrimex.API.UpdaterStates.Data* data)
		{
		}
	}

	internal unsafe class WRoamingProfileData : ARoamingProfileData
	{
		public WRoamingProfileData(Garrimex.API.RoamingProfileStates.Data* data)
		{
			this.PasswordCertCreatorEmail = Module1.ReadCppString((std.fp*)data);
			this.PasswordCertCreationDate = Module1.gzw((Garrimex.Util.DateTime*)((byte*)data + 24));
		}
	}

	internal unsafe class WTresorData : ATresorData
	{
		public WTresorData(Garrimex.API.TresorStates.Data* data)
		{
			this.Id = new WRuntimeId((Garrimex.Util.RunTimeID*)data);
			this.TresorType = (SpecialTresorType)(*((byte*)data + 8));
			this.TresorSize = *((ulong*)((byte*)data + 16));
			this.Name = Module1.ReadCppString((std.fp*)((byte*)data + 24));
			this.Alias = Module1.ReadCppString((std.fp*)((byte*)data + 48));
			this.MyPermission = (PermissionType)(*((int*)((byte*)data + 72)));
			this.TresorURI = Module1.ReadCppString((std.fp*)((byte*)data + 76));
			this.DisplayName = string.IsNullOrEmpty(this.Alias) ? this.Name : this.Alias;
			this.ContainerID = this.TresorURI;
			this.Permission = (TresorPermissionType)this.MyPermission;
		}
	}

	internal unsafe class WAdditionalInvitationLinkData : AAdditionalInvitationLinkData
	{
		public WAdditionalInvitationLinkData(Garrimex.API.InvitationLinkData* data)
		{
			this.LinkID = new WRuntimeId((Garrimex.Util.RunTimeID*)data);
			this.Url = Module1.gzp((Garrimex.Util.fv*)((byte*)data + 8));
		}
	}

	internal unsafe class WThumbnailMetadata : AThumbnailMetadata
	{
		public WThumbnailMetadata(Garrimex.Util.ThumbnailMetadata* data)
		{
			this.Orientation = (ImageOrientation)(*((uint*)((byte*)data + 12)));
			this.OriginalWidth = *((uint*)((byte*)data + 16));
			this.OriginalHeight = *((uint*)((byte*)data + 20));
		}
	}

	internal unsafe class WActivityGroup : AActivityGroup
	{
		public WActivityGroup(Garrimex.API.AActivityGroup* data)
		{
			this.Action = (ActivityAction)(*((int*)data));
			this.DifferentObjectCount = *((uint*)((byte*)data + 4));
			this.Category = (ActivityCategory)(*((int*)((byte*)data + 8)));
			this.Count = *((uint*)((byte*)data + 12));
			this.NewestDate = Module1.gzw((Garrimex.Util.DateTime*)((byte*)data + 16));
		}
	}

	internal unsafe class WSearchResult : SearchResult
	{
		public WSearchResult(Garrimex.API.SearchResult* data)
		{
		}
	}
}
