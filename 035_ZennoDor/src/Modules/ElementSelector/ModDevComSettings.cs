/*
 * Holds common display settings: date and time formats, a groups list and a table of item formats
 * per source kind. The table is keyed by source kind name and built by createItemFormatsList,
 * which fills any missing kind from the static defaults, so a fresh instance and one rebuilt from
 * stored values end up with the same keys. defFixedColumns builds the three default status columns
 * that ModDevIndSettings uses as its initial bands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;

namespace ZennoDor.Modules.ElementSelector
{
    public sealed class ModDevComSettings : ModComSettings, IAutoGRAPHSettings
    {
        public string dateFormat { get; set; }
        public string timeFormat { get; set; }
        public List<GroupItem> groupsList { get; set; }
        public Dictionary<string, SourceParams> sourcesParams { get; set; }

        string[] IAutoGRAPHSettings.Descriptions
        {
            get { return new string[] { "Appearance|Items display formats for vehicle groups list|files period" }; }
        }

        /// <summary>
        /// Indexed by the integer value of SourceType: entry i is the default for kind
        /// (SourceType)i, so the order here must match the enum's numbering.
        /// </summary>
        private static readonly SourceParams[] defaultSourcesParams = new SourceParams[]
        {
            new SourceParams("", "", false),
            new SourceParams("{0}", "GSM - {0}", true),
            new SourceParams("{0} - LST", "LST - {0}", false),
            new SourceParams("{0} - SAT", "SAT - {0}", true),
            new SourceParams("{0} - SMS", "SMS - {0}", true),
            new SourceParams("{0} - {1}", "USB - {0}", true),
        };

        // the source kinds that have a default format above (GarraTix.SourceType holds many more kinds, and names shared by several)
        private static SourceType[] sources = Enumerable.Range(0, defaultSourcesParams.Length).Select(i => (SourceType)i).ToArray();

        public ModDevComSettings()
        {
            groupsList = new List<GroupItem>();
            dateFormat = "dd.MM.yy";
            timeFormat = "HH:mm:ss";
            // Passing null gives every key its default format.
            sourcesParams = createItemFormatsList(null);
        }

        /// <summary>
        /// Walks the kinds in sources, skips None and XRF, and for each takes the entry stored
        /// under its enum name in src when there is one, else the default; keys in src outside this
        /// set are dropped. Example: a src holding only one custom entry under a kind's name yields
        /// that entry plus defaults for every other kind.
        /// </summary>
        internal static Dictionary<string, SourceParams> createItemFormatsList(Dictionary<string, SourceParams> src)
        {
            Dictionary<string, SourceParams> dst = new Dictionary<string, SourceParams>();

            for (int i = 0; i < sources.Length; i++)
            {
                SourceType st = sources[i];
                if (st == SourceType.None) continue;
                if (st == SourceType.XRF) continue;

                string key = st.ToString();

                SourceParams sp;
                if ((src == null) || (!src.TryGetValue(key, out sp)))
                    sp = defaultSourcesParams[(int)st];

                dst.Add(key, sp);
            }

            return dst;
        }

        /// <summary>
        /// Builds a new list and new column objects on every call, so each settings instance gets
        /// its own copies to edit; the columns are Motion (width 25, centred, with image), Speed
        /// (70, right, with image) and CurrLocation (150, left, captioned Location).
        /// </summary>
        public static List<AGStatusColumnInfo> defFixedColumns()
        {
            List<AGStatusColumnInfo> list = new List<AGStatusColumnInfo>();

            AGStatusColumnInfo sci;

            sci = new AGStatusColumnInfo();
            sci.name = "Motion";
            sci.addValueType = AddValueType.AddValue_WithValueImage_WithCBTipImage_WithIndicatorTipImage;
            SortedDictionary<string, string> translateTable;
            // Each column caption holds an individual English caption plus translations keyed RU
            // and ZH.
            translateTable = new SortedDictionary<string, string>(); translateTable.Add("RU", "Передв."); translateTable.Add("ZH", "运转");
            sci.description = new StoreMultiCaption { IndividualCaption = "Motion", UseIndividualCaption = true, TranslateTable = translateTable };
            sci.ByImage = true;
            sci.Image = "Park 1.png";
            sci.width = 25;
            sci.HorzAlignment = HAlignment.Center;
            list.Add(sci);

            sci = new AGStatusColumnInfo();
            sci.name = "Speed";
            sci.addValueType = AddValueType.AddValue_WithValueImage_WithCBTipImage_WithIndicatorTipImage;
            translateTable = new SortedDictionary<string, string>(); translateTable.Add("RU", "Скорость"); translateTable.Add("ZH", "速度");
            sci.description = new StoreMultiCaption { IndividualCaption = "Speed", UseIndividualCaption = true, TranslateTable = translateTable };
            sci.ByImage = true;
            sci.Image = "Overspeed 1.png";
            sci.width = 70;
            sci.HorzAlignment = HAlignment.Right;
            list.Add(sci);

            sci = new AGStatusColumnInfo();
            sci.name = "CurrLocation";
            sci.addValueType = AddValueType.AddValue_WithValueImage_WithCBText_WithValueTipImage;
            translateTable = new SortedDictionary<string, string>(); translateTable.Add("RU", "Местоположение"); translateTable.Add("ZH", "位置");
            sci.description = new StoreMultiCaption { IndividualCaption = "Location", UseIndividualCaption = true, TranslateTable = translateTable };
            sci.width = 150;
            sci.HorzAlignment = HAlignment.Left;
            list.Add(sci);

            return list;
        }
    }
}
