/*
 * Extends SchemesSynchronizer with a cached availability message and an operation that saves the
 * server scheme's header again as a key revision. AvailabilityStatus computes the message on first
 * read through IsSynchronizeAvailable with the stored loader, and RefreshAvailability recomputes
 * it on demand.
 */
using System;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ZennoDor.UI.SchemesSynchronization
{
    public class SchemesSynchronizerForForm : SchemesSynchronizer
    {
        private string isSynchronizeAvailableError;
        private readonly ISchemeLoader schemeLoader;

        internal string AvailabilityStatus
        {
            // ??= caches only a non-null result, so a null answer is computed again on every read.
            get => isSynchronizeAvailableError ??= IsSynchronizeAvailable(schemeLoader);
        }
        
        public SchemesSynchronizerForForm(ServerProtocol.Universal.Version5.SchemeItems.SchemeInfo schemeInfo,
            ZennoDor.Classes.GlobalSettings globalSettings, 
            ISchemeItemsStorage schemeItemsStorage,
            ISchemeLoader schemeLoader) : base(schemeInfo, globalSettings,schemeItemsStorage)
        {
            this.schemeLoader = schemeLoader;
        }

        public SchemesSynchronizerForForm(AGScheme agScheme, 
            ZennoDor.Classes.GlobalSettings globalSettings,
            ISchemeItemsStorage schemeItemsStorage,
            ISchemeLoader schemeLoader) : base(agScheme, globalSettings,schemeItemsStorage)
        {
            this.schemeLoader = schemeLoader;
        }

        /// <summary>
        /// Adds a key revision of the server scheme: the scheme's header saved again as a key revision in one transaction
        /// </summary>
        internal SchemeAccessResult AddKeyRevison(ISchemeLoader loader, Action<int, string> progress)
        {
            if (ServerScheme == null)
                return SchemeAccessResult.NotFound;
            // Progress goes 10, 60, 100 with the caption, and 100 is reported even when the add or
            // the commit fails.
            progress?.Invoke(10, Caption);
            // Uses the loader passed in, not the one stored for availability checks.
            var transaction = loader.BeginTransaction(ServerScheme);
            var result = transaction.AddScheme(ServerScheme.Header, null, isKeyRevision: true);
            if (result == SchemeAccessResult.Allow)
            {
                progress?.Invoke(60, Caption);
                result = transaction.Commit();
            }
            // Rollback runs when either AddScheme or Commit did not return Allow, so a refused add
            // never reaches Commit.
            if (result != SchemeAccessResult.Allow)
                transaction.Rollback();
            progress?.Invoke(100, Caption);
            return result;
        }

        internal void RefreshAvailability()
        {
            isSynchronizeAvailableError = IsSynchronizeAvailable(schemeLoader);
        }
    }
}
