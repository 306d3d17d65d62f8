using System;
using System.Threading;

namespace TKHelpers.Threads
{
	/// <summary>
	/// Runs code under a reader-writer lock, releasing it however the code ends.
	/// </summary>
	public static class ReaderWriterLockSlimExtenders
	{
		public static T Read<T>(this ReaderWriterLockSlim locker, Func<T> read)
		{
			locker.EnterReadLock();
			try
			{
				return read();
			}
			finally
			{
				locker.ExitReadLock();
			}
		}

		public static void Write(this ReaderWriterLockSlim locker, Action write)
		{
			locker.EnterWriteLock();
			try
			{
				write();
			}
			finally
			{
				locker.ExitWriteLock();
			}
		}
	}
}
