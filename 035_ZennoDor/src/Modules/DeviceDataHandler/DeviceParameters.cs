/*
 * Defines named parameter groups with localized captions, and named parameters that carry a return
 * type. A group's caption is a StoreMultiCaption read and written for the locale that the DryIoc
 * container resolves on each access. Several members are excluded from MessagePack,
 * SharpSerializer or JSON, so those serializers see different property sets. A constructor builds
 * the caption either from a given StoreMultiCaption or from an individual text plus per-language
 * translations. checkParameterName accepts identifier-like names.
 */
using GarraTix;
using ZennoDor.Classes;
using DryIoc;
using MsgPack.Serialization;
using Newtonsoft.Json;
using Polenter.Serialization;
using System;
using System.Collections.Generic;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public class DeviceParametersGroup
    {
        /// <summary>
        /// Kept out of MessagePack and JSON output, so its contents do not survive a round trip
        /// through those formats.
        /// </summary>
        [MessagePackIgnore, JsonIgnore]
        public HashSet<string> UsedParams;
        public string name { get; set; }
        /// <summary>The parameter's list (a group is in none), as 036's and 037's parameter sheets read it over the groups and parameters.</summary>
        [MsgPack.Serialization.MessagePackIgnore]
        [Polenter.Serialization.ExcludeFromSerialization]
        [Newtonsoft.Json.JsonIgnore]
        public GarraTix.DevPrmsType list => this is DeviceParameter parameter ? parameter.list : default;

        /// <summary>Whether the group is used (shown); a group is used unless marked otherwise.</summary>
        public bool @using { get; set; } = true;

        /// <summary>Whether the group is shown in the events panel rather than on the charts.</summary>
        public bool eventsPanelVisible { get; set; }

        /// <summary>
        /// The caption object goes to JSON as "_description", while the string property below takes
        /// the name "description". JSON therefore holds both the full object and the text for the
        /// current language.
        /// </summary>
        [JsonProperty("_description")]
        public StoreMultiCaption description { get; set; }
        [MessagePackIgnore, ExcludeFromSerialization, JsonProperty("description")]
        public string _description
        {
            // Gives an empty string when there is no caption object or it has no text for this
            // name and language.
            get { return description?.get(name, currentLanguage) ?? String.Empty; }
            set
            {
                // Creates the caption object on first write. Unlike caption, this setter does not
                // drop it back to null when it becomes empty.
                if (description == null) description = new StoreMultiCaption();
                description.set(name, value, currentLanguage);
            }
        }

        public int graphColor { get; set; }
        [MessagePackIgnore, ExcludeFromSerialization, JsonIgnore]
        protected internal string currentLanguage => GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale;

        [MessagePackIgnore, ExcludeFromSerialization]
        public string caption
        {
            get { return description.get(name, currentLanguage); }
            set
            {
                if (description == null) description = new StoreMultiCaption();
                description.set(name, value, currentLanguage);
                // Setting a text that leaves the caption empty resets description to null, so an
                // empty caption is not kept or serialized.
                if (description.IsEmpty()) description = null;
            }
        }

        /// <summary>
        /// Identifier rule: the first character must be a letter or '_', and the rest must be
        /// letters, digits or '_'. For example, "_v2" passes, while "2v" and "a b" fail.
        /// Char.IsLetter accepts any Unicode letter.
        /// </summary>
        public static bool checkParameterName(string name)
        {
            if (string.IsNullOrWhiteSpace(name)) return false;
            if (!Char.IsLetter(name[0]) && name[0] != '_') return false;

            for (int i = 1; i < name.Length; i++)
                if (!Char.IsLetterOrDigit(name[i]) && name[i] != '_')
                    return false;

            return true;

        }

        public DeviceParametersGroup() { }

        public DeviceParametersGroup(string name, string langDesc, string individualDesc, string translatedDesc,
            string zhDesc, string csDesc, string azDesc, StoreMultiCaption desc, int graphColor = 0)
        {
            this.name = name;
            this.graphColor = graphColor;

            // A given caption takes priority and is copied, or dropped if empty. The method then
            // returns, so all the string arguments are ignored.
            if (desc != null)
            {
                description = desc.IsEmpty() ? null : new StoreMultiCaption(desc);
                return;
            }

            SortedDictionary<string, string> translateTable = null;
            if (!(string.IsNullOrEmpty(translatedDesc) && string.IsNullOrEmpty(zhDesc) && string.IsNullOrEmpty(csDesc) && string.IsNullOrEmpty(azDesc)))
            {
                translateTable = new SortedDictionary<string, string>();
                // SortedDictionary.Add throws when a key repeats, for example when langDesc is
                // "ZH" and both texts are given. It also throws when langDesc is null while
                // translatedDesc is set.
                if (!string.IsNullOrEmpty(translatedDesc)) translateTable.Add(langDesc, translatedDesc);
                if (!string.IsNullOrEmpty(zhDesc)) translateTable.Add("ZH", zhDesc);
                if (!string.IsNullOrEmpty(csDesc)) translateTable.Add("CS", csDesc);
                if (!string.IsNullOrEmpty(azDesc)) translateTable.Add("AZ", azDesc);
            }
            // The caption is built only if an individual text or at least one translation exists;
            // otherwise description stays null. With only zhDesc set, for instance, the table is
            // {ZH} and IndividualCaption stays empty.
            if (!(string.IsNullOrEmpty(individualDesc) && translateTable == null))
                description = new StoreMultiCaption()
                {
                    UseIndividualCaption = true,
                    IndividualCaption = individualDesc,
                    TranslateTable = translateTable
                };
        }
    }

    public sealed class DeviceNamedParameter : DeviceParametersGroup
    {
        public ReturnType returnType { get; set; } = ReturnType.Double;

        public DeviceNamedParameter() { }

        /// <summary>
        /// Compares the two arrays element by element, in order, by name and returnType only.
        /// Descriptions and colours are ignored. Two null arrays, or the same array, are equal.
        /// </summary>
        public static bool ExpressionEquals(DeviceNamedParameter[] arr1, DeviceNamedParameter[] arr2)
        {
            if (arr1 == arr2) return true;
            if (arr1 == null || arr2 == null) return false;
            if (arr1.Length != arr2.Length) return false;

            for (int i = 0; i < arr1.Length; i++)
            {
                if (arr1[i].name != arr2[i].name || arr1[i].returnType != arr2[i].returnType) return false;
            }
            return true;
        }
    }
}
