/*
 * Fills managed ALiveLinkData properties from a native live-link record, including usage counters,
 * the file identifier and the linked path with its type.
 */
using System.Runtime.ExceptionServices;

using DotNetApiInterface;
using DotNetApiInterface.Enums;
using DotNetApiInterface.Exceptions;
using DotNetApiInterface.TresorClasses;
using DotNetApiInterface.TresorClasses.SessionSentinel;

using CoreNativeWrapper;
using Garrimex;
using Garrimex.API;
using Util;
using API;
using NotificationSystems;
using unbounded_allocator_interface;
using std;
using uint128_lib;




namespace CoreManagedWrapper
{
    internal class WLiveLinkData : ALiveLinkData
	{
        public unsafe WLiveLinkData(Garrimex.API.LiveLinkStates.Data * data)
		{
			this.Url = NativeConverters.NativeToManagedConverter.ToString(&data->url);
			this.CreatorEmail = Module1.ReadCppString(NativeConverters.NativeToManagedConverter.ToString(&data->creatorEmail));
			this.CreatorFirstName = Module1.ReadCppString(&data->creatorFirstName);
			this.CreatorLastName = Module1.ReadCppString(&data->creatorLastName);
			this.CreationDate = NativeConverters.NativeToManagedConverter.ToDateTime(&data->creationDate);
			this.HasExpirationDate = data->hasExpirationDate != 0;
			// Converted whether or not HasExpirationDate is set; the flag must be checked before
			// using the date.
			this.ExpirationDate = NativeConverters.NativeToManagedConverter.ToDateTime(&data->expirationDate);
			this.UsageCount = (uint) data->usageCount;
			this.UsageLimit = (uint) data->usageLimit;
			// Nonzero native flag values become true.
			this.IsPasswordProtected = data->isPasswordProtected != 0;
			this.BadPasswordTryLimitExceeded = data->badPasswordTryLimitExceeded != 0;
			this.FileId = Module1.ReadCppString(&data->fileId);
			{
				// The path's address is taken once and used for both the path string and its type.
				Garrimex.Util.RelPath* dataRelPath = &data->relPath;
				this.RelPath = Module1.ReadCppString(NativeConverters.NativeToManagedConverter.ToPathString(dataRelPath));
				// True only for PT_Folder; any other path type gives false.
				this.IsDirectory = NativeConverters.NativeToManagedConverter.ToPathType(dataRelPath) == Garrimex.Util.PathType.PT_Folder;
			}
	 	}
	}
}
