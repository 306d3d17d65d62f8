/*
 * Keeps named values per object in a static table keyed by weak references, so carrying data does
 * not keep the object alive. Each public method locks the table, then calls GetKey to find or
 * create the object's entry and drop entries whose objects were collected.
 */
using System;
using System.Collections.Generic;

namespace Shared
{
	/// <summary>
	/// Allows to store and pass objects by weak reference
	/// </summary>
	public static class AttachedProperty
	{
		private static readonly Dictionary<WeakReference, Dictionary<string, object>> Values = new Dictionary<WeakReference, Dictionary<string, object>>();

		/// <summary>
		/// The caller must hold the lock on Values. Keys are found by scanning and comparing
		/// targets by reference, because two WeakReference keys to one object are not equal as
		/// dictionary keys.
		/// </summary>
		private static WeakReference GetKey(object o)
		{
			//пройдем по значениям, где храним наши значения и 
			//1) уберем мертвые 
			//2) проверим есть ли ссылка на объект и вернем ее
			//3) если не нашли такого объекта - создадим объект в словаре и вернем ссылку на него
			var removedKeys = new List<WeakReference>();
			// Dead keys are removed in finally, after the foreach ends, because changing the
			// dictionary during enumeration would throw. The finally block also runs on the early
			// return.
			try
			{
				foreach (var wr in Values.Keys)
				{
					if (!wr.IsAlive)
						removedKeys.Add(wr);
					else if (wr.Target == o)
						return wr;
				}
				var r = new WeakReference(o);
				Values.Add(r, new Dictionary<string, object>());
				return r;
			}
			finally
			{
				// ReSharper disable once PossibleNullReferenceException
				foreach (var x in removedKeys)
					Values.Remove(x);
			}
		}
		public static void SetAttachedProperty(this object o, string name, object value)
		{
			lock (Values)
			{
				var key    = GetKey(o);
				var values = Values[key];
				if (values.ContainsKey(name))
					values[name] = value;
				else
					values.Add(name, value);
			}
		}
		public static object GetAttachedProperty(this object o, string name)
		{
			lock (Values)
			{
				var key = GetKey(o);
				object value;
				
				return Values[key].TryGetValue(name, out value) ? value : null;
			}
		}
		public static T GetAttachedProperty<T>(this object o, string name, T defaultValue = default)
		{
			lock (Values)
			{
				var key = GetKey(o);
				object value;
				// A missing name or a stored null gives defaultValue. A stored value of another
				// type makes the cast throw.
				return Values[key].TryGetValue(name, out value) ? value == null ? defaultValue : (T)value : defaultValue;
			}
		}
	}
}
