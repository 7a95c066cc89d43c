using System;
using System.ServiceModel;
using DotNetApiInterface.Enums;

namespace WinGuiV4
{
    /// <summary>
    /// The program's side of Explorer's Zenlavo menu (RenveTo) and of the "zenlavo://" links: the ShellCommunicator service
    /// on net.pipe://localhost/ZenlavoShellCommunicator for as long as the program runs; a second start talks to it.
    /// </summary>
    public partial class App
    {
        private const string ShellCommunicatorAddress = "net.pipe://localhost/ZenlavoShellCommunicator";

        private ServiceHost shellCommunicatorHost;

        /// <summary>The running program gets the link; without a link its window comes up.</summary>
        partial void handOverToRunningInstance(string protocolLink)
        {
            try
            {
                var factory = new ChannelFactory<IShellCommunicator>(new NetNamedPipeBinding(), new EndpointAddress(ShellCommunicatorAddress));
                var running = factory.CreateChannel();
                if (protocolLink != null)
                    running.HandleProtocolMessage(protocolLink);
                else
                    running.ExecuteCommandForPath("", "SHOWUP");
                ((IClientChannel)running).Close();
                factory.Close();
            }
            catch (Exception ex)
            {
                logExc("Failed to reach the running Zenlavo: " + ex);
            }
        }

        /// <summary>Opens the service that Explorer's Zenlavo menu (RenveTo) and later starts of the program talk to.</summary>
        partial void openShellCommunicator()
        {
            try
            {
                shellCommunicatorHost = new ServiceHost(typeof(ShellCommunicator));
                shellCommunicatorHost.AddServiceEndpoint(typeof(IShellCommunicator), new NetNamedPipeBinding(), ShellCommunicatorAddress);
                shellCommunicatorHost.Open();
            }
            catch (Exception ex)
            {
                Global.Log(true, "Failed to open the shell communicator service.", ex, WinguiErrorCodes.ShellExtensionError, LogSeverity.Error);
            }
        }

        partial void closeShellCommunicator()
        {
            try
            {
                shellCommunicatorHost?.Close();
            }
            catch
            {
            }
        }

        /// <summary>The "zenlavo://" link that the program was started with.</summary>
        partial void handleProtocolLink(string protocolLink)
        {
            new ShellCommunicator().HandleProtocolMessage(protocolLink);
        }
    }
}
