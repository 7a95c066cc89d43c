/*
 * Periodically resolves each configured domain through the system resolver and compares every
 * returned address with one expected byte sequence, reporting domains whose answers differ. Start
 * launches a background loop that walks DomainsToCheck, calls Check(domain) for each one, raises
 * OnHijackDetected on each mismatch and raises OnHijackStateChanged only when a domain's result
 * flips, then waits CheckInterval. LatestState holds the last reported result per domain and is
 * rebuilt every time the loop starts. Stop cancels the loop through a shared token, and failures
 * go to OnException instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using WinGuiV4.Utilities;

namespace WinGuiV4.WebDAV
{
    public class DnsHijackDetector : IDisposable
    {
        /// <summary>
        /// Maps each domain to the exact address bytes it must resolve to; a 4-byte entry can only
        /// match IPv4 answers, so any IPv6 address in a result makes Check return false.
        /// </summary>
        public Dictionary<string, byte[]> DomainsToCheck { get; protected set; }
        public Dictionary<string, bool> LatestState { get; protected set; }

        public TimeSpan CheckInterval { get; set; }
        public Action<string> OnHijackDetected { get; set; }
        public Action<string, bool> OnHijackStateChanged { get; set; }
        public Action<Exception> OnException { get; set; }

        /// <summary>
        /// Swallows anything thrown by the handler, so a throwing callback cannot end the loop or
        /// turn a check into an exception.
        /// </summary>
        private void LogException(Exception e)
        {
            try
            {
#pragma warning disable CS0618 // Type or member is obsolete --> SafeInvoke !!!
                OnException.SafeInvoke(e);
#pragma warning restore CS0618 // Type or member is obsolete
            }
            catch { }
        }

        public DnsHijackDetector(Dictionary<string, byte[]> domainsToCheck, TimeSpan checkInterval)
        {
            DomainsToCheck = domainsToCheck;
            CheckInterval = checkInterval;
        }

        private CancellationTokenSource cts;
        private Task runningTask;

        /// <summary>
        /// AsyncLoop runs synchronously up to its first await, so LatestState is already filled
        /// when Start returns.
        /// </summary>
        public void Start()
        {
            cts = new CancellationTokenSource();
            runningTask = AsyncLoop(cts.Token);
        }

        ///<returns>true - there is no hijacking; false - there is hijacking; null - undetermined</returns>
        public async Task<bool?> Check(string domain)
        {
            try
            {
                var addrs = await Dns.GetHostAddressesAsync(domain);
                var goodAddr = DomainsToCheck[domain];
                return addrs.All(x => x.GetAddressBytes().SequenceEqual(goodAddr));
            }
            catch (SocketException e) when (e.ErrorCode == 11001 || e.ErrorCode == 11004 || e.ErrorCode == 11002)
            {
                return null; // host not found, no address of familiy, no records have expired
            }
            catch (Exception e)
            {
                LogException(e);
                return null;
            }
        }

        ///<returns>true - there is no hijacking; false - there is hijacking; null - undetermined</returns>
        public async Task<bool?> Check()
        {
            // Checks domains one at a time in key order and stops at the first result that is not
            // true, so false or null for any domain is returned as is; an empty dictionary yields
            // true.
            foreach (var domain in DomainsToCheck.Keys)
            {
                var r = await Check(domain);
                if (r != true)
                    return r;
            }
            return true;
        }

        private async Task AsyncLoop(CancellationToken ct)
        {
            try
            {
                // Every domain starts as not hijacked, so a domain already hijacked on the first
                // pass fires OnHijackStateChanged(domain, false) once.
                LatestState = DomainsToCheck.ToDictionary(x => x.Key, x => true);
                for (;;)
                {
                    foreach (var kvp in DomainsToCheck)
                    {
                        // Cancellation only ends this pass; the Task.Delay below then throws
                        // TaskCanceledException on the cancelled token, which ends the loop.
                        if (ct.IsCancellationRequested)
                            break;
                        try
                        {
                            var domain = kvp.Key;
                            var r = await Check(domain);
                            if (r == false)
                            {
#pragma warning disable CS0618 // Type or member is obsolete --> SafeInvoke !!!
                                OnHijackDetected.SafeInvoke(domain);
#pragma warning restore CS0618 // Type or member is obsolete
                            }

                            // An undetermined (null) result counts as not hijacked, so a lookup
                            // failure after a hijack reports the domain as recovered.
                            if (LatestState[domain] != (r != false))
                            {
                                OnHijackStateChanged?.Invoke(domain, r != false);
                                LatestState[domain] = r != false;
                            }
                        }
                        catch (Exception e)
                        {
                            LogException(e);
                        }
                    }
                    await Task.Delay(CheckInterval, ct);
                }
            }
            catch (TaskCanceledException) { } // suppress
            catch (Exception e)
            {
                LogException(e);
            }

            // Clearing both fields after the loop ends makes Stop a no-op until Start is called
            // again.
            this.cts = null;
            this.runningTask = null;
        }

        /// <summary>
        /// Without waitForShutdown the loop may still finish its current check after Stop returns;
        /// waiting blocks the caller until the loop task completes.
        /// </summary>
        public void Stop(bool waitForShutdown = false)
        {
            cts?.Cancel();
            if (waitForShutdown)
                runningTask?.Wait();
        }

        public void Dispose()
        {
            Stop();
        }
    }
}
