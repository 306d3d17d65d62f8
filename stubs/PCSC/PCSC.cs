// Stand-in for the PC/SC smart-card library (pcsc-sharp; not served by NuGet here), with only the members
// 041's card download calls. Smart-card readers are devices that can't be had here: a context establishes
// and lists no readers, and a monitor started on a reader sees no card come or go.
using System;

namespace PCSC
{
	public enum SCardScope { User = 0, Terminal = 1, System = 2 }

	/// <summary>A connection to the smart-card resource manager.</summary>
	public interface ISCardContext : IDisposable
	{
		bool IsValid();
		void Establish(SCardScope scope);
		void Cancel();
		void Release();
		string[] GetReaders();
	}

	public class SCardContext : ISCardContext
	{
		private bool established;

		public bool IsValid() => established;

		public void Establish(SCardScope scope) => established = true;

		public void Cancel()
		{
		}

		public void Release() => established = false;

		/// <summary>The readers attached: none on this machine.</summary>
		public string[] GetReaders()
		{
			if (!established)
				throw new InvalidOperationException("The context is not established.");
			return new string[0];
		}

		public void Dispose() => Release();
	}

	public delegate void CardInsertedEvent(object sender, CardStatusEventArgs e);

	public delegate void CardRemovedEvent(object sender, CardStatusEventArgs e);

	/// <summary>A card put into or taken out of a reader.</summary>
	public class CardStatusEventArgs : EventArgs
	{
		public CardStatusEventArgs(string readerName)
		{
			ReaderName = readerName;
		}

		public string ReaderName { get; }
	}

	/// <summary>Watches readers for cards coming and going.</summary>
	public interface ISCardMonitor : IDisposable
	{
		event CardInsertedEvent CardInserted;
		event CardRemovedEvent CardRemoved;
		void Start(string readerName);
		void Cancel();
	}

	public class SCardMonitor : ISCardMonitor
	{
		private readonly ISCardContext context;

		public SCardMonitor(ISCardContext context, SCardScope scope, bool releaseContextOnDispose)
		{
			this.context = context;
		}

		public event CardInsertedEvent CardInserted;
		public event CardRemovedEvent CardRemoved;

		/// <summary>Watches the reader: no reader is attached here, so no card event comes.</summary>
		public void Start(string readerName)
		{
			if (!context.IsValid())
				throw new InvalidOperationException("The context is not established.");
		}

		public void Cancel()
		{
		}

		public void Dispose() => Cancel();
	}
}
