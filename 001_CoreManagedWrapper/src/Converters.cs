using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using DotNetApiInterface;

namespace CoreManagedWrapper
{
	/// <summary>
	/// The wrapper's bookkeeping: counts the native objects, connections and locks that managed wrappers hold,
	/// remembers each live wrapper (with the stack trace of its creation while tracing is on) and writes
	/// stack traces to a file. WZenlavoApiFactory reports the counts (GetApiStatistics, GetUnmanagedObjects)
	/// and sets saveStackTrace.
	/// </summary>
	internal static partial class Converters
	{
		public static StackTraceInterest saveStackTrace = StackTraceInterest.None;

		private static long lastObjNum;
		private static long unmanagedCount;
		private static long connectionCount;
		private static long readLockCount;
		private static long writeLockCount;
		private static readonly ConcurrentDictionary<long, Tuple<Type, WeakReference, StackTrace>> unmanagedObjects = new ConcurrentDictionary<long, Tuple<Type, WeakReference, StackTrace>>();

		public static string StackTraceFile = Path.Combine(Path.GetTempPath(), "CoreManagedWrapper.StackTraces.txt");
		private static readonly object stackTraceFileLock = new object();

		/// Registers a wrapper that now holds a native object; returns its object number.
		public static long IncrementUnmanagedCount(object obj, bool saveTrace)
		{
			long objNum = Interlocked.Increment(ref lastObjNum);
			StackTrace trace = saveTrace ? new StackTrace(1, true) : null;
			unmanagedObjects[objNum] = Tuple.Create(obj.GetType(), new WeakReference(obj), trace);
			Interlocked.Increment(ref unmanagedCount);
			if (obj is NativeConnection)
			{
				Interlocked.Increment(ref connectionCount);
			}
			return objNum;
		}

		/// Unregisters the wrapper with this object number once it has released its native object.
		public static void DecrementUnmanagedCount(long objNum)
		{
			Tuple<Type, WeakReference, StackTrace> entry;
			if (unmanagedObjects.TryRemove(objNum, out entry))
			{
				Interlocked.Decrement(ref unmanagedCount);
				if (typeof(NativeConnection).IsAssignableFrom(entry.Item1))
				{
					Interlocked.Decrement(ref connectionCount);
				}
			}
		}

		public static void IncrementReadLockCount()
		{
			Interlocked.Increment(ref readLockCount);
		}

		public static void DecrementReadLockCount()
		{
			Interlocked.Decrement(ref readLockCount);
		}

		public static void IncrementWriteLockCount()
		{
			Interlocked.Increment(ref writeLockCount);
		}

		public static void DecrementWriteLockCount()
		{
			Interlocked.Decrement(ref writeLockCount);
		}

		public static long GetUnmanagedCount()
		{
			return Interlocked.Read(ref unmanagedCount);
		}

		public static long GetConnectionCount()
		{
			return Interlocked.Read(ref connectionCount);
		}

		public static long GetReadLockCount()
		{
			return Interlocked.Read(ref readLockCount);
		}

		public static long GetWriteLockCount()
		{
			return Interlocked.Read(ref writeLockCount);
		}

		public static IEnumerable<Tuple<Type, WeakReference, StackTrace>> GetUnmanagedObjects()
		{
			return new List<Tuple<Type, WeakReference, StackTrace>>(unmanagedObjects.Values);
		}

		/// Appends the current stack trace of the wrapper with this object number (and the one of its creation, if kept) to StackTraceFile.
		public static void SaveStackTraceToFile(long objNum)
		{
			Tuple<Type, WeakReference, StackTrace> entry;
			unmanagedObjects.TryGetValue(objNum, out entry);
			string text = "Object " + objNum + (entry != null ? " (" + entry.Item1.FullName + ")" : "") + " at " + DateTime.Now.ToString("o") + Environment.NewLine
				+ new StackTrace(1, true) + Environment.NewLine;
			if (entry != null && entry.Item3 != null)
			{
				text += "created at:" + Environment.NewLine + entry.Item3 + Environment.NewLine;
			}
			lock (stackTraceFileLock)
			{
				File.AppendAllText(StackTraceFile, text);
			}
		}

