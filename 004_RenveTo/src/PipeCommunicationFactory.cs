/*
 * Wraps single calls over a local named pipe. Each call builds a channel factory with short
 * timeouts, creates a proxy, runs the caller's action against it, and closes the factory
 * afterwards. All exceptions are swallowed, so a caller can tell that a call failed only because
 * its action never set the state it was meant to set. A separate process check lets callers skip
 * the pipe when no process with the looked-up name exists.
 */
using System;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;

namespace RenveTo
{
    static class PipeCommunicationFactory
    {
        public static void CommunicateOnPipe(Action<IShellCommunicator> action)
        {
            ChannelFactory<IShellCommunicator> pipeFactory = null;

            try
            {
                pipeFactory = createProxy();

                if (pipeFactory == null)
                    return;

                IShellCommunicator zenlavoShellProxy = pipeFactory.CreateChannel();
                if (zenlavoShellProxy == null)
                    return;

                // The action runs synchronously, so anything it assigns is visible to the caller
                // as soon as this method returns.
                action(zenlavoShellProxy);
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs on success and on failure alike, so a factory created before an exception
                // is still closed.
                if (pipeFactory != null)
                    pipeFactory.Close();
            }
        }

        static ChannelFactory<IShellCommunicator> createProxy()
        {
            ChannelFactory<IShellCommunicator> pipeFactory;

            try
            {
                // Construction only configures the factory; the pipe is not opened here, so these
                // timeouts bound the later connect, send and receive steps.
                pipeFactory = new ChannelFactory<IShellCommunicator>(
                        new NetNamedPipeBinding()
                        {
                            OpenTimeout = TimeSpan.FromMilliseconds(250),
                            CloseTimeout = TimeSpan.FromMilliseconds(250),
                            SendTimeout = TimeSpan.FromMilliseconds(720),
                            ReceiveTimeout = TimeSpan.FromMilliseconds(750)
                        },
                        new EndpointAddress("net.pipe://localhost/ZenlavoShellCommunicator"));
            }
            catch (EndpointNotFoundException)
            {
                return null;
            }
            catch (Exception)
            {
                return null;
            }

            return pipeFactory;
        }

        public static bool AnyZenlavoIsRunning()
        {
            try
            {
                var allZenlavos = Process.GetProcessesByName("Zenlavo");
                if (allZenlavos.Length == 0)
                    return false;
            }
            catch
            {
                // If the process list cannot be read, the answer is true, so the caller still
                // tries the pipe.
                return true;
            }

            return true;
        }
    }
}
