using DotNetApiInterface;
using DotNetApiInterface.Enums;

// The read and write locks of a file, directory and DRM object (their owners' GetReadLock/GetWriteLock): another handle
// on the owner's core object, counted as a held lock until disposed; the lock stands for the locked object.
namespace CoreManagedWrapper
{
	internal unsafe class ConstFileLock : FileWrapper, ILockedObject<IConstFile>, IConstFile
	{
		private readonly IConstSharedOwner<IConstFile> owner;

		public ConstFileLock(Garrimex.Util.NativeFile* p, IConstSharedOwner<IConstFile> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public override void forceDispose()
		{
			Converters.DecrementReadLockCount();
			base.forceDispose();
		}

		public virtual IConstFile GetObject()
		{
			return this;
		}

		public virtual bool CanHaveThumbnail()
		{
			return Module1.File_CanHaveThumbnail(this.nativeObject);
		}

		public virtual ulong GetFileSize()
		{
			return Module1.File_GetFileSize(this.nativeObject);
		}

		public virtual System.DateTime GetTimestamp()
		{
			return Module1.gzw(Module1.File_GetTimestamp(this.nativeObject));
		}

		public virtual ulong GetVersion()
		{
			return Module1.File_GetVersion(this.nativeObject);
		}
	}

	internal unsafe class FileLock : FileWrapper, ILockedObject<IFile>, IFile
	{
		private readonly ISharedOwner<IConstFile, IFile> owner;

		public FileLock(Garrimex.Util.NativeFile* p, ISharedOwner<IConstFile, IFile> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementWriteLockCount();
		}

		public override void forceDispose()
		{
			Converters.DecrementWriteLockCount();
			base.forceDispose();
		}

		public virtual IFile GetObject()
		{
			return this;
		}

		public virtual bool CanHaveThumbnail()
		{
			return Module1.File_CanHaveThumbnail(this.nativeObject);
		}

		public virtual ulong GetFileSize()
		{
			return Module1.File_GetFileSize(this.nativeObject);
		}

		public virtual System.DateTime GetTimestamp()
		{
			return Module1.gzw(Module1.File_GetTimestamp(this.nativeObject));
		}

		public virtual ulong GetVersion()
		{
			return Module1.File_GetVersion(this.nativeObject);
		}
	}

	internal unsafe class ConstDirectoryLock : DirectoryWrapper, ILockedObject<IConstDirectory>, IConstDirectory
	{
		private readonly IConstSharedOwner<IConstDirectory> owner;

		public ConstDirectoryLock(Garrimex.Util.NativeDirectory* p, IConstSharedOwner<IConstDirectory> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public override void forceDispose()
		{
			Converters.DecrementReadLockCount();
			base.forceDispose();
		}

		public virtual IConstDirectory GetObject()
		{
			return this;
		}

		public virtual System.Tuple<string, PathType>[] GetChildrenNames()
		{
			return Module1.Directory_GetChildrenNames(this.nativeObject);
		}
	}

	internal unsafe class DirectoryLock : DirectoryWrapper, ILockedObject<IDirectory>, IDirectory
	{
		private readonly ISharedOwner<IConstDirectory, IDirectory> owner;

		public DirectoryLock(Garrimex.Util.NativeDirectory* p, ISharedOwner<IConstDirectory, IDirectory> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementWriteLockCount();
		}

		public override void forceDispose()
		{
			Converters.DecrementWriteLockCount();
			base.forceDispose();
		}

		public virtual IDirectory GetObject()
		{
			return this;
		}

		public virtual System.Tuple<string, PathType>[] GetChildrenNames()
		{
			return Module1.Directory_GetChildrenNames(this.nativeObject);
		}
	}

	internal unsafe class ConstDrmLock : DrmWrapper, ILockedObject<IConstDrm>, IConstDrm
	{
		private readonly IConstSharedOwner<IConstDrm> owner;

		public ConstDrmLock(Garrimex.Util.NativeDrm* p, IConstSharedOwner<IConstDrm> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public override void forceDispose()
		{
			Converters.DecrementReadLockCount();
			base.forceDispose();
		}

		public virtual IConstDrm GetObject()
		{
			return this;
		}

		public virtual IConstSharedOwner<IStateRecord<DrmState, ADrmData>> GetStateRecord()
		{
			Garrimex.Util.NativeDrmSharedHandle owner;
			return new DrmConstSharedOwner(Module1.Object_GetStateRecord(&owner, this.nativeObject));
		}
	}

	internal unsafe class DrmLock : DrmWrapper, ILockedObject<IDrm>, IDrm
	{
		private readonly ISharedOwner<IConstDrm, IDrm> owner;

		public DrmLock(Garrimex.Util.NativeDrm* p, ISharedOwner<IConstDrm, IDrm> owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementWriteLockCount();
		}

		public override void forceDispose()
		{
			Converters.DecrementWriteLockCount();
			base.forceDispose();
		}

		public virtual IDrm GetObject()
		{
			return this;
		}

		public virtual IConstSharedOwner<IStateRecord<DrmState, ADrmData>> GetStateRecord()
		{
			Garrimex.Util.NativeDrmSharedHandle owner;
			return new DrmConstSharedOwner(Module1.Object_GetStateRecord(&owner, this.nativeObject));
		}
	}
}
