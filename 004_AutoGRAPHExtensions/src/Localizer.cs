/*
 * Keeps a static table, keyed case-insensitively by two-letter language code, of LocalizerItem
 * entries, each pairing a localization store with a container whose sections are filled from that
 * store. The static constructor seeds an empty-key entry, and Load rebuilds the table under the
 * write lock: English first, then every other locale merged with English, then the empty key
 * pointing at English. The section properties and Get look up the current thread's UI language,
 * with the properties falling back to each section's Default and Get falling back to the empty-key
 * entry.
 */
using GarraTix;
using GarraTix.Classes;
using Localization;
using Web.Localization;
using NLog;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using TKHelpers.Threads;
using System.Xml;
using BrariNo;

namespace AutoGRAPH.Extensions {
    public static class Localizer {
        /// <summary>
        /// The empty-string key is the fallback entry used by Get, so "EN" and "en" hit the same
        /// entry but an unknown code never matches it.
        /// </summary>
        private static readonly Dictionary<string, LocalizerItem> items = new Dictionary<string, LocalizerItem>(StringComparer.InvariantCultureIgnoreCase);
        private static readonly ReaderWriterLockSlim rwLock = new ReaderWriterLockSlim();

        /// <summary>
        /// For example, a UI culture of "de-DE" yields "de".
        /// </summary>
        private static string currentLanguage { get { return Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToLower(); } }

        /// <summary>
        /// Every section property follows this pattern: when the current language has no entry it
        /// returns the section's Default, not the section of the empty-key fallback item.
        /// </summary>
        public static Common Common {
            get {
                LocalizerItem res;
                return items.TryGetValue(currentLanguage, out res) ? res.Container.Common : Common.Default;
            }
        }

        public static Settings Settings {
            get {
                LocalizerItem res;
                return items.TryGetValue(currentLanguage, out res) ? res.Container.Settings : Settings.Default;
            }
        }

        public static Account Account {
            get {
                LocalizerItem res;
                return items.TryGetValue(currentLanguage, out res) ? res.Container.Account : Account.Default;
            }
        }

        public static Users Users {
            get {
                LocalizerItem res;
                return items.TryGetValue(currentLanguage, out res) ? res.Container.Users : Users.Default;
            }
        }

        public static About About {
            get {
                LocalizerItem res;
                return items.TryGetValue(currentLanguage, out res) ? res.Container.About : About.Default;
            }
        }

        public static Install Install {
            get {
                LocalizerItem res;
                return items.TryGetValue(currentLanguage, out res) ? res.Container.Install : Install.Default;
            }
        }

        public static Orgs Orgs {
            get {
                LocalizerItem res;
                return items.TryGetValue(currentLanguage, out res) ? res.Container.Orgs : Orgs.Default;
            }
        }

        public static Roles Roles {
            get {
                LocalizerItem res;
                return items.TryGetValue(currentLanguage, out res) ? res.Container.Roles : Roles.Default;
            }
        }

        public static Reports Reports {
            get {
                LocalizerItem res;
                return items.TryGetValue(currentLanguage, out res) ? res.Container.Reports : Reports.Default;
            }
        }

        public static Customer Customer {
            get {
                LocalizerItem res;
                return items.TryGetValue(currentLanguage, out res) ? res.Container.Customer : Customer.Default;
            }
        }

        public static IconPack IconPack {
            get {
                LocalizerItem res;
                return items.TryGetValue(currentLanguage, out res) ? res.Container.IconPack : IconPack.Default;
            }
        }

        public static Notify Notify {
            get {
                LocalizerItem res;
                return items.TryGetValue(currentLanguage, out res) ? res.Container.Notify : Notify.Default;
            }
        }

        public static MRules MRules {
            get {
                LocalizerItem res;
                return items.TryGetValue(currentLanguage, out res) ? res.Container.MRules : MRules.Default;
            }
        }

        public static Tacho Tacho {
            get {
                LocalizerItem res;
                return items.TryGetValue(currentLanguage, out res) ? res.Container.Tacho : Tacho.Default;
            }
        }

        public static Intro Intro {
            get {
                LocalizerItem res;
                return items.TryGetValue(currentLanguage, out res) ? res.Container.Intro : Intro.Default;
            }
        }

        public static Web.Localization.Billing Billing {
            get {
                LocalizerItem res;
                return items.TryGetValue(currentLanguage, out res) ? res.Container.Billing : Web.Localization.Billing.Default;
            }
        }

        /// <summary>
        /// Filters out the empty fallback key, so after Load the result holds "en" plus each locale
        /// whose store loaded.
        /// </summary>
        public static string[] AvailableLocales() {
            return items.Keys.Where(p => !String.IsNullOrEmpty(p)).ToArray();
        }

