/*
 * Holds one text in several languages. It can be a plain individual caption, a table of
 * translations keyed by locale, or a fallback to a default caption that derived classes supply.
 * CreateStore and LoadMultiCaption move that state out to and in from StoreMultiCaption.
 * CombinePostfix builds a new stored caption by appending this caption to another one as a
 * postfix. Caption reads and writes, and the locale branch of CombinePostfix, look up the current
 * locale from the ILocale resolved through GlobalSettings.Container on every call. PresetItem
 * pairs a preset Guid with a stored description and a list of band infos, and edits the
 * description through the current locale.
 */
using System;
using System.Collections.Generic;
using GarraTix;
using System.Linq;
using DryIoc;
using ZennoDor.Classes;
using ZennoDor.Extenders;

namespace ZennoDor
{
    public partial class MultiCaption
    {//Класс описывает один тект в нескольких языках. По умолчанию должен содержаться в локализованном классе
        #region Fields
        public string IndividualCaption = string.Empty;     // для типа Individual - само значение, для SetToDefault - постфикс
        public bool UseIndividualCaption;                   // Использовать Individual (вместе с IndividualCaption)
        public bool UseDefaultSubCaption = false;           // Использовать SetToDefault (вместе с IndividualCaption)
        /// <summary>
        /// Keys are locale strings. Caption looks them up by the ILocale value as given, while
        /// LoadMultiCaption stores them trimmed and upper-cased.
        /// </summary>
        public SortedDictionary<string, string> TranslateTable;    // Перечень переводов IndividualCaption, также при SetToDefault если таблица перевода не совпадает с текущей, то используется IndividualCaption в качестве постфикса
        #endregion Fields

        #region Accessors
        /// <summary>
        /// The caption used when no individual one is set; a derived caption gives its own.
        /// </summary>
        public virtual string DefaultCaption => string.Empty;

        /// <summary>
        /// The default caption with IndividualCaption as its postfix (used with UseDefaultSubCaption).
        /// </summary>
        public virtual string DefaultSubCaption => DefaultCaption + IndividualCaption;

        /// <summary>
        /// Reads resolve in this order: in individual mode, the current locale's translation and
        /// then IndividualCaption; otherwise DefaultSubCaption or DefaultCaption. A write puts the
        /// value where the getter will next read it.
        /// </summary>
        public string Caption
        {
            get
            {
                if (UseIndividualCaption)
                {
                    // A missing table or a missing entry for the current locale falls back to the
                    // untranslated IndividualCaption.
                    return TranslateTable != null && TranslateTable.TryGetValue(GlobalSettings.Container.Resolve<ILocale>().Locale, out var trans) ? trans : IndividualCaption;
                }
                return UseDefaultSubCaption
                    ? DefaultSubCaption
                    : DefaultCaption;
            }
            set
            {
                // Assigning the default text returns to default mode. IndividualCaption and
                // TranslateTable stay as they were, so they show again once UseIndividualCaption
                // is set.
                if (value == DefaultCaption)
                {
                    UseIndividualCaption = UseDefaultSubCaption = false;
                    return;
                }
                // An existing translation for the current locale is overwritten, and only when
                // there is none does the value go into IndividualCaption. Example: with table {L:
                // a}, locale L and value b, the table becomes {L: b} and IndividualCaption is
                // unchanged.
                if (TranslateTable?.ContainsKey(GlobalSettings.Container.Resolve<ILocale>().Locale) == true)
                {
                    TranslateTable[GlobalSettings.Container.Resolve<ILocale>().Locale] = value;
                }
                else
                {
                    IndividualCaption = value;
                }
                UseIndividualCaption = true;
                // After any non-default write, individual mode replaces sub-caption mode.
                UseDefaultSubCaption = false;
            }
        }

        /// <summary>
        /// True only when nothing would need storing; CreateStore returns null in that case.
        /// </summary>
        public virtual bool IsEmpty => !UseIndividualCaption && !UseDefaultSubCaption && string.IsNullOrEmpty(IndividualCaption) && (TranslateTable == null || TranslateTable.Count == 0);
        #endregion Accessors

