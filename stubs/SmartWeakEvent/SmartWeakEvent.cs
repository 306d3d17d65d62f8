// Stand-in for SmartWeakEvent (not served by NuGet here): an event that holds its handlers' targets
// weakly, so a subscriber it alone refers to can be collected; Raise calls the handlers whose targets
// are alive (static handlers always) and forgets the others.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace SmartWeakEvent
{
	public sealed class SmartWeakEvent<T> where T : class
	{
		private sealed class Entry
		{
			public Entry(Delegate handler)
			{
				Target = handler.Target == null ? null : new WeakReference(handler.Target);
				Method = handler.Method;
			}

			public WeakReference Target { get; }
			public MethodInfo Method { get; }
		}

		private readonly List<Entry> entries = new List<Entry>();

		public SmartWeakEvent()
		{
			if (!typeof(Delegate).IsAssignableFrom(typeof(T)))
				throw new ArgumentException("T must be a delegate type");
		}

		public void Add(T handler)
		{
			if (handler == null)
				return;
			lock (entries)
				foreach (var part in ((Delegate)(object)handler).GetInvocationList())
					entries.Add(new Entry(part));
		}

		public void Remove(T handler)
		{
			if (handler == null)
				return;
			lock (entries)
				foreach (var part in ((Delegate)(object)handler).GetInvocationList())
				{
					int index = entries.FindIndex(e => e.Method == part.Method && (e.Target == null ? part.Target == null : ReferenceEquals(e.Target.Target, part.Target)));
					if (index >= 0)
						entries.RemoveAt(index);
				}
		}

		/// <summary>Calls each live handler with the sender and arguments.</summary>
		public void Raise(object sender, EventArgs e)
		{
			var calls = new List<KeyValuePair<object, MethodInfo>>();
			lock (entries)
			{
				entries.RemoveAll(entry => entry.Target != null && !entry.Target.IsAlive);
				foreach (var entry in entries)
				{
					object target = entry.Target?.Target;
					if (entry.Target == null || target != null)
						calls.Add(new KeyValuePair<object, MethodInfo>(target, entry.Method));
				}
			}
			foreach (var call in calls)
				call.Value.Invoke(call.Key, new[] { sender, e });
		}
	}
}
