using System;
using ServerProtocol;

namespace ServerClient
{
    /// <summary>
    /// The rest of ServerBase: the period correction and the events it raises.
    /// </summary>
    internal abstract partial class ServerBase
    {
        /// <summary>
        /// Narrows a requested period to what the server accepts; a server without such a limit
        /// keeps it as it is.
        /// </summary>
        protected virtual void GetFrbDateFromTo(ref DateTime dateFrom, ref DateTime dateTo)
        {
        }

        protected void OnBillingStateChanged(BillingStateEventArgs e)
        {
            BillingStateReceived?.Invoke(this, e);
        }

        protected void OnFileLoadingProgress(FileLoadingProgressEventArgs e)
        {
            FileLoadingProgress?.Invoke(this, e);
        }
    }
}
