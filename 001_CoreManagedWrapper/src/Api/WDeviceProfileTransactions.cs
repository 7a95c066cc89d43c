using System;
using DotNetApiInterface;

namespace CoreManagedWrapper
{
	/// <summary>
	/// The user's device profile (IUserHandlerTransactions.GetDeviceProfile): its owner and its additional data,
	/// read- or write-locked, saved on this device.
	/// </summary>
	internal unsafe partial class WDeviceProfileTransactions : IDeviceProfileTransactions
	{
		protected unsafe Garrimex.Util.ri* nativeObject;
		protected long objNum;

		public unsafe WDeviceProfileTransactions(Garrimex.Util.ri* p)
		{
			nativeObject = (Garrimex.Util.ri*)Module1.@new((uint)sizeof(Garrimex.Util.ri));
			Module1.memmove(nativeObject, p, (uint)sizeof(Garrimex.Util.ri));
			objNum = Converters.IncrementUnmanagedCount(this, Converters.nsd());
		}

		public unsafe Garrimex.Util.ri* real()
		{
			if (nativeObject == null || Module1.koy((Garrimex.Util.rp*)nativeObject, false))
			{
				throw new NullReferenceException();
			}
			return nativeObject;
		}

		public virtual ISharedOwner<IConstDeviceProfile, IDeviceProfile> GetOwnedData()
		{
			Garrimex.Util.rl owner;
			return Module1.WrapDeviceProfile(Module1.DeviceProfile_GetOwnedData(&owner, real()));
		}

		public virtual IGarrimexError SaveAdditionalData()
		{
			Garrimex.Util.ResultBase r;
			return Module1.WrapResult(Module1.DeviceProfile_SaveAdditionalData(&r, real()));
		}

		public virtual ILockedObject<IConstAdditionalDataFragment> GetReadLock()
		{
			Garrimex.Util.rk fragment;
			return new ReadLockedFragmentWrapper(Module1.DeviceProfile_LockAdditionalData(&fragment, real()), this);
		}

		public virtual ILockedObject<IAdditionalDataFragment> GetWriteLock()
		{
			Garrimex.Util.rk fragment;
			return new LockedFragmentWrapper(Module1.DeviceProfile_LockAdditionalData(&fragment, real()), this);
		}

		public virtual unsafe void forceDispose()
		{
			Garrimex.Util.ri* p = nativeObject;
			nativeObject = null;
			if (p != null)
			{
				Module1.DestroyRi(p, 1u);
			}
			Converters.DecrementUnmanagedCount(objNum);
		}

		public void Dispose()
		{
			forceDispose();
			GC.SuppressFinalize(this);
		}

		~WDeviceProfileTransactions()
		{
			forceDispose();
		}
	}

	/// The read lock on a device profile's additional data.
	internal partial class ReadLockedFragmentWrapper : NativeDisposableWrapper, ILockedObject<IConstAdditionalDataFragment>
	{
		object owner;

		public unsafe ReadLockedFragmentWrapper(Garrimex.Util.rk* p, object owner) : base(p)
		{
			this.owner = owner;
			Converters.IncrementReadLockCount();
		}

		public virtual unsafe IConstAdditionalDataFragment GetObject()
		{
			return new WAdditionalDataFragment(RequireNative());
		}

		override public void forceDispose()
		{
			Converters.DecrementReadLockCount();
			base.forceDispose();
		}
	}

	/// A device profile's additional data (named binary values) as its lock holds it.
	internal unsafe class WAdditionalDataFragment : IAdditionalDataFragment
	{
		private readonly Garrimex.Util.rk* nativeReference;

		public unsafe WAdditionalDataFragment(Garrimex.Util.rk* p)
		{
			nativeReference = p;
		}

		public virtual byte[] GetAdditionalData(string name)
		{
			byte[] value;
			return Module1.DeviceProfile_AdditionalData(nativeReference).TryGetValue(name, out value) ? value : null;
		}

		public virtual void SetAdditionalData(string name, byte[] value)
		{
			Module1.DeviceProfile_AdditionalData(nativeReference)[name] = value;
		}

		public virtual void DeleteAdditionalData(string name)
		{
			Module1.DeviceProfile_AdditionalData(nativeReference).Remove(name);
		}
	}
}
