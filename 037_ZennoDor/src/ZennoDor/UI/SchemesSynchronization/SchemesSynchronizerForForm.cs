/*
 * Extends SchemesSynchronizer with the scheme loader needed to work out, and cache, the
 * synchronization status shown by a form. The status is computed on first read and reused until
 * RefreshSynchronizeStatus recomputes it.
 */
using GarraTix.UI;
using ZennoDor.Classes;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ZennoDor.UI.SchemesSynchronization
{
    public class SchemesSynchronizerForForm : SchemesSynchronizer
    {
        private readonly ISchemeLoader _schemeLoader;
        private string _isSynchronizedAvailable;

        /// <summary>
        /// The ??= computes the value only while the cached field is null, so a null result is
        /// recomputed on every read.
        /// </summary>
        internal string SynchronizeStatus => _isSynchronizedAvailable ??= IsSynchronizeAvailable(_schemeLoader);

        public SchemesSynchronizerForForm(SchemeInfo schemeInfo, GlobalSettings globalSettings, ISchemeItemsStorage schemeItemsStorage, ISchemeLoader schemeLoader) : base(schemeInfo, globalSettings, schemeItemsStorage)
        {
            _schemeLoader = schemeLoader;
        }

        public SchemesSynchronizerForForm(AGScheme agScheme, GlobalSettings globalSettings, ISchemeItemsStorage schemeItemsStorage, ISchemeLoader schemeLoader) : base(agScheme, globalSettings, schemeItemsStorage)
        {
            _schemeLoader = schemeLoader;
        }

        /// <summary>
        /// Call this after anything that can change availability, because SynchronizeStatus
        /// otherwise keeps returning the first computed value.
        /// </summary>
        internal void RefreshSynchronizeStatus()
        {
            _isSynchronizedAvailable = IsSynchronizeAvailable(_schemeLoader);
        }
    }
}
