using System;

namespace CoreManagedWrapper
{
	/// <summary>
	/// Holders of the activity smart pointers that WDetailedFileActivity, WDetailedFileActivityGroup and
	/// WDetailedPermissionActivity read through real(); disposing drops the reference.
	/// </summary>
	internal unsafe class NativeFileActivityHolder : IDisposable
	{
		protected Garrimex.Util.FileActivityPtr* nativeObject;

		public NativeFileActivityHolder(Garrimex.Util.FileActivityPtr* obj)
		{
			this.nativeObject = obj;
		}

		public Garrimex.Util.FileActivityPtr* real()
		{
			if (this.nativeObject == null)
			{
				throw new NullReferenceException();
			}
			return this.nativeObject;
		}

		public void Dispose()
		{
			this.nativeObject = null;
		}
	}

	internal unsafe class NativeFileActivityGroupHolder : IDisposable
	{
		protected Garrimex.Util.FileActivityGroupPtr* nativeObject;

		public NativeFileActivityGroupHolder(Garrimex.Util.FileActivityGroupPtr* obj)
		{
			this.nativeObject = obj;
		}

		public Garrimex.Util.FileActivityGroupPtr* real()
		{
			if (this.nativeObject == null)
			{
				throw new NullReferenceException();
			}
			return this.nativeObject;
		}

		public void Dispose()
		{
			this.nativeObject = null;
		}
	}

	internal unsafe class NativePermissionActivityHolder : IDisposable
	{
		protected Garrimex.Util.PermissionActivityPtr* nativeObject;

		public NativePermissionActivityHolder(Garrimex.Util.PermissionActivityPtr* obj)
		{
			this.nativeObject = obj;
		}

		public Garrimex.Util.PermissionActivityPtr* real()
		{
			if (this.nativeObject == null)
			{
				throw new NullReferenceException();
			}
			return this.nativeObject;
		}

		public void Dispose()
		{
			this.nativeObject = null;
		}
	}
}
