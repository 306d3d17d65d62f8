using RennoNo.UI.Module.Form.ExplorerItems;
using System;
using System.Collections.Generic;
using ModuleControl = GarraTix.ModuleControl;

namespace RennoNo.UI.Module.Form.Settings
{
	// The explorer's members that its files call and no file holds, written from their callers.
	public sealed partial class ExplorerForm : ModuleControl
	{
		/// <summary>
		/// The image keys of an item: its kind, then its mark (a billed-off device, an active user or server).
		/// </summary>
		private static IEnumerable<string> GetItemNames(ExplorerItem2 item) => new ItemStatusIterator(-2) { cmd = item };

		private sealed partial class ItemStatusIterator
		{
			private int state;
			private string current;
			private readonly int threadId;
			private ExplorerItem2 item;
			public ExplorerItem2 cmd;

			public ItemStatusIterator(int state)
			{
				this.state = state;
				threadId = Environment.CurrentManagedThreadId;
			}

			void IDisposable.Dispose() => state = -1;
		}

		private sealed partial class ExplorerItemIterator
		{
			void IDisposable.Dispose()
			{
				if (state == -3 || state == 1)
					DisposeEnumerator();
			}
		}
	}
}
