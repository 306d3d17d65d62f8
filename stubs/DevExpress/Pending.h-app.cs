// Stand-in (h-app, for the integrator to fold in) for the SmartWeakEvent library, which NuGet does not serve here:
// the desktop program's events (036 AppBootstrap: LayoutChanged, SchemeSaved, DesktopChanged...) are raised through it.
// Handlers are held weakly (the handler's target), so a listener does not stay alive for the event's sake.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace SmartWeakEvent
{
	public sealed class SmartWeakEvent<T> where T : class
	{
		private readonly List<(WeakReference Target, MethodInfo Method)> handlers = new List<(WeakReference, MethodInfo)>();

		public void Add(T handler)
		{
			foreach (Delegate d in ((Delegate)(object)handler).GetInvocationList())
				lock (handlers)
					handlers.Add((d.Target == null ? null : new WeakReference(d.Target), d.Method));
		}

		public void Remove(T handler)
		{
			foreach (Delegate d in ((Delegate)(object)handler).GetInvocationList())
				lock (handlers)
					handlers.RemoveAll(h => h.Method == d.Method && (h.Target?.Target) == d.Target);
		}

		public void Raise(object sender, EventArgs e)
		{
			List<(object Target, MethodInfo Method)> live = new List<(object, MethodInfo)>();
			lock (handlers)
			{
				handlers.RemoveAll(h => h.Target != null && !h.Target.IsAlive);
				foreach (var h in handlers)
					live.Add((h.Target?.Target, h.Method));
			}
			foreach (var h in live)
				h.Method.Invoke(h.Target, new object[] { sender, e });
		}
	}
}
