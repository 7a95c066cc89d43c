using System;
using System.Reflection;
using CoreManagedWrapper;
using DotNetApiInterface;
using Xunit;

namespace Zenlavo.Tests
{
	// The cloud browser's rules that run without WPF (issue 21). 001's tresor handler is internal and takes a native
	// handle: the test reaches it by reflection, as CoreWrapperTests does.
	public class BrowserIssueTests
	{
		[Fact]
		public void APathOutsideEveryTresorGivesTheInvalidTresorId()
		{
			MethodInfo lookup = typeof(WZenlavoApiFactory).Assembly.GetType("CoreManagedWrapper.LockedTresorHandler", true)
				.GetMethod("GetTresorIDFromLocalPath", BindingFlags.Static | BindingFlags.Public);
			var args = new object[] { IntPtr.Zero, @"C:\Users\someone\Desktop\notes.txt", null, null };

			lookup.Invoke(null, args);

			Assert.True(Assert.IsAssignableFrom<IRuntimeId>(args[2]).IsInvalid);
		}
	}
}
