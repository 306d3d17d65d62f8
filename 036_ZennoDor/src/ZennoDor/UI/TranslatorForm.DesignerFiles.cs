namespace ZennoDor.UI
{
    public partial class TranslatorForm
    {
        /// <summary>Where a report's designer keeps its interface translations (modules folder / wizards / translations / language), as 037's twin of LoadTranslationDocument names them.</summary>
        private static class DesignerFileTypes
        {
            public const string wizards = "ws";
            public const string DesignerInterfaceTranslations = "js";
            public const string DesignerInterfaceTranslation = ".xml";
        }

        /// <summary>The designer wizards whose translation lies in the languages folder itself, not in a module's folder
        /// (LoadTranslationDocument); no file gives the name: it is the wizard's own.</summary>
        private static class DesignerWizardTypes
        {
            public const string DataLoaderWizard = "DataLoaderWizard";
        }
    }
}
