using ServerProtocol.Universal;

namespace ZennoDor.UI.SchemesSynchronization
{
    public class SchemesSynchronizerForForm : SchemesSynchronizer
    {
        private string isSynchronizeAvailableError;
        private readonly ISchemeLoader schemeLoader;

        internal string AvailabilityStatus
        {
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

        internal void RefreshAvailability()
        {
            isSynchronizeAvailableError = IsSynchronizeAvailable(schemeLoader);
        }
    }
}
