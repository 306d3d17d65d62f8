/*
 * Wraps an exception in EventArgs so event handlers can read it; only the constructor can assign
 * it.
 */
using System;

namespace RennoNo.UI.Module.Form.ExplorerItems
{
	public class RefreshExceptionEventArgs : EventArgs
	{
		// Fields...
		private Exception exception;

		public Exception Exception
		{
			get
			{
				return exception;
			}
			private set
			{
				exception = value;
			}
		}

		public RefreshExceptionEventArgs(Exception exception)
		{
			// No null check is made, so handlers may receive a null Exception.
			Exception = exception;
		}
	}
}
