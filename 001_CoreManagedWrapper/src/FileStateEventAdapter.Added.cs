using DotNetApiInterface;
using DotNetApiInterface.Enums;
using System.Runtime.InteropServices;
using System;
using System.Collections.Generic;
using Garrimex.Util;

// Members that the classes of FileStateEventAdapter.cs use and do not hold.
namespace CoreManagedWrapper
{
	partial class FileStateEventAdapter
	{
		private unsafe void call(Garrimex.Util.RelPath* path, Garrimex.Util.FileChangeArgs* args)
		{
			if (this.realDelegate != null)
			{
				this.realDelegate(Module1.ReadRelPath(path), new FileStateRecord(args));
			}
		}
	}
}
