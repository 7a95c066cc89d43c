namespace CoreManagedWrapper
{
	partial class WriteLockedTresor
	{
		/// The tresor under this lock, working on the locked native tresor.
		public unsafe virtual DotNetApiInterface.ITresor GetObject()
		{
			return new WTresor(this.GetNative());
		}
	}
}
