using System.ComponentModel;
using System.Threading;

namespace AutoGRAPHFieldsProcessing.UI
{
    /// <summary>
    /// A background worker whose CancelAsync also cancels the token its work is given, so work that
    /// takes a CancellationToken stops with it.
    /// </summary>
    internal class BackgroundWorkerWithToken : BackgroundWorker
    {
        private CancellationTokenSource tokenSource = new CancellationTokenSource();

        public CancellationToken CancellationToken => this.tokenSource.Token;

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            // Each run gets a fresh token; one cancelled before is not carried over.
            if (this.tokenSource.IsCancellationRequested)
                this.tokenSource = new CancellationTokenSource();
            base.OnDoWork(e);
        }

        public new void CancelAsync()
        {
            base.CancelAsync();
            this.tokenSource.Cancel();
        }
    }
}