        #region Constructors
        public MultiCaption()
        { }

        /// <summary>
        /// Builds an individual caption with at most one translation, under lang. When both texts
        /// are empty, the object stays in default mode and IsEmpty is true.
        /// </summary>
        public MultiCaption(string lang, string individualCaption, string translatedCaption)
        {
            SortedDictionary<string, string> translateTable = null;
            if (!string.IsNullOrEmpty(translatedCaption))
            {
                translateTable = new SortedDictionary<string, string> { { lang, translatedCaption } };
            }
            if (string.IsNullOrEmpty(individualCaption) && translateTable == null)
            {
                return;
            }
            UseIndividualCaption = true;
            IndividualCaption = individualCaption;
            TranslateTable = translateTable;
        }

        public MultiCaption(string lang, string individualCaption, string translatedCaption, string zhCaption, string csCaption, string azCaption)
        {
            SortedDictionary<string, string> translateTable = null;
            // The table is created only when at least one translation is non-empty, so
            // TranslateTable otherwise stays null.
            if (!string.IsNullOrEmpty(translatedCaption) || !string.IsNullOrEmpty(zhCaption) || !string.IsNullOrEmpty(csCaption) || !string.IsNullOrEmpty(azCaption))
            {
                translateTable = new SortedDictionary<string, string>();
                if (!string.IsNullOrEmpty(translatedCaption))
                {
                    translateTable.Add(lang, translatedCaption);
                }
                if (!string.IsNullOrEmpty(zhCaption))
                {
                    // The fixed keys ZH, CS and AZ sit beside lang. If lang equals one of them and
                    // both texts are given, Add throws ArgumentException for the duplicate key.
                    translateTable.Add("ZH", zhCaption);
                }
                if (!string.IsNullOrEmpty(csCaption))
                {
                    translateTable.Add("CS", csCaption);
                }
                if (!string.IsNullOrEmpty(azCaption))
                {
                    translateTable.Add("AZ", azCaption);
                }
            }
            if (string.IsNullOrEmpty(individualCaption) && translateTable == null)
            {
                return;
            }
            UseIndividualCaption = true;
            IndividualCaption = individualCaption;
            TranslateTable = translateTable;
        }
        #endregion Constructors

        /// <summary>
        /// Returns null for an empty caption. Otherwise it copies both flags and only a non-empty
        /// text and table, leaving the rest at StoreMultiCaption's defaults.
        /// </summary>
        public StoreMultiCaption CreateStore()
        {
            if (IsEmpty)
            {
                return null;
            }
            StoreMultiCaption storeCap = new StoreMultiCaption();
            storeCap.UseIndividualCaption = UseIndividualCaption;
            storeCap.UseDefaultSubCaption = UseDefaultSubCaption;
            if (!string.IsNullOrEmpty(IndividualCaption))
            {
                storeCap.IndividualCaption = IndividualCaption;
            }
            if (TranslateTable != null && TranslateTable.Count > 0)
            {
                storeCap.TranslateTable = TranslateTable;
            }
            return storeCap;
        }

        /// <summary>
        /// Flags come from src. Each translation in src gets this object's translation under the
        /// same key appended, or IndividualCaption when there is none. Example: src {RU: Speed}
        /// with this IndividualCaption " 2" and no table gives {RU: Speed 2}.
        /// </summary>
        public StoreMultiCaption CombinePostfix(StoreMultiCaption src)
        {
            StoreMultiCaption result = new StoreMultiCaption();
            result.UseIndividualCaption = src.UseIndividualCaption;
            result.UseDefaultSubCaption = src.UseDefaultSubCaption;
            result.IndividualCaption = src.IndividualCaption + IndividualCaption;
            if (src.TranslateTable != null && src.TranslateTable.Any())
            {
                result.TranslateTable = new SortedDictionary<string, string>();
                foreach (var kvp in src.TranslateTable)
                {
                    string postfix;
                    if (TranslateTable == null || !TranslateTable.TryGetValue(kvp.Key, out postfix))
                    {
                        postfix = IndividualCaption;
                    }
                    result.TranslateTable.Add(kvp.Key, kvp.Value + postfix);
                }
            }
            else if (TranslateTable != null)
            {
                // When src has no translations, only the current locale's postfix is used. It
                // replaces the IndividualCaption suffix set above, and this object's other table
                // entries are not carried over.
                string locale = GlobalSettings.Container.Resolve<ILocale>().Locale;
                if (TranslateTable.TryGetValue(locale, out var postfix))
                {
                    result.IndividualCaption = src.IndividualCaption + postfix;
                }
            }
            return result;
        }

