using System.Collections.Generic;
using System.Linq;
using GarraTix;
using GarraTix.Classes.Properties;
using ZennoDor.Classes;
using DryIoc;

namespace ZennoDor.Modules.PropertiesRegistry
{
    public partial class PropertiesRegistrySettings
    {
        /// <summary>
        /// The captions of the properties that the program itself names: this part knows of none, so the captions
        /// are the ones the scheme describes.
        /// </summary>
        private void FillPropertyCaptions()
        {
        }

        /// <summary>
        /// A property's caption in the current language (its description's text, else its name).
        /// </summary>
        public static string GetCaptionByName(string propertyName, List<PropertyRegistrySettings> PropertiesSettings)
        {
            var sett = PropertiesSettings?.FirstOrDefault(p => string.Compare(p.PropertyName, propertyName, true) == 0);
            if (sett?.Description == null)
                return propertyName;
            return sett.Description.get(propertyName, GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale);
        }
    }
}
