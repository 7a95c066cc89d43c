using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using CoreManagedWrapper;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using Xunit;

namespace Zenlavo.Tests
{
	// 001's wrapper classes take native pointers and are internal; the tests reach them by reflection,
	// handing native blocks over as IntPtr (32-bit MSVC layouts: std::string = 16-byte buffer, size at +16, capacity at +20).
	// The counters are global to the wrapper: these tests run alone, not beside other classes that make wrappers.
	[CollectionDefinition("CoreWrapper counters", DisableParallelization = true)]
	public class CoreWrapperCounters
	{
	}

	[Collection("CoreWrapper counters")]
	public class CoreWrapperTests
	{
		static readonly Assembly Core = typeof(WZenlavoApiFactory).Assembly;
		readonly WZenlavoApiFactory factory = new WZenlavoApiFactory();

		static IntPtr NativeBlock(int size)
		{
			IntPtr p = Marshal.AllocHGlobal(size);
			for (int i = 0; i < size; i++)
				Marshal.WriteByte(p, i, 0);
			return p;
		}

		static object Wrap(string type, params object[] args)
		{
			ConstructorInfo ctor = Core.GetType("CoreManagedWrapper." + type, true)
				.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.Single(c => c.GetParameters().Length == args.Length && c.GetParameters()[0].ParameterType.IsPointer);
			return ctor.Invoke(args);
		}

		static object Module1(string function, params object[] args)
		{
			return Core.GetType("Module1", true).GetMethod(function, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, args);
		}

		static void WriteCppString(IntPtr at, string text)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(text);
			IntPtr buffer = at;
			if (bytes.Length >= 16) {
				buffer = NativeBlock(bytes.Length + 1);
				Marshal.WriteIntPtr(at, buffer);
			}
			Marshal.Copy(bytes, 0, buffer, bytes.Length);
			Marshal.WriteInt32(at, 16, bytes.Length);
			Marshal.WriteInt32(at, 20, Math.Max(bytes.Length, 15));
		}

		static string Plain(SecureString s)
		{
			IntPtr bstr = Marshal.SecureStringToBSTR(s);
			try { return Marshal.PtrToStringBSTR(bstr); } finally { Marshal.ZeroFreeBSTR(bstr); }
		}

		[Fact]
		public void VersionNumbersFromTheFactoryReadBackThroughNativeMemory()
		{
			ABaseVersionNumber fromVersion = factory.CreateBaseVersionNumber(new Version(4, 2, 17));
			ABaseVersionNumber fromParts = factory.CreateBaseVersionNumber(4, 2, 17);
			Assert.Equal(new[] { fromParts.Major, fromParts.Minor, fromParts.Build }, new[] { fromVersion.Major, fromVersion.Minor, fromVersion.Build });

			IntPtr native = NativeBlock(32);
			Marshal.WriteInt32(native, 0, (int)fromVersion.Major);
			Marshal.WriteInt32(native, 4, (int)fromVersion.Minor);
			Marshal.WriteInt32(native, 8, (int)fromVersion.Build);
			var back = (ABaseVersionNumber)Wrap("WBaseVersionNumber", native);
			Assert.Equal(new[] { 4u, 2u, 17u }, new[] { back.Major, back.Minor, back.Build });
		}

		[Fact]
		public void ProxyAndBandwidthSettingsFromTheFactoryReadBackThroughNativeMemory()
		{
			BandwidthSettings bandwidth = factory.CreateBandwidthSettings();
			bandwidth.MaxUploadSpeed = 1000;
			bandwidth.MaxDownloadSpeed = 250000;
			IntPtr nativeBandwidth = NativeBlock(64);
			Module1("ConstructBandwidthSettings", nativeBandwidth, bandwidth);
			var bandwidthBack = (BandwidthSettings)Wrap("WBandwidthSettings", nativeBandwidth);
			Assert.Equal(1000UL, bandwidthBack.MaxUploadSpeed);
			Assert.Equal(250000UL, bandwidthBack.MaxDownloadSpeed);

			ProxySettings proxy = factory.CreateProxySettings();
			proxy.ProxyType = ProxyType.Socks5;
			proxy.ProxyHost = "proxy.internal.example.org";
			proxy.ProxyPort = 3128;
			proxy.UseAuth = true;
			proxy.ProxyUser = "bob";
			proxy.ProxyPass = new SecureString();
			foreach (char c in "s3cret")
				proxy.ProxyPass.AppendChar(c);
			IntPtr nativeProxy = NativeBlock(256);
			Module1("MarshalProxySettings", nativeProxy, proxy);
			var proxyBack = (ProxySettings)Wrap("WProxySettings", nativeProxy);
			Assert.Equal(ProxyType.Socks5, proxyBack.ProxyType);
			Assert.Equal("proxy.internal.example.org", proxyBack.ProxyHost);
			Assert.Equal((ushort)3128, proxyBack.ProxyPort);
			Assert.True(proxyBack.UseAuth);
			Assert.Equal("bob", proxyBack.ProxyUser);
			Assert.Equal("s3cret", Plain(proxyBack.ProxyPass));
		}

		[Fact]
		public void DataConverterReadsShortAndLongStringsAtTheirOffsets()
		{
			IntPtr data = NativeBlock(96);
			WriteCppString(data, "{5f2c-11}");
			WriteCppString(data + 24, "Sales and Marketing, Europe");
			var group = (ADomainGroupData)Wrap("WDomainGroupData", data);
			Assert.Equal("{5f2c-11}", group.Guid);
			Assert.Equal("Sales and Marketing, Europe", group.Name);
		}