        public static LocalizerItem Get(string twoLetterLang = null) {
            rwLock.EnterReadLock();
            // A null argument means the current UI language; an unknown code returns the empty-key
            // item, which the static constructor and Load both guarantee exists.
            var res = items.TryGetValue(twoLetterLang ?? currentLanguage, out var tmp2) ? tmp2 : items[""];
            rwLock.ExitReadLock();

            return res;
        }

        /// <summary>
        /// Seeds the fallback entry so Get works before Load has ever run.
        /// </summary>
        static Localizer() {
            rwLock.EnterWriteLock();
            items.Add("", new LocalizerItem("", new Localization.LocalizationStore(new XmlDocument())));
            rwLock.ExitWriteLock();
        }

        public static void Load(ILogger logger) {
            void LoadLocalizations() {
                // The whole rebuild runs inside the write lock taken below, so Get never observes
                // the table between this Clear and the final Add of the empty key.
                items.Clear();

                logger.Info("Localizer: Loading localizations");

                var availableLocales = Localization.LocalizationResources.AvailableLocales();

                var enLocale = availableLocales.FirstOrDefault(p => string.Compare(p, "en", true, CultureInfo.InvariantCulture) == 0);
                // Falls back to an empty store both when no "en" locale is listed and when loading
                // it returns null.
                var defStore = (enLocale == null ? null : Localization.LocalizationResources.Load(enLocale, logger)) ?? new Localization.LocalizationStore(new XmlDocument());

                items.Add("en", new LocalizerItem("en", defStore));
                // English is skipped here because it was already added, and a second Add of "en"
                // would throw.
                foreach (var locale in availableLocales.Where(p => string.Compare(p, "en", true, CultureInfo.InvariantCulture) != 0)) {
                    var store = Localization.LocalizationResources.Load(locale, logger);
                    // A locale whose store fails to load gets no entry, so lookups for it fall
                    // back to Default sections or the English item.
                    if (store != null) {
                        // Each non-English store is merged with the English store before being
                        // wrapped.
                        store.Merge(defStore);
                        var item = new LocalizerItem(locale.ToLower(), store);
                        items.Add(locale, item);

                        logger.Info("Localizer: loaded '{0}': {1} modules", item.Locale, item.Store.Modules.Count);
                    }
                }

                // "en" was added unconditionally above, so the fallback key ends up sharing the
                // English item.
                items.Add("", items.TryGetValue("en", out var en) ? en : new LocalizerItem("", new Localization.LocalizationStore(new XmlDocument())));
            };

            // The local function is passed to the lock's Write helper rather than called directly.
            rwLock.Write(LoadLocalizations);
        }

        public static NameItem[] GetDayNames(bool shortNames = true) {
            var lz = Localizer.Common;

            var rv = new NameItem[7];

            // The localized string is semicolon-separated, e.g. "Mo;Tu;We" fills indices 0 to 2
            // and pads 3 to 6 with empty names; names beyond seven are ignored.
            var names = (shortNames ? lz.WeekDaysShort : lz.WeekDays).Split(';');
            for (int i = 0; i < Math.Min(names.Length, rv.Length); i++) rv[i] = new NameItem(i, names[i]);
            if (names.Length < 7) for (int i = names.Length; i < rv.Length; i++) rv[i] = new NameItem(i, "");

            return rv;
        }

        public static NameItem[] GetMonthNames(bool shortNames = false) {
            var months = new List<NameItem>();
            // Unlike day names, month names come from the current UI culture's formats, not the
            // localization store.
            var di = CultureInfo.CurrentUICulture.DateTimeFormat;
            if (shortNames) {
                // GetAbbreviatedMonthName takes a one-based month, hence i + 1, while NameItem
                // indices stay zero-based.
                for (int i = 0; i < 12; i++) months.Add(new NameItem(i, di.GetAbbreviatedMonthName(i + 1)));
            } else {
                var names = di.MonthNames;
                // MonthNames has thirteen entries, so only the first twelve are copied.
                for (int i = 0; i < 12; i++) months.Add(new NameItem(i, names[i]));
            }
            return months.ToArray();
        }

    }

    public class LocalizerItem {
        public readonly string Locale;
        public readonly Localization.LocalizationStore Store;
        public readonly LocalizerContainer Container;

        /// <summary>
        /// The locale is lowercased and the container is built once here and never replaced.
        /// </summary>
        internal LocalizerItem(string locale, Localization.LocalizationStore store) {
            Locale = locale.ToLower();
            Container = new LocalizerContainer();
            Store = store;

            // Container is filled from the store's Web section, using TranslatableAttribute and
            // LocalizationMapper.Mappers to drive the mapping.
            Store.Web.ApplyTo<LocalizerContainer, TranslatableAttribute>(Container, LocalizationMapper.Mappers);
        }
    }
}
