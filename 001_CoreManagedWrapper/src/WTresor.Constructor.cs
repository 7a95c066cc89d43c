namespace CoreManagedWrapper
{
	partial class WTresor
	{
		public unsafe WTresor(Garrimex.Util.Lock* p) : base(p)
		{
			this.stateRecordChanged = new ManagedCallback.TresorState();
			this.readyUserListChanged = new ManagedCallback.CredentialsList();
			this.fullUserListChanged = new ManagedCallback.CredentialsList();
		}
	}
}