		[Fact]
		public void TresorDataShowsItsAliasAndIsKnownByItsUri()
		{
			IntPtr data = NativeBlock(128);
			WriteCppString(data + 24, "tresor-4711");
			WriteCppString(data + 48, "Quarterly reports");
			WriteCppString(data + 76, "zenlavo-tresor-4711");
			var tresor = (ATresorData)Wrap("WTresorData", data);
			Assert.Equal("Quarterly reports", tresor.DisplayName);
			Assert.Equal("zenlavo-tresor-4711", tresor.ContainerID);
		}

		[Fact]
		public void ApiStatisticsRiseAndFallAsWrappersAndLocksLiveAndGo()
		{
			GC.Collect();
			GC.WaitForPendingFinalizers();
			ApiStatistics before = factory.GetApiStatistics();
			IProgressProvider provider = factory.CreateProgressProvider();
			Assert.Equal(before.UnmanagedClassesHeld + 1, factory.GetApiStatistics().UnmanagedClassesHeld);
			Assert.Contains(factory.GetUnmanagedObjects(), o => o.Item2.Target == provider);
			provider.Dispose();
			Assert.Equal(before.UnmanagedClassesHeld, factory.GetApiStatistics().UnmanagedClassesHeld);
			Assert.DoesNotContain(factory.GetUnmanagedObjects(), o => o.Item2.Target == provider);

			var readLock = (IDisposable)Wrap("ReadLockedGlobalProfile", NativeBlock(128), null);
			var writeLock = (IDisposable)Wrap("WriteLockedGlobalProfile", NativeBlock(128), null);
			ApiStatistics locked = factory.GetApiStatistics();
			Assert.Equal(before.ReadLocksHeld + 1, locked.ReadLocksHeld);
			Assert.Equal(before.WriteLocksHeld + 1, locked.WriteLocksHeld);
			readLock.Dispose();
			writeLock.Dispose();
			ApiStatistics after = factory.GetApiStatistics();
			Assert.Equal(before.ReadLocksHeld, after.ReadLocksHeld);
			Assert.Equal(before.WriteLocksHeld, after.WriteLocksHeld);
		}

		[Fact]
		public void WrappersKeepTheirCreationStackTraceOnlyWhileTracingIsOn()
		{
			try {
				factory.SaveStackTrace = StackTraceInterest.All;
				using (IProgressProvider traced = factory.CreateProgressProvider())
					Assert.NotNull(factory.GetUnmanagedObjects().Single(o => o.Item2.Target == traced).Item3);
				factory.SaveStackTrace = StackTraceInterest.None;
				using (IProgressProvider untraced = factory.CreateProgressProvider())
					Assert.Null(factory.GetUnmanagedObjects().Single(o => o.Item2.Target == untraced).Item3);
			} finally {
				factory.SaveStackTrace = StackTraceInterest.None;
			}
		}

		[Fact]
		public void GlobalCanRunProviderStopsItsChildrenAndChildrenReportIntoTheirShare()
		{
			IStoppableCanRunProvider global = factory.CreateStoppableCanRunProvider();
			using (var root = (IProgressProvider)global)
			using (IProgressProvider operation = root.CreateChild())
			using (IProgressProvider quarter = root.CreateChild(1, 4)) {
				var seen = new List<bool>();
				using (operation.OnCanRunChanged(canRun => seen.Add(canRun))) {
					global.Stop();
					Assert.False(operation.CanRun());
					global.Enable();
					Assert.True(operation.CanRun());
				}
				global.Stop();
				Assert.Equal(new[] { false, true }, seen);
				global.Enable();

				Assert.True(quarter.Report(0.5));
				Assert.Equal(0.125, root.GetProgress(), 3);
				Assert.Equal(0.0, operation.GetProgress(), 3);
			}
		}

		[Fact]
		public void OwnersReadLockHoldsTheLiveObjectUntilItIsDisposed()
		{
			var config = factory.CreateDefaultWorkspaceConfig("Windows", factory.CreateBaseVersionNumber(4, 0, 1));
			IRuntimeId id;
			using (IWorkspace workspace = factory.CreateWorkspace(config, factory.CreateDefaultWorkspaceSettings()))
			using (IAuthHandlerTransactions authHandler = workspace.CreateAuthHandler(out id))
			using (ISharedOwner<IConstAuthHandler, IAuthHandler> owner = authHandler.GetOwnedData()) {
				long before = factory.GetApiStatistics().ReadLocksHeld;
				ILockedObject<IConstAuthHandler> locked = owner.GetReadLock();
				Assert.NotNull(locked.GetObject());
				Assert.Equal(before + 1, factory.GetApiStatistics().ReadLocksHeld);
				locked.Dispose();
				Assert.Equal(before, factory.GetApiStatistics().ReadLocksHeld);
			}
		}

		[Fact]
		public void StateRecordSubscriptionStaysConnectedUntilDisconnected()
		{
			var config = factory.CreateDefaultWorkspaceConfig("Windows", factory.CreateBaseVersionNumber(4, 0, 1));
			IRuntimeId id;
			using (IWorkspace workspace = factory.CreateWorkspace(config, factory.CreateDefaultWorkspaceSettings()))
			using (IAuthHandlerTransactions authHandler = workspace.CreateAuthHandler(out id))
			using (var record = authHandler.GetStateRecord())
			using (var locked = record.GetReadLock())
			using (IConnection connection = locked.GetObject().OnChanged(changed => { })) {
				Assert.True(connection.IsConnected());
				connection.Disconnect();
				Assert.False(connection.IsConnected());
			}
		}
	}
}
