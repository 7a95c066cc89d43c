using System;
using System.Collections.Generic;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

// The registration handler of the old API under its read or write lock (IRegistrationHandlerReadLock/WriteLock) and
// the generic state info it hands out. The first commit has no classes for them; the lock's native handle (a shared
// pointer to the core object) has the layout of the recents wall's, whose native base it uses.
namespace CoreManagedWrapper
{
	internal unsafe class RegistrationHandlerLock : RecentsWallStateHandleBase, IRegistrationHandlerWriteLock
	{
		private readonly bool write;

		public RegistrationHandlerLock(Garrimex.Util.aqt* p, bool write) : base(p)
		{
			this.write = write;
			if (write)
			{
				Converters.IncrementWriteLockCount();
			}
			else
			{
				Converters.IncrementReadLockCount();
			}
		}

		public override void forceDispose()
		{
			if (this.write)
			{
				Converters.DecrementWriteLockCount();
			}
			else
			{
				Converters.DecrementReadLockCount();
			}
			base.forceDispose();
		}

		public virtual IGenericStateInfo<UserLoginStable, UserLoginUnstable, ARegistrationHandlerData> GetStateRecord()
		{
			return new CoreStateInfo<UserLoginStable, UserLoginUnstable, ARegistrationHandlerData>((Garrimex.Util.aqu*)Module1.Lock_GetObject(this.nativeObject), p => new WRegistrationHandlerData((Garrimex.API.UserLoginTypes.Data*)p));
		}

		public virtual uint GetPermittedOperations()
		{
			return Module1.Registration_GetPermittedOperations(this.nativeObject);
		}

		public virtual bool IsOperationPermitted(RegistrationHandlerOperations rho)
		{
			return Module1.Registration_IsOperationPermitted(this.nativeObject, (int)rho);
		}

		public virtual IRoamingProfile GetRoamingProfile()
		{
			Garrimex.Util.brn profile;
			return Module1.Registration_GetRoamingProfile(this.nativeObject, &profile) ? new LargeRoamingProfileWriteLock(&profile, null) : null;
		}

		public virtual IMessageHandler GetMessageHandler()
		{
			return new WMessageHandler();
		}
	}

	internal unsafe class CoreStateInfo<Stable, Unstable, D> : StateRecordNativeRef2, IGenericStateInfo<Stable, Unstable, D> where Stable : unmanaged where Unstable : unmanaged
	{
		private readonly Func<IntPtr, D> data;

		public CoreStateInfo(Garrimex.Util.aqu* obj, Func<IntPtr, D> data) : base(obj)
		{
			this.data = data;
		}

		private Garrimex.Util.StateRecordBase* Record
		{
			get { return (Garrimex.Util.StateRecordBase*)this.nativeReference; }
		}

		public virtual Stable LastStableState
		{
			get { return Module1.StateRecord_GetLastStableState<Stable>(this.Record); }
		}

		public virtual D Data
		{
			get { return this.data((IntPtr)((byte*)this.nativeReference + 128)); }
		}

		public virtual uint StateValue
		{
			get { return Module1.StateRecord_GetState<uint>(this.Record); }
		}

		public virtual bool HasUnhandledError
		{
			get { return Module1.StateRecord_GetUnhandledErrors(this.Record).Count != 0; }
		}

		public virtual bool IsStable()
		{
			return Module1.StateRecord_IsStable(this.Record);
		}

		public virtual bool IsStable(ref Stable stable, ref Unstable unstable)
		{
			stable = Module1.StateRecord_GetLastStableState<Stable>(this.Record);
			unstable = Module1.StateRecord_GetState<Unstable>(this.Record);
			return Module1.StateRecord_IsStable(this.Record);
		}

		public virtual bool IsInStateStable(Stable stable)
		{
			return Module1.StateRecord_IsStable(this.Record) && Module1.StateRecord_GetLastStableState<Stable>(this.Record).Equals(stable);
		}

		public virtual bool IsInStateUnstable(Unstable unstable)
		{
			return !Module1.StateRecord_IsStable(this.Record) && Module1.StateRecord_GetState<Unstable>(this.Record).Equals(unstable);
		}

		public virtual IEnumerable<KeyValuePair<ulong, IGarrimexError>> GetUnhandledErrors()
		{
			return Module1.StateRecord_GetUnhandledErrors(this.Record);
		}
	}
}
