/*
 * Abstract description of a file share: its path, URI, download count and limit, creation,
 * expiration and revocation dates, and the creator's and revoker's emails. Version, URL root and
 * token have protected setters, so only a subclass assigns them.
 */
using System;
using DotNetApiInterface.Interfaces;
using DotNetApiInterface.Structs;
using DotNetApiInterface.Enums;
using DotNetApiInterface.Exceptions;

namespace DotNetApiInterface 
{
	public abstract class SharedFile
	{
		public string FilePath { get; set; }
		public long Version { get; protected set; }
		public string ShareUrlRoot { get; protected set; }
		public string Token { get; protected set; }
		public string FileUri { get; set; }
		public int Downloaded { get; set; }
		public int DownloadLimit { get; set; }
		public DateTime CreationDate { get; set; }
		public DateTime ExpirationDate { get; set; }
		public DateTime RevocationDate { get; set; }
		public string CreatorEmail { get; set; }
		public string RevokerEmail { get; set; }

		protected SharedFile()
		{
			// Chained assignment runs right to left, and the int 0 widens into the long Version.
			Version = Downloaded = DownloadLimit = 0;
			// DateTime cannot be null, so each date starts at DateTime.MinValue.
			CreationDate = ExpirationDate = RevocationDate = DateTime.MinValue;
		}
	}
}
