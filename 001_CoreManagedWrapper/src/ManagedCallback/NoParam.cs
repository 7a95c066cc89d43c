/*
 * A callback handler that keeps its handler only through a WeakReference.
 */
using System;
using Garrimex.API;

namespace CoreManagedWrapper.ManagedCallback
{
	internal class NoParam : CallbackHandler
	{
		private WeakReference handlerweak;
	}
}
