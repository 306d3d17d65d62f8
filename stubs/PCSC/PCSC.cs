// Stand-in for pcsc-sharp (the PC/SC smart-card library, a device's driver interface): a context and a card monitor
// as 041's tachograph panel uses them. This machine has no PC/SC service and no card reader: the context establishes
// and releases, the monitor watches the reader it is given and never sees a card, so it raises no event.
using System;

namespace PCSC
{
	public enum SCardScope
	{
		User = 0,
		Terminal = 1,
		System = 2,
	}

	public interface ISCardContext : IDisposable
	{
		bool IsValid();
		void Establish(SCardScope scope);
		void Release();
		void Cancel();
	}

	public class SCardContext : ISCardContext
	{
		private bool established;

		public bool IsValid() => established;

		public void Establish(SCardScope scope) => established = true;

		public void Release() => established = false;

		public void Cancel()
		{
		}

		public void Dispose() => Release();
	}

	public class CardStatusEventArgs : EventArgs
	{
		public CardStatusEventArgs(string readerName) => ReaderName = readerName;

		public string ReaderName { get; }
	}

	public delegate void CardInsertedEvent(object sender, CardStatusEventArgs e);

	public delegate void CardRemovedEvent(object sender, CardStatusEventArgs e);

	public interface ISCardMonitor : IDisposable
	{
		event CardInsertedEvent CardInserted;
		event CardRemovedEvent CardRemoved;
		bool Monitoring { get; }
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

		// No reader here ever reports a card.
#pragma warning disable CS0067
		public event CardInsertedEvent CardInserted;
		public event CardRemovedEvent CardRemoved;
#pragma warning restore CS0067

		public bool Monitoring { get; private set; }

		public void Start(string readerName)
		{
			if (!context.IsValid())
				throw new InvalidOperationException("The context is not established.");
			Monitoring = !string.IsNullOrEmpty(readerName);
		}

		public void Cancel() => Monitoring = false;

		public void Dispose() => Cancel();
	}
}
