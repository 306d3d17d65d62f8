using System.ComponentModel;
using System.Threading;

namespace GarraTix.UI
{
	/// <summary>
	/// A background worker whose CancelAsync also cancels its CancellationToken, so the work can pass
	/// the token on; each run gets a new token.
	/// </summary>
	public class BackgroundWorkerWithToken : BackgroundWorker
	{
		private CancellationTokenSource tokenSource = new CancellationTokenSource();

		public CancellationToken CancellationToken => tokenSource.Token;

		public new void RunWorkerAsync() => RunWorkerAsync(null);

		public new void RunWorkerAsync(object argument)
		{
			if (tokenSource.IsCancellationRequested)
				tokenSource = new CancellationTokenSource();
			base.RunWorkerAsync(argument);
		}

		public new void CancelAsync()
		{
			base.CancelAsync();
			tokenSource.Cancel();
		}
	}
}
