namespace WinGuiV4.WebDAV.WebDAV
{
	/// <summary>
	///		NetBIOS enumeration scope which can be passed to the EnumNetResource
	///		function.
	/// </summary>
	public enum ResourceScope : int
	{
		/// <summary>
		///		Enumerate all currently connected resources.
		/// </summary>
		Connected = 0x1,

		/// <summary>
		///		Enumerate the entire network.
		/// </summary>
		GlobalNet = 0x2,

		/// <summary>
		///		Enumerate all remembered but not currently connected resources.
		/// </summary>
		Remembered = 0x3,

		/// <summary>
		///		Enumerate all recently used resources.
		/// </summary>
		Recent = 0x4,

		/// <summary>
		///		Returns resources the corresponding network-context
		///		(the network implicit in the operation set of the container).
		/// </summary>
		Context = 0x5,
	}

	/// <summary>
	///     NetBIOS network resource type which is passed to the EnumNetResource
	///     function. 
	/// </summary>
	public enum ResourceType : int
	{
		/// <summary>
		///     Enumerate all resources.
		/// </summary>
		Any = 0x0,

		/// <summary>
		/// Enumerate disk resources.
		/// </summary>
		Disk = 0x1,

		/// <summary>
		/// Enumerate print resources.
		/// </summary>
		Print = 0x2,

		/// <summary>
		/// Enumerate reserved resources.
		/// </summary>
		Reserved = 0x3,
	}

	/// <summary>
	///		An indicator of how we would like network resources to be displayed
	///		during a network browse operation.
	/// </summary>
	public enum ResourceDisplayType : int
	{
		/// <summary>
		/// Generic (used by NetWare)
		/// </summary>
		Generic = 0x0,

		/// <summary>
		/// Enumerate starting from a list of domains.
		/// </summary>
		Domain = 0x1,

		/// <summary>
		/// Enumerate starting from a list of servers.
		/// </summary>
		Server = 0x2,

		/// <summary>
		/// Enumerate starting from a list of shares.
		/// </summary>
		Share = 0x3,

		/// <summary>
		/// File
		/// </summary>
		File = 0x4,

		/// <summary>
		/// Group
		/// </summary>
		Group = 0x5,

		/// <summary>
		/// Network
		/// </summary>
		Network = 0x6,

		/// <summary>
		/// Root
		/// </summary>
		Root = 0x7,

		/// <summary>
		/// ShareAdmin
		/// </summary>
		ShareAdmin = 0x8,

		/// <summary>
		/// Directory
		/// </summary>
		Directory = 0x9,

		/// <summary>
		/// Tree
		/// </summary>
		Tree = 0xA,

		/// <summary>
		/// Container
		/// </summary>
		NdsContainer = 0xB,

	}


	/// <summary> 
	///		Represents a usage type which specifies whether a network resource
	///		is connectable or a container or both.
	/// </summary>
	public enum ResourceUsage : int
	{
		/// <summary>
		/// Any connectable resource type.
		/// </summary>
		Connectable = 0x1,

		/// <summary>
		/// The resource may contain other resources such as a network server.
		/// </summary>
		Container = 0x2,

		/// <summary>
		/// NoLocalDevice
		/// </summary>
		NoLocalDevice = 0x4,

		/// <summary>
		/// Sibling
		/// </summary>
		Sibling = 0x8,

		/// <summary>
		/// Attached
		/// </summary>
		Attached = 0x10,

		/// <summary>
		/// All is 19, that is Connectable 0x1 plus Container 0x2 plus Attached 0x10, leaving out
		/// NoLocalDevice and Sibling; the other members are single bits that can be combined with
		/// bitwise OR.
		/// </summary>
		All = 19
	}
}
