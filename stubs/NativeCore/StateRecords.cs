// Stand-in for the absent core's state records (Garrimex::Util::StateRecord<State, Data, ...>): their states,
// transactions and progress. The stand-in core can't reach its cloud, so no transaction is ever running or
// runnable, progress is 0 and every record stays in its first state; all of it answers through Offline.
// The record functions stand under several names in 001 (Module1.kn*, Garrimex.Util.Module1,
// NativeMethods, CoreManagedWrapper_manual): those forward to the fullest, Module1.StateRecord_*.
using DotNetApiInterface.Enums;
using Garrimex.Util;
using NativeCore;

internal partial class Module1
{
	internal static unsafe bool StateRecord_IsInTransaction(StateRecordBase* a) => Offline.Result<bool>();
	internal static unsafe double StateRecord_Progress(StateRecordBase* a) => Offline.Result<double>();
	internal static unsafe void StateRecord_StartAllTransactions(StateRecordBase* a) => Offline.Call();
	internal static unsafe void StateRecord_StopCurrentTransaction(StateRecordBase* a) => Offline.Call();
	internal static unsafe void StateRecord_StopAllTransactions(StateRecordBase* a) => Offline.Call();
	internal static unsafe void StateRecord_AddProgressProviderParentToCurrentTransaction(StateRecordBase* a, ProgressProvider* b) => Offline.Call();
	internal static unsafe void StateRecord_AddProgressProviderParentToAllTransactions(StateRecordBase* a, ProgressProvider* b) => Offline.Call();
	internal static unsafe void StateRecord_RemoveProgressProviderParentFromCurrentTransaction(StateRecordBase* a, ProgressProvider* b) => Offline.Call();
	internal static unsafe void StateRecord_RemoveProgressProviderParentFromAllTransactions(StateRecordBase* a, ProgressProvider* b) => Offline.Call();
	internal static unsafe bool StateRecord_CanCurrentTransactionRun(StateRecordBase* a) => Offline.Result<bool>();
	internal static unsafe bool StateRecord_CanAllTransactionsRun(StateRecordBase* a) => Offline.Result<bool>();

	internal static unsafe bool knj(StateRecordBase* a) => StateRecord_IsInTransaction(a);
	internal static unsafe double knk(StateRecordBase* a) => StateRecord_Progress(a);
	internal static unsafe void knl(StateRecordBase* a) => StateRecord_StartAllTransactions(a);
	internal static unsafe void knm(StateRecordBase* a) => StateRecord_StopCurrentTransaction(a);
	internal static unsafe void knn(StateRecordBase* a) => StateRecord_StopAllTransactions(a);
	internal static unsafe void kno(StateRecordBase* a, ProgressProvider* b) => StateRecord_AddProgressProviderParentToCurrentTransaction(a, b);
	internal static unsafe void knp(StateRecordBase* a, ProgressProvider* b) => StateRecord_AddProgressProviderParentToAllTransactions(a, b);
	internal static unsafe void knq(StateRecordBase* a, ProgressProvider* b) => StateRecord_RemoveProgressProviderParentFromCurrentTransaction(a, b);
	internal static unsafe void knr(StateRecordBase* a, ProgressProvider* b) => StateRecord_RemoveProgressProviderParentFromAllTransactions(a, b);
	internal static unsafe bool kns(StateRecordBase* a) => StateRecord_CanCurrentTransactionRun(a);
	internal static unsafe bool knt(StateRecordBase* a) => StateRecord_CanAllTransactionsRun(a);

	internal static unsafe FileState FileRecord_GetState(FileChangeArgs* a) => Offline.Result<FileState>();
	internal static unsafe FileState FileRecord_GetLastStableState(FileChangeArgs* a) => Offline.Result<FileState>();
	internal static unsafe bool FileRecord_IsInState(FileChangeArgs* a, FileState b) => FileRecord_GetState(a) == b;
	internal static unsafe std.vector<FileState>* FileRecord_TransactionStates(FileChangeArgs* a) => Offline.States<FileState>();
	internal static unsafe FileState[] FileStatesToArray(std.vector<FileState>* a) => Native.ToArray<FileState>(a);
	internal static unsafe DirectoryState DirectoryRecord_GetState(DirectoryChangeArgs* a) => Offline.Result<DirectoryState>();
	internal static unsafe DirectoryState DirectoryRecord_GetLastStableState(DirectoryChangeArgs* a) => Offline.Result<DirectoryState>();
	internal static unsafe bool DirectoryRecord_IsInState(DirectoryChangeArgs* a, DirectoryState b) => DirectoryRecord_GetState(a) == b;
	internal static unsafe std.vector<DirectoryState>* DirectoryRecord_TransactionStates(DirectoryChangeArgs* a) => Offline.States<DirectoryState>();
	internal static unsafe DirectoryState[] DirectoryStatesToArray(std.vector<DirectoryState>* a) => Native.ToArray<DirectoryState>(a);

	internal static unsafe bool TransactionNative_Equals(TransactionNative* a, void* b) => *(System.IntPtr*)a == (b == null ? System.IntPtr.Zero : *(System.IntPtr*)b);
}

namespace Garrimex.Util
{
	// The same native functions as 001 calls them under Garrimex.Util.Module1 (and as files with
	// "using Garrimex.Util;" inside their namespace see Module1): the global Module1's own.
	internal class Module1 : global::Module1
	{
	}
}

namespace std
{
	// std::vector<T> as the stand-in core builds it (native pointers: begin, end, end of storage)
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
	[System.Runtime.CompilerServices.NativeCppClass]
	public unsafe struct vector<T> where T : unmanaged
	{
		public T* _Myfirst, _Mylast, _Myend;
	}
}
