
// Members that the classes of All.cs use and do not hold.
namespace CoreManagedWrapper
{
	using System;
	using Garrimex.Util;
	partial class NativeVfWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.vf* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Garrimex.Util.Module1.delete((void*)p, ((uint)(((long)(40)))&0xffffffff));
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using Garrimex.Util;
	partial class NativeVgWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.vg* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Garrimex.Util.Module1.delete((void*)p, ((uint)(((long)(40)))&0xffffffff));
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using Garrimex.Util;
	partial class NativeVhWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.vh* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Garrimex.Util.Module1.delete((void*)p, ((uint)(((long)(40)))&0xffffffff));
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using Garrimex.Util;
	partial class NativeViWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.vi* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Garrimex.Util.Module1.delete((void*)p, ((uint)(((long)(40)))&0xffffffff));
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	using System;
	using Garrimex.Util;
	partial class NativeVjWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.vj* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Garrimex.Util.Module1.delete((void*)p, ((uint)(((long)(40)))&0xffffffff));
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}

namespace CoreManagedWrapper
{
	partial class NativeAdxWrapper
	{
		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.adx* p = this.nativeObject;
			this.nativeObject = null;
			if (p != null)
			{
				Garrimex.Util.Module1.delete((void*)p, ((uint)(((long)(8)))&0xffffffff));
			}
			Converters.DecrementUnmanagedCount(this.objNum);
		}
	}
}
