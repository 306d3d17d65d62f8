/*
 * Event arguments that hand a data loader to subscribers. The loader is fixed at construction and
 * exposed read-only.
 */
using System;

using ServerProtocol.Universal;

namespace ZennoDor.UI.Controls
{
    public class AuthenticatedEventArgs : EventArgs
    {
        private readonly IDataLoader dataLoader;

        public IDataLoader DataLoader => dataLoader;

        public AuthenticatedEventArgs(IDataLoader dataLoader)
        {
            this.dataLoader = dataLoader;
        }
    }
}
