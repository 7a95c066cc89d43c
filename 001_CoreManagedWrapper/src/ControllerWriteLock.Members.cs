namespace CoreManagedWrapper
{
	partial class ControllerWriteLock
	{
		/// The controller under this lock, working on the locked native controller.
		public unsafe virtual DotNetApiInterface.IController GetObject()
		{
			return new WController(this.real());
		}
	}
}
