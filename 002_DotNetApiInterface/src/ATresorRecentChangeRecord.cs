/*
 * Abstract recent-change record for a tresor that adds the change kind and a user's email, first
 * name and last name, all set only by subclasses.
 */
using DotNetApiInterface.Enums;
using DotNetApiInterface.Exceptions;
using DotNetApiInterface.Interfaces;
using DotNetApiInterface.Native;
using DotNetApiInterface.Structs;
using SHA_256 = DotNetApiInterface.Struct256;

namespace DotNetApiInterface
{
	public abstract class ATresorRecentChangeRecord : ARecentChangeRecord
	{
		public TresorRecentChangeType ChangeType { get; protected set; }
		public string UserEmail { get; protected set; }
		public string UserFirstName { get; protected set; }
		public string UserLastName { get; protected set; }
	}
}