        /// <summary>
        /// Uses the group's stored description when it has one. Otherwise it forces an individual
        /// caption of the group name plus IndividualCaption, with no translations.
        /// </summary>
        public StoreMultiCaption CombinePostfix(DevPrmsGroupInfo groupInfo)
        {
            StoreMultiCaption description = groupInfo.description;
            if (description != null)
            {
                return CombinePostfix(description);
            }
            return new StoreMultiCaption()
            {
                UseIndividualCaption = true,
                UseDefaultSubCaption = false,
                IndividualCaption = groupInfo.name + IndividualCaption
            };
        }

        /// <summary>
        /// Flags are replaced, IndividualCaption only when the source has text, and translations
        /// are upserted. Local entries missing from the source are kept.
        /// </summary>
        public void LoadMultiCaption(StoreMultiCaption caption)
        {
            if (caption == null)
            {
                return;
            }
            UseIndividualCaption = caption.UseIndividualCaption;
            UseDefaultSubCaption = caption.UseDefaultSubCaption;
            if (!string.IsNullOrEmpty(caption.IndividualCaption))
            {
                IndividualCaption = caption.IndividualCaption;
            }
            if (caption.TranslateTable == null)
            {
                return;
            }
            foreach (var kvp in caption.TranslateTable)
            {
                // Example: " ru " becomes "RU". Keys that are not two letters long, or for which
                // getCultureInfoByTwoLetter returns null, are skipped without error.
                var shortLocale = kvp.Key.Trim().ToUpper();
                if (shortLocale.Length == 2 && shortLocale.getCultureInfoByTwoLetter() != null)
                {
                    if (TranslateTable?.ContainsKey(shortLocale) == true)
                    {
                        TranslateTable[shortLocale] = kvp.Value;
                    }
                    else
                    {
                        // The table is created on the first accepted key.
                        TranslateTable ??= new SortedDictionary<string, string>();
                        TranslateTable.Add(shortLocale, kvp.Value);
                    }
                }
            }
        }
    }

    public class PresetItem
    {//Класс описывает один пресет
        #region Accessors
        public Guid PresetGuid { get; set; }
        public StoreMultiCaption Description { get; set; }

        /// <summary>
        /// Resolved on every access. The attributes keep this and caption out of both serializers,
        /// so only Description is persisted.
        /// </summary>
        [MsgPack.Serialization.MessagePackIgnore]
        [Polenter.Serialization.ExcludeFromSerialization]
        private string loc => GlobalSettings.Container.Resolve<ILocale>().Locale;

        [MsgPack.Serialization.MessagePackIgnore]
        [Polenter.Serialization.ExcludeFromSerialization]
        public string caption
        {
            get => Description.get(string.Empty, loc);
            set
            {
                if (Description == null)
                {
                    Description = new StoreMultiCaption();
                }
                // Writes under the current locale. A description left empty is reset to null, so
                // the preset holds no empty store.
                Description.set(string.Empty, value, loc);
                if (Description.IsEmpty())
                {
                    Description = null;
                }
            }
        }
        #endregion Accessors

        #region Constructors
        public PresetItem()
        {
            // Starts with an empty band list, whereas the other constructor keeps the list it is
            // given.
            BandsList = new List<AGFixedBandInfo>();
        }

        public PresetItem(Guid presetGuid, StoreMultiCaption description, List<AGFixedBandInfo> columnsList)
        {
            PresetGuid = presetGuid;
            Description = description;
            BandsList = columnsList;
        }
        #endregion Constructors

        public List<AGFixedBandInfo> BandsList { get; set; }
    }
}
