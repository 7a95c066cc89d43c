/*
 * Presents a native TransactionBridge over a tresor as a managed ITransactionBridge.
 */
using System.Runtime.ExceptionServices;


using DotNetApiInterface;
using DotNetApiInterface.Enums;
using DotNetApiInterface.Exceptions;
using DotNetApiInterface.TresorClasses;
using DotNetApiInterface.TresorClasses.SessionSentinel;

using CoreNativeWrapper;
using Garrimex;
using Garrimex.API;
using Util;
using API;
using NotificationSystems;
using unbounded_allocator_interface;
using std;
using uint128_lib;

namespace CoreManagedWrapper
{
	/// <summary>
	/// C++ counterpart: TransactionBridge
	/// </summary>
    internal partial class TresorTransactionBridge : NativeTresorBase, ITransactionBridge<IConstTresor, ITresor>
	{
		/// <summary>
		/// The base constructor does the copying and registration, and its IsNull also consults the
		/// native object.
		/// </summary>
		unsafe public TresorTransactionBridge(Garrimex.Util.TransactionBridge * p) : base(p)
		{
		}
	}
}
