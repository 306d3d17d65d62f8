using System;
using System.Threading;

namespace BrariNo
{
	/// <summary>
	/// Guards one object with a reader/writer lock: Read runs under the shared lock, Write under the
	/// exclusive one. recursive lets a holder of the lock take it again.
	/// </summary>
	public sealed class ThreadSafeObject<T>
	{
		private readonly T value;
		private readonly ReaderWriterLockSlim rwLock;

		public ThreadSafeObject(T value, bool recursive = true)
		{
			this.value = value;
			rwLock = new ReaderWriterLockSlim(recursive ? LockRecursionPolicy.SupportsRecursion : LockRecursionPolicy.NoRecursion);
		}

		public R Read<R>(Func<T, R> action)
		{
			rwLock.EnterReadLock();
			try { return action(value); }
			finally { rwLock.ExitReadLock(); }
		}

		public void Read(Action<T> action) => Read<object>(o => { action(o); return null; });

		public R Write<R>(Func<T, R> action)
		{
			rwLock.EnterWriteLock();
			try { return action(value); }
			finally { rwLock.ExitWriteLock(); }
		}

		public void Write(Action<T> action) => Write<object>(o => { action(o); return null; });
	}
}
