using System;
using System.Collections.Generic;
using DotNetApiInterface;

namespace CoreManagedWrapper
{
	partial class WConnection
	{
		public virtual void DelayedDisconnect()
		{
			this.Disconnect();
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public virtual unsafe bool IsConnected()
		{
			return !this.IsNull() && Module1.Connection_IsConnected(this.real());
		}
	}

	/// <summary>
	/// The progress and can-run state of an operation, shared down a tree: a child can run only while its
	/// parent can, and a child made with a share of the parent's range reports its progress into that share.
	/// WZenlavoApiFactory.CreateProgressProvider makes a new root; CreateStoppableCanRunProvider hands one out as
	/// the GUI's global can-run switch.
	/// </summary>
	partial class WProgressProvider : IStoppableCanRunProvider
	{
		private readonly object sync = new object();
		private double progress;
		private bool running = true;
		private WProgressProvider parent;
		private double shareInParent;
		private double startInParent;
		private readonly List<WProgressProvider> children = new List<WProgressProvider>();
		private readonly List<TEventDelegate<double>> progressHandlers = new List<TEventDelegate<double>>();
		private readonly List<TEventDelegate<bool>> canRunHandlers = new List<TEventDelegate<bool>>();

		public unsafe WProgressProvider() : this((Garrimex.Util.ProgressProvider*)Module1.@new(28), true)
		{
		}

		private unsafe WProgressProvider(Garrimex.Util.ProgressProvider* fresh, bool ownsFresh) : base(fresh)
		{
			if (ownsFresh)
			{
				Module1.delete(fresh, 28);
			}
		}

		public virtual double GetProgress()
		{
			lock (this.sync)
			{
				return this.progress;
			}
		}

		public virtual bool Report()
		{
			this.RaiseProgressChanged(this.GetProgress());
			return this.CanRun();
		}

		public virtual bool Report(double progress)
		{
			progress = Math.Max(0.0, Math.Min(1.0, progress));
			WProgressProvider reportTo;
			double parentProgress;
			lock (this.sync)
			{
				this.progress = progress;
				reportTo = this.shareInParent > 0.0 ? this.parent : null;
				parentProgress = this.startInParent + this.shareInParent * progress;
			}
			this.RaiseProgressChanged(progress);
			if (reportTo != null)
			{
				reportTo.Report(parentProgress);
			}
			return this.CanRun();
		}

		public virtual bool Report(uint progress, uint maximum)
		{
			return this.Report(maximum == 0 ? 0.0 : (double)progress / maximum);
		}

		public virtual void Start()
		{
			this.SetRunning(true);
		}

		public virtual void Stop()
		{
			this.SetRunning(false);
		}

		public virtual void Enable()
		{
			this.Start();
		}

		public virtual bool CanRun()
		{
			WProgressProvider p;
			lock (this.sync)
			{
				if (!this.running)
				{
					return false;
				}
				p = this.parent;
			}
			return p == null || p.CanRun();
		}

		public virtual IProgressProvider CreateChild()
		{
			return this.CreateChild(0.0);
		}

		public virtual IProgressProvider CreateChild(double progress)
		{
			var child = new WProgressProvider();
			this.AddChild(child, progress);
			return child;
		}

		public virtual IProgressProvider CreateChild(uint progress, uint maximum)
		{
			return this.CreateChild(maximum == 0 ? 0.0 : (double)progress / maximum);
		}

		public virtual void AddChild(IProgressProvider child)
		{
			this.AddChild(child, 0.0);
		}

		public virtual void AddChild(IProgressProvider child, double progress)
		{
			var c = (WProgressProvider)child;
			if (c.parent != null)
			{
				c.parent.RemoveChild(c);
			}
			lock (this.sync)
			{
				this.children.Add(c);
				lock (c.sync)
				{
					c.parent = this;
					c.shareInParent = Math.Max(0.0, Math.Min(1.0, progress));
					c.startInParent = this.progress;
				}
			}
		}

		public virtual void AddChild(IProgressProvider child, uint progress, uint maximum)
		{
			this.AddChild(child, maximum == 0 ? 0.0 : (double)progress / maximum);
		}

		public virtual void RemoveChild(IProgressProvider child)
		{
			var c = (WProgressProvider)child;
			lock (this.sync)
			{
				if (!this.children.Remove(c))
				{
					return;
				}
			}
			lock (c.sync)
			{
				c.parent = null;
			}
		}

		public virtual void RemoveAllChildren()
		{
			WProgressProvider[] all;
			lock (this.sync)
			{
				all = this.children.ToArray();
			}
			foreach (var c in all)
			{
				this.RemoveChild(c);
			}
		}

		public virtual IConnection OnCanRunChanged(TEventDelegate<bool> deleg)
		{
			return new HandlerConnection<bool>(this.sync, this.canRunHandlers, deleg);
		}

		public virtual IConnection OnProgressChanged(TEventDelegate<double> deleg)
		{
			return new HandlerConnection<double>(this.sync, this.progressHandlers, deleg);
		}

		private void SetRunning(bool run)
		{
			bool before = this.CanRun();
			lock (this.sync)
			{
				this.running = run;
			}
			this.RaiseCanRunChangedIfChanged(before);
		}

		private void RaiseCanRunChangedIfChanged(bool before)
		{
			bool now = this.CanRun();
			WProgressProvider[] all;
			TEventDelegate<bool>[] handlers;
			lock (this.sync)
			{
				all = this.children.ToArray();
				handlers = this.canRunHandlers.ToArray();
			}
			if (now != before)
			{
				foreach (var h in handlers)
				{
					h(now);
				}
			}
			foreach (var c in all)
			{
				bool childBefore;
				lock (c.sync)
				{
					childBefore = c.running && before;
				}
				c.RaiseCanRunChangedIfChanged(childBefore);
			}
		}

		private void RaiseProgressChanged(double value)
		{
			TEventDelegate<double>[] handlers;
			lock (this.sync)
			{
				handlers = this.progressHandlers.ToArray();
			}
			foreach (var h in handlers)
			{
				h(value);
			}
		}

		/// A subscription to one of the provider's events; Disconnect removes the handler.
		private sealed class HandlerConnection<T> : IConnection
		{
			private readonly object sync;
			private readonly List<TEventDelegate<T>> handlers;
			private TEventDelegate<T> handler;

			public HandlerConnection(object sync, List<TEventDelegate<T>> handlers, TEventDelegate<T> handler)
			{
				this.sync = sync;
				this.handlers = handlers;
				this.handler = handler;
				lock (sync)
				{
					handlers.Add(handler);
				}
			}

			public void Disconnect()
			{
				lock (this.sync)
				{
					if (this.handler != null)
					{
						this.handlers.Remove(this.handler);
						this.handler = null;
					}
				}
			}

			public void DelayedDisconnect()
			{
				this.Disconnect();
			}

			public bool IsConnected()
			{
				lock (this.sync)
				{
					return this.handler != null;
				}
			}

			public void Dispose()
			{
				this.Disconnect();
			}
		}
	}
}
