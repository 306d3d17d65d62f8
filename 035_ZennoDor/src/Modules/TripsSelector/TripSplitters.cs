/*
 * Holds a named, localized list of trip sharers under an Id. The description is a
 * StoreMultiCaption, and caption reads and writes it for the locale resolved from the dependency
 * container. The constructor that takes text arguments builds the description from an individual
 * caption plus optional translations.
 */
using System;
using System.Collections.Generic;
using GarraTix;
using ZennoDor.Classes;
using MsgPack.Serialization;
using Polenter.Serialization;
using DryIoc;
using Newtonsoft.Json;

namespace ZennoDor.Modules.TripsSelector
{
    [Serializable]
    public class TripSplitters
    {
        [Obsolete]
        public string Name { get; set; }

        [JsonProperty("_description")]
        public StoreMultiCaption description { get; set; }

        public Guid Id { get; set; }

        [MessagePackRuntimeCollectionItemType]
        public List<TripSharer> Splitters { get; set; }

        [MessagePackIgnore]
        [ExcludeFromSerialization]
        [JsonIgnore]
        string icm => GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale;

        [MessagePackIgnore]
        [ExcludeFromSerialization]
        public string caption
        {
            get { return description.get(string.Empty, icm); }
            set
            {
                if (description is null) description = new StoreMultiCaption();
                description.set(string.Empty, value, icm);
                // An emptied description is set back to null, so no empty caption object is kept.
                if (description.IsEmpty()) description = null;
            }
        }

        public TripSplitters()
        {
            Splitters = new List<TripSharer>();
        }
        public TripSplitters(string lang, string individualDesc, string translatedDesc, string zhDesc, string csDesc, string azDesc, IEnumerable<TripSharer> splitters)
        { 
            Id=Guid.NewGuid();
            Splitters = new List<TripSharer>();
            if (splitters != null) Splitters.AddRange(splitters);
            set_StoreMultiCaption(lang, individualDesc, translatedDesc, zhDesc, csDesc, azDesc);
        }

        void set_StoreMultiCaption(string lang, string individualDesc, string translatedDesc, string zhDesc, string csDesc, string azDesc)
        {
            SortedDictionary<string, string> table = null;
            // A translation table is built only when some translated text is given. translatedDesc
            // is keyed by lang and the others by fixed codes; SortedDictionary.Add throws on a
            // duplicate key, so lang must differ from those codes when both texts are present.
            if (!string.IsNullOrEmpty(translatedDesc) || !string.IsNullOrEmpty(zhDesc) || !string.IsNullOrEmpty(csDesc) || !string.IsNullOrEmpty(azDesc))
            {
                table = new();
                if (!string.IsNullOrEmpty(translatedDesc))
                    table.Add(lang, translatedDesc);
                if (!string.IsNullOrEmpty(zhDesc))
                    table.Add("zh", zhDesc);
                if (!string.IsNullOrEmpty(csDesc))
                    table.Add("cs", csDesc);
                if (!string.IsNullOrEmpty(azDesc))
                    table.Add("az", azDesc);
            }

            // With neither an individual caption nor any translation, description is left
            // unchanged, which is null for a new instance.
            if (string.IsNullOrEmpty(individualDesc) && table is null)
                return;
            description = new StoreMultiCaption() { UseIndividualCaption = true, IndividualCaption = individualDesc, TranslateTable = table };
        }

        public override string ToString()
        {
            return caption;
        }
    }

}
