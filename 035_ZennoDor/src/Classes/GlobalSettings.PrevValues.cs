/*
 * Merges an incoming property value into a dated history kept as a property table, and turns a
 * history holding one undated entry back into a plain value and comment. The four-argument
 * RewriteValueByHistory copies dst's table, applies src's value at a UTC moment through
 * SetPrevValue, then uses ValueEqualPrevProp to decide whether to keep the table or flatten it.
 * The two-argument overload only flattens. Small helpers drop module references and forward calls
 * with an undefined element type.
 */
using GarraTix;
using ZennoDor.SchemeStorage;
using System;
using System.Linq;

namespace ZennoDor.Classes
{
    public partial class GlobalSettings : ElementsContainerBase
    {
        private static RegistryProperty RewriteValueByHistory (RegistryProperty dst, RegistryProperty src, bool needCloneOfSrcValue, System.DateTime dtUTC)
        {
            // Returns src unchanged when the types differ, when dst holds no history table, or
            // when needCloneOfSrcValue is set.
            if (dst.type != src.type || !(dst.value is GarraTix.PropertyTable) || needCloneOfSrcValue)
                return src;
            if (src.value == null)
                return src;
            var sourceTable = (GarraTix.PropertyTable) dst.value;
            // The update runs on Clone() of dst's table rather than on dst's own table object, and
            // src's value is recorded in it at dtUTC.
            GarraTix.PropertyTable targetTable = GlobalSettings.SetPrevValue (src.value, sourceTable.Clone () as GarraTix.PropertyTable, dtUTC);
            if ((targetTable == null) || (targetTable.Entries == null))
                return src;
            // A result other than one undated entry stays a table, and an emptied table becomes
            // null rather than an empty table.
            if (!GlobalSettings.ValueEqualPrevProp (targetTable))
            {
                src.value = targetTable.Entries.Any () ? targetTable : null;
                return src;
            }
            // One entry with no start and no end date holds a value that never changed over time,
            // so its value and comment replace the table.
            src.value = targetTable.Entries[0].value;
            src.comment = targetTable.Entries[0].comment;
            return src;
        }
        /// <summary>
        /// Only flattens a single undated entry and adds nothing to the history, unlike the other
        /// overload.
        /// </summary>
        private static RegistryProperty RewriteValueByHistory (RegistryProperty dst, RegistryProperty src)
        {
            if (dst.type != src.type)
                return src;
            var table = src.value as GarraTix.PropertyTable;
            if (table == null || !GlobalSettings.ValueEqualPrevProp (table))
                return src;
            src.value = table.Entries[0].value;
            src.comment = table.Entries[0].comment;
            return src;
        }
        private static bool ValueEqualPrevProp (GarraTix.PropertyTable table)
        {
            // True only for exactly one non-null entry whose start and end dates are both unset.
            if (table.Entries.Length != 1) return false;
            var entry = table.Entries[0];
            if (entry == null) return false;
            return !entry.startDT.HasValue && !entry.endDT.HasValue;
        }
        public static GarraTix.PropertyTable SetPrevValue (
          object value,
          GarraTix.PropertyTable table,
          System.DateTime dtUTC)
        {
            var entries = table.Entries;
            // An empty table gives null, and otherwise the same table object is returned, possibly
            // modified.
            if (entries.Length == 0)
                return null;
            // Binary search for the last entry starting at or before dtUTC, assuming entries are
            // ordered by start, where Nullable.Compare ranks a null start below any date. The
            // midpoint rounds up so curEntryIndex = index always advances. Example with starts
            // null, Jan, Mar and dtUTC in Feb: mid 1, Jan ≤ Feb so lo becomes 1; mid 2, Mar > Feb
            // so hi becomes 1; the result is index 1.
            var curEntryIndex = 0;
            var l2 = entries.Length - 1;
            while (curEntryIndex < l2)
            {
                var index = curEntryIndex + l2 + 1 >> 1;
                if (System.Nullable.Compare<System.DateTime> (new System.DateTime?(dtUTC), entries[index].startDT) >= 0)
                    curEntryIndex = index;
                else
                    l2 = index - 1;
            }
            GarraTix.PropertyTableItem curEntry = entries[curEntryIndex];
            // Reached only when even the first entry starts after dtUTC, so a non-null value gets
            // a new entry from dtUTC and null changes nothing.
            if (System.Nullable.Compare<System.DateTime> (new System.DateTime?(dtUTC), curEntry.startDT) < 0)
            {
                if (value == null)
                    return table;
                GarraTix.PropertyTableItem entry = new GarraTix.PropertyTableItem { startDT = new System.DateTime?(dtUTC), value = value };
                table.addEntry(entry);
                return table;
            }
            // For an open-ended entry, null removes it, an equal value leaves the table as is, and
            // a different value adds an entry starting at dtUTC.
            if (!curEntry.endDT.HasValue)
            {
                if (value == null)
                {
                    table.removeEntry(curEntry);
                    return table;
                }
                if (!value.Equals(curEntry.value))
                {
                    GarraTix.PropertyTableItem entry = new GarraTix.PropertyTableItem { startDT = new System.DateTime?(dtUTC), value = value };
                    table.addEntry(entry);
                }
                return table;
            }
            // dtUTC lies inside the entry's closed range, so the entry is overwritten in place, or
            // removed for null.
            if (System.Nullable.Compare<System.DateTime> (new System.DateTime?(dtUTC), curEntry.endDT) < 0)
            {
                if (value == null)
                {
                    table.removeEntry(curEntry);
                    return table;
                }
                curEntry.value = value;
                return table;
            }
            // dtUTC is at or after the entry's end, so a non-null value opens a new entry there.
            if (value == null)
                return table;
            GarraTix.PropertyTableItem newEntry = new GarraTix.PropertyTableItem { startDT = new System.DateTime?(dtUTC), value = value };
            table.addEntry(newEntry);
            return table;
        }
        private void UninstallModules ()
        {
            this.installedModules.Clear ();
            this.propertiesRegistryModule = null;
            this.informerModule = null;
            this.techControlModule = null;
            this.timeZoneSelectorModule = null;
            this.settingsLoggerModule = null;
            this.activeModule = null;
            this.mainImageSelectorModule = null;
            this.serialNumberSelectorModule = null;
            this.processedAreaCalculationModule = null;
            this.oleServerModule = null;
            this.deviceDataHandlerModule = null;
        }
        private void SetDefaultValues (GarraTix.ElementType elementType, Guid elementIdentifier, bool forcedCreation, RegistryProperty[] props, DateTime dtUTC)
        {
            // Delegates to GetProps with ElementType.undefined as the third argument and a default
            // DateTime.
            this.GetProps (elementType, elementIdentifier, GarraTix.ElementType.undefined, forcedCreation, props, new DateTime ());
        }
        internal int? GetSerialNumber (Guid id)
        {
            // Looks up by id alone, passing ElementType.undefined as the element type.
            return this.GetSerialNumber (id, GarraTix.ElementType.undefined);
        }
    }
}
