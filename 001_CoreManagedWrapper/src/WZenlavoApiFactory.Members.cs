using DotNetApiInterface;

namespace CoreManagedWrapper
{
	partial class WZenlavoApiFactory
	{
		public virtual IStoppableCanRunProvider CreateStoppableCanRunProvider()
		{
			return new WProgressProvider();
		}
	}
}
