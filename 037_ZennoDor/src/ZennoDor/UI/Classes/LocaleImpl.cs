/*
 * Pairs a locale name with a localization storage built for the given form and available modules.
 */
namespace ZennoDor.UI.Classes
{
    using System.Collections.Generic;
    using GarraTix;
    using Forms.AutoGRAPH;

    public class LocaleImpl : ILocale
    {
        public string Locale { get; }


        public ILocalizationStorage LocalizationStorage { get; }


        public LocaleImpl(string locale, System.Windows.Forms.ContainerControl Form, List<ModuleClassInfo> availableModules)
        {
            this.Locale = locale ?? "";
            // This gets the raw locale, so a null still reaches the storage even though Locale
            // becomes empty.
            LocalizationStorage = new LocalizationStorage(locale, Form, availableModules);
        }
    }

}
