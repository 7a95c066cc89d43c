/*
 * Carries length-prefixed byte and text messages over named pipes. AsyncUtils turns callback-style
 * operations into ManualResetEvent handles or timed blocking calls. MessageStreamImplementation
 * uses these to frame each message on an IMessageStream as a 4-byte length followed by the
 * payload. NamedPipeClient wraps a client stream. NamedPipeServer runs one task that keeps 25 pipe
 * instances listening and moves each through connect, read and restart steps by waiting on all
 * their handles at once, with a shared stop event ending the loop.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.IO.Pipes;
using System.Security.Principal;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using WinGuiV4.ShellCommunicator;

#endregion

namespace WinGuiV4.NamedPipe
{
    public static class AsyncUtils
    {
        /// <summary>
        /// Blocks until action calls its callback or timeoutMsec passes, and -1 waits without
        /// limit. A timeout throws TimeoutException, while a callback given null returns null, so
        /// callers can tell the two apart.
        /// </summary>
        public static TResult WaitForResult<TResult>(Action<Action<TResult>> action, int timeoutMsec) where TResult : class
        {
            var done = new ManualResetEvent(false);
            TResult result = default(TResult);
            action((res) =>
            {
                result = res;
                done.Set();
            });
            if (!done.WaitOne(timeoutMsec))
                throw new TimeoutException();
            return result;
        }

        /// <summary>
        /// Returns the handle without blocking. resultSetter runs before Set, so a waiter can read
        /// the stored value as soon as the handle fires.
        /// </summary>
        public static WaitHandle WaitForResult<TResult>(Action<Action<TResult>> action, Action<TResult> resultSetter) where TResult : class
        {
            var done = new ManualResetEvent(false);
            action((res) =>
            {
                resultSetter(res);
                done.Set();
            });
            return done;
        }

        public static WaitHandle WaitForIt(Action<Action> action)
        {
            var done = new ManualResetEvent(false);
            action(() =>
            {
                done.Set();
            });
            return done;
        }

        /// <summary>
        /// The handle is set after end has run, whether end returned or threw, and any exception is
        /// discarded. A signaled handle only means the operation finished, so callers must check
        /// the resulting state themselves.
        /// </summary>
        public static WaitHandle StartWaiting(Func<AsyncCallback,IAsyncResult> begin, Action<IAsyncResult> end)
        {
            var result = new ManualResetEvent(false);

            begin(ar =>
            {
                try
                {
                    end(ar);
                    result.Set();
                }
                catch
                {
                    result.Set();
                }
            });

            return result;
        }
    }

    public static class MessageStreamImplementation
    {
        /// <summary>
        /// Logs only when App.Current and its GlobalObjects exist. Any exception from logging is
        /// swallowed so it cannot escape the I/O callbacks that call this.
        /// </summary>
        internal static void tryLog(string msg, Exception ex = null)
        {
            try
            {
                if( App.Current != null )
                {
                    GlobalObjects go = App.Current.Global;
                    if( go != null )
                    {
                        if( ex != null )
                        {
                            go.Log(true, msg, ex, WinguiErrorCodes.NamedPipeError, DotNetApiInterface.Enums.LogSeverity.Error );
                        }
                        else
                        {
                            go.Log(true, msg, WinguiErrorCodes.NamedPipeError, DotNetApiInterface.Enums.LogSeverity.Error );
                        }
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Reads a 4-byte length, decoded by BitConverter in the machine's byte order, then that
        /// many payload bytes. done receives the payload, or null when a read reports a different
        /// count than requested or the length is 10,485,760 or more. Example: bytes 05 00 00 00 on
        /// a little-endian machine announce a 5-byte payload.
        /// </summary>
        public static void ReadMessageAsync(this IMessageStream intfObj, Action<byte[]> done)
        {
            byte[] lenBuf = new byte[4];
            intfObj.Stream.ReadAsync(lenBuf, lenBufReaded =>
            {
                try
                {
                    if (lenBufReaded != lenBuf.Length)
                    {
                        done(null);
                    }
                    else
                    {
                        int msgLen = BitConverter.ToInt32(lenBuf, 0);
                        // A negative length passes this check, but new byte[msgLen] then throws
                        // OverflowException, which the catch below turns into done(null) plus a
                        // log entry.
                        if (msgLen < 10 * 1024 * 1024)
                        {
                            byte[] msgBuf = new byte[msgLen];
                            // This callback runs later and outside the try block above, so
                            // exceptions raised in it are not caught here.
                            intfObj.Stream.ReadAsync(msgBuf, msgBufReaded =>
                            {
                                if (msgBufReaded != msgLen)
                                {
                                    done(null);
                                }
                                else
                                {
                                    done(msgBuf);
                                }
                            });
                        }
                        else
                        {
                            done(null);
                        }
                    }
                }
                catch( Exception ex )
                {
                    done(null);
                    tryLog("Failed to ReadMessageAsync on pipe. 1", ex );
                }
            });
        }

        /// <summary>
        /// Writes the length prefix and, once that completes, the payload, passing done on to the
        /// second write. If starting the second write throws, the error is only logged and done
        /// never runs, so a blocking send waits out its timeout.
        /// </summary>
        public static void SendMessageAsync(this IMessageStream intfObj, byte[] message, Action done)
        {
            intfObj.Stream.WriteAsync(BitConverter.GetBytes(message.Length), () =>
            {
                try
                {
                    intfObj.Stream.WriteAsync(message, done);
                }
                catch( Exception ex )
                {
                    tryLog("Failed to WriteAsync on pipe 1.", ex );
                }
            });
        }

        /// <summary>
        /// Throws TimeoutException when no frame completes in time, and returns null for a framing
        /// failure.
        /// </summary>
        public static byte[] ReadMessage(this IMessageStream intfObj, int timeoutMsec)
        {
            return AsyncUtils.WaitForResult<byte[]>(intfObj.ReadMessageAsync, timeoutMsec);
        }

        public static void SendMessage(this IMessageStream intfObj, byte[] message, int timeoutMsec)
        {
            // The WaitOne result is discarded, so unlike SendText a timeout here returns without
            // an error.
            AsyncUtils.WaitForIt(done => intfObj.SendMessageAsync(message, done)).WaitOne(timeoutMsec);
        }

        /// <summary>
        /// A failed read passes through as null. If decoding throws, the error is logged and done
        /// is not called, so a blocking ReadText then times out.
        /// </summary>
        public static void ReadTextAsync(this IMessageStream intfObj, Action<string> done)
        {
            intfObj.ReadMessageAsync(msg =>
            {
                try
                {
                    done(msg == null ? null : intfObj.DefaultEncoding.GetString(msg));
                }
                catch (Exception ex)
                {
                    tryLog("Failed to ReadMessageAsync on pipe.", ex);
                }
            });
        }

        public static void SendTextAsync(this IMessageStream intfObj, string text, Action done)
        {
            intfObj.SendMessageAsync(intfObj.DefaultEncoding.GetBytes(text), done);
        }

        public static string ReadText(this IMessageStream intfObj, int timeoutMsec)
        {
            return AsyncUtils.WaitForResult<string>(intfObj.ReadTextAsync, timeoutMsec);
        }

        public static void SendText(this IMessageStream intfObj, string text, int timeoutMsec)
        {
            if (AsyncUtils.WaitForIt(done => intfObj.SendTextAsync(text, done)).WaitOne(timeoutMsec) == false)
                throw new TimeoutException();
        }

        /// <summary>
        /// These overloads use DefaultReadTimeout or DefaultWriteTimeout. On both stream classes
        /// below these stay 0 unless set, and a 0 timeout makes WaitOne return immediately.
        /// </summary>
        public static byte[] ReadMessage(this IMessageStream intfObj)
        {
            return intfObj.ReadMessage(intfObj.DefaultReadTimeout);
        }

        public static string ReadText(this IMessageStream intfObj)
        {
            return intfObj.ReadText(intfObj.DefaultReadTimeout);
        }

        public static void SendMessage(this IMessageStream intfObj, byte[] message)
        {
            intfObj.SendMessage(message, intfObj.DefaultWriteTimeout);
        }

        /// <summary>
        /// Only this overload logs the outgoing text at Debug severity; a logging failure is
        /// ignored and the text is still sent.
        /// </summary>
        public static void SendText(this IMessageStream intfObj, string text)
        {
            try
            {
                App.Current.Global.Log(true, "SHELL TX: " + text, WinguiErrorCodes.ShellExtensionError, DotNetApiInterface.Enums.LogSeverity.Debug );
            }
            catch
            { }
            intfObj.SendText(text, intfObj.DefaultWriteTimeout);
        }
    }

    /// <summary>
    /// Client end of a pipe on the local machine ("."), opened in both directions with
    /// PipeOptions.Asynchronous.
    /// </summary>
    public class NamedPipeClient : IDisposable, IMessageStream
    {
        public string PipeName { get; protected set; }
        public NamedPipeClientStream Client { get; protected set; }

        public int DefaultReadTimeout { get; set; }
        public int DefaultWriteTimeout { get; set; }
        public Encoding DefaultEncoding { get; private set; }

        Stream IMessageStream.Stream
        {
            get
            {
                return Client;
            }
        }

        public bool IsConnected
        {
            get
            {
                return Client.IsConnected;
            }
        }

        public NamedPipeClient(string pipeName)
        {
            PipeName = pipeName;
            DefaultEncoding = Encoding.UTF8;
            Client = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut, PipeOptions.Asynchronous);
        }

        /// <summary>
        /// Waits up to timeout milliseconds, -1 meaning no limit, and reports any failure, a
        /// timeout included, as false instead of throwing.
        /// </summary>
        public bool Connect(int timeout = -1)
        {
            try
            {
                Client.Connect(timeout);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public void Dispose()
        {
            Client.Dispose();
        }
    }

    public class NamedPipeServer
    {
        /// <summary>
        /// One pipe instance as seen by the server; Dispose closes its server stream.
        /// </summary>
        public class Client : IDisposable, IMessageStream
        {
            public Encoding DefaultEncoding { get; set; }
            public NamedPipeServerStream Stream { get; protected set; }

            public int DefaultReadTimeout { get; set; }
            public int DefaultWriteTimeout { get; set; }

            Stream IMessageStream.Stream
            {
                get
                {
                    return Stream;
                }
            }

            public bool IsConnected
            {
                get
                {
                    return Stream.IsConnected;
                }
            }

            public Client(NamedPipeServerStream stream)
            {
                Stream = stream;
                DefaultEncoding = Encoding.UTF8;
            }

            public void Dispose()
            {
                Stream.Dispose();
            }
        }

        public string PipeName { get; protected set; }

        /// <summary>
        /// These run on the server task: ClientConnected after a slot connects, then
        /// MessageReceived and TextReceived for each complete frame. Exceptions thrown by the two
        /// message handlers are swallowed.
        /// </summary>
        public Action<Client> ClientConnected { get; set; }
        public Action<Client, byte[]> MessageReceived { get; set; }
        /// <summary>
        /// Always decoded as UTF-8, whatever the client's DefaultEncoding is.
        /// </summary>
        public event Action<Client, string> TextReceived;
        public Action<Exception> ThreadError { get; set; }
        public Task Task { get; protected set; }
        public bool IsRunning { get { return Task != null; } }
        /// <summary>
        /// Created by Start and cleared when the task ends. Setting it makes the loop shut down and
        /// makes restartClient stop creating instances.
        /// </summary>
        private ManualResetEvent stopEvent;

        public bool StopAfterCurrentMessageProcess
        {
            get
            {
                return stopEvent != null && stopEvent.WaitOne(0);
            }
        }

        public NamedPipeServer(string pipeName)
        {
            PipeName = pipeName;
            ThreadError = exc => { };
        }

        /// <summary>
        /// Does nothing while a task is running. When ThreadAction ends, normally or by exception,
        /// stopEvent and Task are cleared so Start can be called again.
        /// </summary>
        public void Start()
        {
            if (IsRunning) return;
            stopEvent = new ManualResetEvent(false);
            Task = new Task(() =>
            {
                try
                {
                    ThreadAction();
                }
                catch (Exception exc)
                {
                    ThreadError.SafeInvoke(exc);
                }
                stopEvent = null;
                Task = null;
            });
            Task.Start();
        }


        
        /// <summary>
        /// Each of the maxClientCount slots has one pending handle in waitEvents, mapped to the
        /// step to run when it fires and to the slot's restartClient. The loop takes the signaled
        /// handle, removes its entry and runs the step, which registers the slot's next handle.
        /// That keeps at most 26 handles, under WaitAny's limit of 64. stopEvent comes first, and
        /// WaitAny reports the lowest signaled index, so a pending stop wins.
        /// </summary>
        public void ThreadAction()
        {
            var waitEvents = new Dictionary<WaitHandle, Tuple<Action, Action>>();
            var stopActions = new List<Action>();

            int maxClientCount = 25;
            for (int i = 0; i < maxClientCount; i++)
            {
                // Declared inside the loop body, so the lambdas of each iteration capture that
                // slot's own client.
                Client client = null;
                Action restartClient = null;
                // restartClient is read when genAction runs, after it has been assigned below.
                Func<Action, Tuple<Action, Action>> genAction = a => new Tuple<Action, Action>(a, restartClient);
                restartClient = () =>
                {
                    // When stopping, the slot gets no new instance, so its entry drops out of
                    // waitEvents.
                    if (StopAfterCurrentMessageProcess)
                        return;

                    //if the previously used client hasn't been cleaned up yet, but this function has already been called (for some other reason), it will be disposed of now
                    if (client != null)
                    {
                        client.Dispose();
                    }

                    NamedPipeServerStream si;
                    PipeSecurity sec;
                    WaitHandle waitConnect;

                    try
                    {
                        // Grants full control to the current user's SID. If the identity cannot be
                        // read, sec is null and the stream is created with default security.
                        sec = new PipeSecurity();
                        using ( WindowsIdentity identity = WindowsIdentity.GetCurrent() )
                        {
                            if (identity != null && identity.User != null)
                            {
                                sec.AddAccessRule(new PipeAccessRule(identity.User, PipeAccessRights.FullControl, System.Security.AccessControl.AccessControlType.Allow));
                            }
                            else
                            {
                                sec = null;
                                App.Current?.Global?.Log(true, "Failed to get identity or identity user name, because one of them (identity or identity.user) was null.", WinguiErrorCodes.NamedPipeError, LogSeverity.Warning);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        App.Current?.Global?.Log(true, "Failed to get identity or identity user name.", ex, WinguiErrorCodes.NamedPipeError, LogSeverity.Warning);
                        sec = null;
                    }

                    // maxClientCount also sets how many instances of this pipe name may exist,
                    // matching the slot count.
                    si = new NamedPipeServerStream(PipeName, PipeDirection.InOut, maxClientCount, 
                        PipeTransmissionMode.Byte, PipeOptions.Asynchronous, 0, 0,
                        sec
                        );


                    client = new Client(si);
                    // Connection waiting starts now. The handle fires even when
                    // EndWaitForConnection threw, which is why the connect step rechecks
                    // IsConnected.
                    waitConnect = AsyncUtils.StartWaiting(cb => client.Stream.BeginWaitForConnection(cb, null), client.Stream.EndWaitForConnection);

                    byte[] msg = null;
                    Action readNewMessage = null;

                    readNewMessage = () =>
                    {
                        if (!client.IsConnected)
                        {
                            restartClient();
                            return;
                        }

                        // The setter stores the frame in msg before the handle fires, so the step
                        // below reads the finished result.
                        var we = AsyncUtils.WaitForResult<byte[]>(client.ReadMessageAsync, x => msg = x);
                        waitEvents[we] = genAction(() =>
                        {
                            // Null means the frame could not be read completely, so the slot gets
                            // a fresh instance.
                            if (msg == null)
                            {
                                restartClient();
                                return;
                            }

                            try
                            {
                                MessageReceived.SafeInvoke(client, msg);
                                TextReceived?.SafeInvoke(client, UTF8Encoding.UTF8.GetString(msg));
                            }
                            catch (Exception)
                            {
                            }
                            // The next read is registered even after a handler failure, so one bad
                            // message does not reset the slot.
                            readNewMessage();
                        });
                    };

                    waitEvents[waitConnect] = genAction(() =>
                    {
                        if (!client.IsConnected)
                        {
                            restartClient();
                            return;
                        }

                        ClientConnected.SafeInvoke(client);
                        readNewMessage();
                    });
                };

                // stopActions disposes whichever client the slot holds at shutdown, since client
                // is replaced on every restart.
                restartClient();
                stopActions.Add(() => client?.Dispose());
            }

            while (true)
            {
                // Rebuilt on every pass because steps add and remove handles. Union keeps
                // stopEvent at index 0.
                var handleArray = new ManualResetEvent[] { stopEvent }.Union(waitEvents.Keys).ToArray();
                int waitIdx = WaitHandle.WaitAny(handleArray);
                var waitItem = handleArray[waitIdx];

                //Shutting down
                if (waitItem == stopEvent)
                {
                    foreach (var stopAction in stopActions)
                    {
                        stopAction();
                    }
                    break;
                }

                Tuple<Action, Action> item;
                waitEvents.TryGetValue(waitItem, out item);
                // The entry is removed before its step runs so the step can register the slot's
                // next handle. If the step throws, the slot's restartClient runs. An exception
                // from that leaves the loop and ends the task through ThreadError.
                waitEvents.Remove(waitItem);
                if (item != null)
                {
                    try
                    {
                        if (item.Item1 != null)
                        {
                            item.Item1();
                        }
                    }
                    catch (Exception)
                    {
                        item.Item2();
                    }
                }
            }
        }

        /// <summary>
        /// Task is copied first because the task sets the property to null on exit. The call then
        /// blocks until every slot's client has been disposed and ThreadAction has returned.
        /// </summary>
        public void Stop()
        {
            if (stopEvent == null)
                return;
            var t = Task;
            stopEvent.Set();
            t?.Wait();
        }

        /// <summary>
        /// Returns at once. On a thread-pool thread it destroys the current ShellCommunicator and
        /// creates a new one for this server and the selected language, provided App.Current and
        /// Global exist.
        /// </summary>
        public void RestartAsync(string reason="unknown")
        {
            App.Current?.Global?.Log(true, "Resetting pipe because of " + reason + "...", WinguiErrorCodes.NamedPipeError, LogSeverity.Warning);
            Task.Run(() =>
             {
                 if (App.Current != null)
                 {
                     if( App.Current.Global != null )
                     {
                         App.Current.Global.ShellCommunicator?.Destroy();
                         App.Current.Global.ShellCommunicator = new WinGuiV4.ShellCommunicator.ShellCommunicator(this, App.Current.Global.SelectedZenlavoLanguage);
                     }
                 }
             });
        }
    }
}