		/// The per-class trace switches: a class keeps creation stack traces while saveStackTrace asks for any.
		private static bool Traced()
		{
			return saveStackTrace != StackTraceInterest.None;
		}

		public static bool IsDirectoryHandleCount() { return Traced(); }
		public static bool IsFileHandleCount() { return Traced(); }
		public static bool IsLiveLinkOwnerCount() { return Traced(); }
		public static bool IsScopeGuardCount() { return Traced(); }
		public static bool IsTransactionBridgeCount() { return Traced(); }
		public static bool TrackActivityWallNativeObjects() { return Traced(); }
		public static bool TrackConstControllerLocks() { return Traced(); }
		public static bool TrackControllerLocks() { return Traced(); }
		public static bool TrackEncryptedLinkLocks() { return Traced(); }
		public static bool TrackInvitationLinkLocks() { return Traced(); }
		public static bool TrackLargeContactNativeObjects() { return Traced(); }
		public static bool TrackLargeNativeObjects() { return Traced(); }
		public static bool TrackMemberLocks() { return Traced(); }
		public static bool TrackSmallContactNativeObjects() { return Traced(); }
		public static bool TrackSmallNativeObjects() { return Traced(); }
		public static bool consultSaveStackTrace_ConstNativeObjectWrapper() { return Traced(); }
		public static bool consultSaveStackTrace_NativeConstOwnerWrapper() { return Traced(); }
		public static bool consultSaveStackTrace_NativeLockedObjectWrapper() { return Traced(); }
		public static bool consultSaveStackTrace_NativeLockedSentinelWrapper() { return Traced(); }
		public static bool consultSaveStackTrace_NativeObjectWrapper() { return Traced(); }
		public static bool consultSaveStackTrace_NativeSharedOwnerHandle() { return Traced(); }
		public static bool consultSaveStackTrace_NativeStateRecordWrapper() { return Traced(); }
		public static bool consultSaveStackTrace_NetworkSentinelHandle() { return Traced(); }
		public static bool isLockedObjectCheck5() { return Traced(); }
		public static bool isLockedObjectCheck6() { return Traced(); }
		public static bool isSharedOwnerCheck2() { return Traced(); }
		public static bool isSharedOwnerCheck3() { return Traced(); }
		public static bool isSharedOwnerCheck4() { return Traced(); }
		public static bool isSharedOwnerCheck6() { return Traced(); }
		public static bool isSharedOwnerCheck7() { return Traced(); }
		public static bool nmv() { return Traced(); }
		public static bool nmw() { return Traced(); }
		public static bool nmx() { return Traced(); }
		public static bool nmy() { return Traced(); }
		public static bool nmz() { return Traced(); }
		public static bool nna() { return Traced(); }
		public static bool nnb() { return Traced(); }
		public static bool nnc() { return Traced(); }
		public static bool nnd() { return Traced(); }
		public static bool nne() { return Traced(); }
		public static bool nnf() { return Traced(); }
		public static bool nng() { return Traced(); }
		public static bool nnh() { return Traced(); }
		public static bool nni() { return Traced(); }
		public static bool nnp() { return Traced(); }
		public static bool nns() { return Traced(); }
		public static bool nnt() { return Traced(); }
		public static bool nnu() { return Traced(); }
		public static bool nnv() { return Traced(); }
		public static bool nnw() { return Traced(); }
		public static bool nnx() { return Traced(); }
		public static bool nny() { return Traced(); }
		public static bool nnz() { return Traced(); }
		public static bool noa() { return Traced(); }
		public static bool nob() { return Traced(); }
		public static bool noc() { return Traced(); }
		public static bool nod() { return Traced(); }
		public static bool noe() { return Traced(); }
		public static bool nof() { return Traced(); }
		public static bool nog() { return Traced(); }
		public static bool noh() { return Traced(); }
		public static bool noi() { return Traced(); }
		public static bool noj() { return Traced(); }
		public static bool nok() { return Traced(); }
		public static bool nol() { return Traced(); }
		public static bool nom() { return Traced(); }
		public static bool non() { return Traced(); }
		public static bool noo() { return Traced(); }
		public static bool nop() { return Traced(); }
		public static bool noq() { return Traced(); }
		public static bool nor() { return Traced(); }
		public static bool nos() { return Traced(); }
		public static bool nou() { return Traced(); }
		public static bool nov() { return Traced(); }
		public static bool now() { return Traced(); }
		public static bool nox() { return Traced(); }
		public static bool noy() { return Traced(); }
		public static bool noz() { return Traced(); }
		public static bool npa() { return Traced(); }
		public static bool npb() { return Traced(); }
		public static bool npk() { return Traced(); }
		public static bool npl() { return Traced(); }
		public static bool npm() { return Traced(); }
		public static bool npn() { return Traced(); }
		public static bool npo() { return Traced(); }
		public static bool npp() { return Traced(); }
		public static bool npq() { return Traced(); }
		public static bool npr() { return Traced(); }
		public static bool nps() { return Traced(); }
		public static bool npt() { return Traced(); }
		public static bool npu() { return Traced(); }
		public static bool npv() { return Traced(); }
		public static bool npw() { return Traced(); }
		public static bool npx() { return Traced(); }
		public static bool npy() { return Traced(); }
		public static bool npz() { return Traced(); }
		public static bool nqa() { return Traced(); }
		public static bool nqb() { return Traced(); }
		public static bool nqc() { return Traced(); }
		public static bool nqd() { return Traced(); }
		public static bool nqe() { return Traced(); }
		public static bool nqf() { return Traced(); }
		public static bool nqg() { return Traced(); }
		public static bool nqh() { return Traced(); }
		public static bool nqi() { return Traced(); }
		public static bool nqj() { return Traced(); }
		public static bool nqk() { return Traced(); }
		public static bool nql() { return Traced(); }
		public static bool nqm() { return Traced(); }
		public static bool nqn() { return Traced(); }
		public static bool nqo() { return Traced(); }
		public static bool nqp() { return Traced(); }
		public static bool nqq() { return Traced(); }
		public static bool nrn() { return Traced(); }
		public static bool nrp() { return Traced(); }
		public static bool nrq() { return Traced(); }
		public static bool nrr() { return Traced(); }
		public static bool nrs() { return Traced(); }
		public static bool nrt() { return Traced(); }
		public static bool nru() { return Traced(); }
		public static bool nrv() { return Traced(); }
		public static bool nrw() { return Traced(); }
		public static bool nrx() { return Traced(); }
		public static bool nry() { return Traced(); }
		public static bool nrz() { return Traced(); }
		public static bool nsa() { return Traced(); }
		public static bool nsb() { return Traced(); }
		public static bool nsc() { return Traced(); }
		public static bool nsd() { return Traced(); }
		public static bool nse() { return Traced(); }
		public static bool nsf() { return Traced(); }
		public static bool nsg() { return Traced(); }
		public static bool nsh() { return Traced(); }
		public static bool nsi() { return Traced(); }
		public static bool nsj() { return Traced(); }
		public static bool nsk() { return Traced(); }
		public static bool nsl() { return Traced(); }
		public static bool nsm() { return Traced(); }
		public static bool nsn() { return Traced(); }
		public static bool nst() { return Traced(); }
		public static bool nsu() { return Traced(); }
		public static bool nsv() { return Traced(); }
		public static bool nsw() { return Traced(); }
		public static bool nsx() { return Traced(); }
		public static bool nsy() { return Traced(); }
		public static bool nsz() { return Traced(); }
		public static bool nta() { return Traced(); }
		public static bool ntb() { return Traced(); }
	}
}
