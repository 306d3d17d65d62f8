/*
 * Stores how tracks are coloured: a maximum track duration, the condition for the online track,
 * and an array of named colourings. Each TrackColouring pairs a ColoringSettings with a new Guid
 * and a multilingual description. Its caption reads and writes that description in the locale
 * resolved from the global DryIoc container. The obsolete mainTrackColoring and
 * onlineTrackColoring fields are moved into colouringArray by ConvertColoringSettings.
 * GetUsedPrmsName gathers every parameter name that the condition and the colourings refer to.
 */
using GarraTix;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public sealed class TrackColoringSettings: IAutoGRAPHSettings
    {
        string[] IAutoGRAPHSettings.Descriptions => new string[] { "Appearance|Track colouring|" + "colors coloring colours" };

        public int trackMaxDuration { get; set; }
        public ConditionProps onlineTrack { get; set; }
        /// <summary>The online track's condition and colouring under the names 035's online track sheet edits them by.</summary>
        [MsgPack.Serialization.MessagePackIgnore, Polenter.Serialization.ExcludeFromSerialization, JsonIgnore]
        public ConditionProps Condition { get => onlineTrack; set => onlineTrack = value; }
        /// <summary>
        /// This is an alias of the obsolete onlineTrackColoring. It is excluded from all three
        /// serializers, so the value is stored only once.
        /// </summary>
        [MsgPack.Serialization.MessagePackIgnore, Polenter.Serialization.ExcludeFromSerialization, JsonIgnore, Obsolete]
        public ColoringSettings ColoringSettings { get => onlineTrackColoring; set => onlineTrackColoring = value; }
        /// <summary>
        /// Массив раскрасок
        /// </summary>
        [MsgPack.Serialization.MessagePackRuntimeCollectionItemType]
        public TrackColouring[] colouringArray { get; set; }


        /// <summary>
        /// УСТАРЕВШЕЕ!!! Будет удалено в следующих версиях. Используйте штатную функцию конвертации.
        /// </summary>
        [Obsolete]
        public bool useMainTrackColoring { get; set; } = true;
        /// <summary>
        /// УСТАРЕВШЕЕ!!! Будет удалено в следующих версиях. Используйте штатную функцию конвертации.
        /// </summary>
        [Obsolete] public ColoringSettings mainTrackColoring { get; set; }
        /// <summary>
        /// УСТАРЕВШЕЕ!!! Будет удалено в следующих версиях. Используйте штатную функцию конвертации.
        /// </summary>
        [Obsolete] public ColoringSettings onlineTrackColoring { get; set; }


        /// <summary>
        /// The default is a single "Main track" colouring by the Speed parameter, with lime at 0,
        /// yellow at 60 and red at 90, and lime as the default colour.
        /// </summary>
        public TrackColoringSettings()
        {
            trackMaxDuration = 15;
            onlineTrack = new ConditionProps();
            //Defaults
            //Main track
            colouringArray = new TrackColouring[]
            {
                new TrackColouring("RU", "Main track", "Главный трек", "干线", "Hlavní trasa", "Haupttrack", new ColoringSettings
                {
                    definedBy = ColorDefinedBy.ByOneParam,
                    defaultColor = Color.Lime.ToArgb(),
                    parameter = "Speed",
                    oneColors = new ColorProps[]
                    {
                        new ColorProps { color = Color.Lime.ToArgb(), value = 0d },
                        new ColorProps { color = Color.Yellow.ToArgb(), value = 60d },
                        new ColorProps { color = Color.Red.ToArgb(), value = 90d },
                    },
                }),
            };
        }



        /// <summary>
        /// УСТАРЕВШЕЕ!!! Будет удалено в следующих версиях. Используйте штатную функцию конвертации.
        /// </summary>
        [Obsolete]
        public void ConvertColoringSettings()
        {
            if (mainTrackColoring == null && onlineTrackColoring == null)
            {
                // With neither legacy field set, colouringArray is left exactly as it is.
                return;
            }
            // From here on colouringArray is replaced, so any entries it already had are
            // discarded. For example, with both legacy fields set and useMainTrackColoring at its
            // default of true, the result is one "Main track" entry.
            var tcs = new List<TrackColouring>();
            if (mainTrackColoring != null)
            { tcs.Add(new TrackColouring("RU", "Main track", "Главный трек", "干线", "Hlavní trasa", "Haupttrack", mainTrackColoring)); mainTrackColoring = null; }
            if (onlineTrackColoring != null)
            {
                // The online colouring is kept only when useMainTrackColoring is false, but the
                // field is cleared either way. A second call therefore returns early.
                if (!useMainTrackColoring) tcs.Add(new TrackColouring("RU", "Online track", "Онлайн трек", "在线轨道", "Online trasa", "Online Track", onlineTrackColoring));
                onlineTrackColoring = null;
            }
            colouringArray = tcs.ToArray();
        }


        /// <summary>
        /// Получить имена всех параметров используемых в раскрасках и условии, 
        /// в том числе вложенных
        /// </summary>
        internal HashSet<string> GetUsedPrmsName()
        {
            // The set removes names that the condition and several colourings share.
            var result = new HashSet<string>();
            //если трек онлайн, и  указана точность то без этого параметра 
            //раскрасить будет нельзя (дата трека всегда уникальна)
            if (!string.IsNullOrEmpty(onlineTrack?.parameter))
            {
                result.Add(onlineTrack.parameter);
            }
            foreach(var c in colouringArray)
            {
                // The property name begins with a Cyrillic letter, so code that references it must
                // use the same character.
                result.UnionWith(c.Сolouring.GetUsedPrmsName());
            }
            return result;
        }

    }


    [Serializable]
    public class TrackColouring
    {
        /// <summary>
        /// In JSON this property is written under the key "_description".
        /// </summary>
        [JsonProperty("_description")]
        public StoreMultiCaption description { get; set; }
        /// <summary>
        /// Идентификатор раскрвски
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// Раскраска трека
        /// </summary>
        [MsgPack.Serialization.MessagePackRuntimeCollectionItemType]
        public ColoringSettings Сolouring { get; set; }

        [MsgPack.Serialization.MessagePackIgnore]
        [Polenter.Serialization.ExcludeFromSerialization]
        [JsonIgnore]
        private string currentLocale => DryIoc.Resolver.Resolve<ILocale>(ZennoDor.Classes.GlobalSettings.Container.WithCurrentScope(ZennoDor.Classes.GlobalSettings.Container.CurrentScope)).Locale;

        [MsgPack.Serialization.MessagePackIgnore]
        [Polenter.Serialization.ExcludeFromSerialization]
        public string caption
        {
            get { return description.get(string.Empty, currentLocale); }
            // A new description is created if needed, and it is reset to null when setting the
            // caption leaves it empty. An empty caption therefore stores no description.
            set { if (description == null) description = new StoreMultiCaption(); description.set(string.Empty, value, currentLocale); if (description.IsEmpty()) description = null; }
        }


        /// <summary>
        /// This constructor leaves Id as Guid.Empty and description null, and only ensures that
        /// Сolouring is non-null.
        /// </summary>
        public TrackColouring()
        {
            Сolouring = new ColoringSettings();
        }
        public TrackColouring(string lang, string individualDesc, string translatedDesc, string zhDesc, string csDesc, string azDesc, ColoringSettings Сolouring)
        {
            Id = Guid.NewGuid();
            FillDescription(lang, individualDesc, translatedDesc, zhDesc, csDesc, azDesc);
            // A null colouring is replaced, so Сolouring is non-null after either constructor.
            this.Сolouring = Сolouring ?? new ColoringSettings();
        }

        /// <summary>
        /// translatedDesc is keyed by lang and the others by fixed language constants. lang must
        /// differ from those three keys, because SortedDictionary.Add rejects a duplicate key.
        /// </summary>
        private void FillDescription(string lang, string individualDesc, string translatedDesc, string zhDesc, string csDesc, string azDesc)
        {
            var translations = default(SortedDictionary<string, string>);
            if ((string.IsNullOrEmpty(translatedDesc) == false ||
            (string.IsNullOrEmpty(zhDesc) == false ||
            (string.IsNullOrEmpty(csDesc) == false ||
            string.IsNullOrEmpty(azDesc) == false))))
            {
                translations = new();
                if (string.IsNullOrEmpty(translatedDesc) == false)
                    translations.Add(lang, translatedDesc);
                if (string.IsNullOrEmpty(zhDesc) == false)
                    translations.Add(GarraTix.Constants.Languages.c_ZH, zhDesc);
                if (string.IsNullOrEmpty(csDesc) == false)
                    translations.Add(GarraTix.Constants.Languages.c_CS, csDesc);
                if (string.IsNullOrEmpty(azDesc) == false)
                    translations.Add(GarraTix.Constants.Languages.c_AZ, azDesc);
            }

            // For example, ("RU", "Main track", "Главный трек", …) gives an individual caption of
            // "Main track" and a table keyed by RU, ZH, CS and AZ. When every text is empty,
            // description is left unchanged.
            if (string.IsNullOrEmpty(individualDesc) == false || translations != null)
            {
                description = new()
                {
                    UseIndividualCaption = true,
                    IndividualCaption = individualDesc,
                    TranslateTable = translations
                };
            };
        }

        public override string ToString()
        {
            // Returns the caption in the current locale, so the text shown depends on the active
            // locale.
            return this.caption;
        }
    }
}
