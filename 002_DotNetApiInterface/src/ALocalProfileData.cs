/*
 * Abstract data carried by a local-state record, a tresor's runtime ID and a path, both set only
 * by subclasses.
 */
using DotNetApiInterface.Enums;
using DotNetApiInterface.Exceptions;
using DotNetApiInterface.Interfaces;
using DotNetApiInterface.Native;
using DotNetApiInterface.Structs;
using SHA_256 = DotNetApiInterface.Struct256;

namespace DotNetApiInterface {
	public abstract class ALocalProfileData
	{
		public IRuntimeId TresorID { get; protected set; }
		public string Path { get; protected set; }
	}
}
