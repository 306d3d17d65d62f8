/*
 * Keeps the per-property display settings (description caption, main-form editability, property
 * and element types) in step with the names reported by the shell's properties registry. The
 * constructor fills a caption table, which PrefillProperties later uses when it creates missing
 * entries or fills in empty descriptions. PrefillProperties also refreshes the types and runs at
 * the start of both GetAllowed… lookups, so those results always reflect the current registry.
 * Every name lookup compares names ignoring case and takes the first match.
 */
using System;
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
        private List<PropertyRegistrySettings> _PropertiesSettings;

        public List<PropertyRegistrySettings> PropertiesSettings
        {
            // Created on first read, so it is never null, even after null is assigned through the
            // setter.
            get => _PropertiesSettings ??= new List<PropertyRegistrySettings>();
            set { _PropertiesSettings = value; }
        }

        /// <summary>
        /// Keyed by property name with the default comparer, so unlike the list lookups it is
        /// case-sensitive. The tuple holds a caption template and a flag passed to new settings.
        /// </summary>
        Dictionary<string, Tuple<MultiCaption, bool>> _propertyCaptions = new Dictionary<string, Tuple<MultiCaption, bool>>();

        public PropertiesRegistrySettings()
        {
            // The caption table must be filled before PrefillProperties can use it.
            FillPropertyCaptions();
        }

        public void PrefillProperties(IZennoDor baseShellProvider)
        {
            if (baseShellProvider == null) return;

            var props = baseShellProvider.PropertiesRegistry.GetAllPropertiesNamesList();
            foreach (var prop in props)
            {
                string key = prop.Key;
                var value = prop.Value;

                // A name that differs only in case from an existing entry counts as already
                // present and is not added again.
                var settings = GetSettingsByName(key);

                if (settings == null)
                {
                    if (_propertyCaptions.ContainsKey(key))
                    {
                            PropertiesSettings.Add(new PropertyRegistrySettings(
                                key,
                                _propertyCaptions[key].Item1.CreateStore(),
                                _propertyCaptions[key].Item2,
                                value.PropertyTypes,
                                value.ElementTypes
                            ));
                            continue;
                    }

                    // Names with no caption entry still get settings, with a null description and
                    // the flag false.
                    PropertiesSettings.Add(new PropertyRegistrySettings(
                         key, null, false,
                            value.PropertyTypes,
                            value.ElementTypes
                        ));
                        continue;
                }

                // A stored description is never overwritten. It is replaced from the table only
                // when it is null or empty.
                if (settings.Description == null || settings.Description.IsEmpty())
                {
                    if (_propertyCaptions.ContainsKey(key))
                    {
                        settings.Description = _propertyCaptions[key].Item1.CreateStore();
                    }
                }

                settings.PropertyTypes = value.PropertyTypes;
                settings.ElementTypes = value.ElementTypes;
            }

            // Settings whose names are no longer in the registry are kept but lose their types, so
            // GetAllowedToChangeListByElement drops them. GetAllowedToChangeList still returns
            // them if their flag is set.
            foreach (var propSettings in PropertiesSettings)
            {
                if (props.ContainsKey(propSettings.PropertyName))
                    continue;
                propSettings.PropertyTypes.Clear();
                propSettings.ElementTypes.Clear();
            }
        }

        public PropertyRegistrySettings GetSettingsByName(string propertyName)
        {
            return PropertiesSettings.FirstOrDefault(p => string.Compare(p.PropertyName, propertyName, true) == 0);
        }

        /// <summary>
        /// Works on the list it is given and appends a new entry when no name matches, so it never
        /// returns null.
        /// </summary>
        public static PropertyRegistrySettings GetOrCreateSettingsByName(string propertyName, List<PropertyRegistrySettings> PropertiesSettings)
        {
            var sett = PropertiesSettings.FirstOrDefault(p => string.Compare(p.PropertyName, propertyName, true) == 0);

            if (sett == null)
            {
                sett = new PropertyRegistrySettings(propertyName);
                PropertiesSettings.Add(sett);
            }

            return sett;
        }

        public static void SetCaptionByName(string propertName, string value, List<PropertyRegistrySettings> PropertiesSettings)
        {
            var property = GetOrCreateSettingsByName(propertName, PropertiesSettings);

            // The locale is resolved from the global DryIoc container within its current scope, so
            // the caption is stored under that locale only.
            property?.SetCaption(value, GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope)
                .Resolve<ILocale>().Locale);
        }

        public StoreMultiCaption GetDescriptionByName(string propertName)
        {
            var sett = PropertiesSettings.FirstOrDefault(p => string.Compare(p.PropertyName, propertName, true) == 0);
            if (sett != null)
                return sett.Description;
            return null;
        }

        public bool IsPropertyAllowToChangeFromMainForm(string propertName)
        {
            var sett = PropertiesSettings.FirstOrDefault(p => string.Compare(p.PropertyName, propertName, true) == 0);
            // Unknown names count as not changeable.
            if (sett == null)
                return false;
            return sett.AllowChangingFromMainForm;
        }

        public List<PropertyRegistrySettings> GetAllowedToChangeListByElement(IZennoDor baseShellProvider, ElementType elementType)
        {
            // Prefilling first means newly registered properties and their element types are
            // present before filtering.
            PrefillProperties(baseShellProvider);
            return PropertiesSettings.Where(
                p => p.ElementTypes.Contains(elementType) && p.AllowChangingFromMainForm).ToList();
        }

        public List<PropertyRegistrySettings> GetAllowedToChangeList(IZennoDor baseShellProvider)
        {
            PrefillProperties(baseShellProvider);
            return PropertiesSettings.Where(
                p => p.AllowChangingFromMainForm).ToList();
        }
    }
}
