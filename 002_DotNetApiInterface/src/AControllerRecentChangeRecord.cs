/*
 * Abstract recent-change record for a controller that adds the kind of change and a relative path,
 * both settable only by subclasses.
 */
using DotNetApiInterface.Enums;
using DotNetApiInterface.Exceptions;
using DotNetApiInterface.Interfaces;
using DotNetApiInterface.Native;
using DotNetApiInterface.Structs;
using SHA_256 = DotNetApiInterface.Struct256;

namespace DotNetApiInterface
{
	public abstract class AControllerRecentChangeRecord : ARecentChangeRecord
	{
		public ControllerRecentChangeType ChangeType { get; protected set; }
		public string RelPath { get; protected set; }
	}
}
