/*
 * Builds the lookup items for choosing a data source from the shell's trip selector module and its
 * loaded database modules. GetSourceModulesLookupItems gathers their IDs, fetches each module's
 * info from the shell, and sorts infos and modules together. It then labels each item by module
 * kind and, when more than one item results, prepends an auto-select entry holding Empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;

namespace ZennoDor
{
    public struct SourceModuleInfo
    {
        public enum Type
        {
            AutoSelect,
            DataBase,
            TripsSelector
        
        }
        public Type type;
        public Guid guid;
        public SourceModuleInfo(Type type,Guid guid)
        {
            this.type = type;
            this.guid = guid;
        
        }
        /// <summary>
        /// Default struct value, with Guid.Empty and the first enum member, AutoSelect; it is the
        /// value of the auto-select item.
        /// </summary>
        public static readonly SourceModuleInfo Empty = new SourceModuleInfo();

        internal static LookUpEditItem[] GetSourceModulesLookupItems(IZennoDor AGShell, string AutoSelectMemberName, string AutoSelectTextActual, ref int AutoSelectIndexActual)
        {
            Guid TripsSelectorModuleID = AGShell.idShellParameters.SourceDataMod;
            Guid[] LoadedDataBaseModulesPelriMex = AGShell.DataInterchange.LoadedDatabases;
            List<SourceModuleInfo> modules = new List<SourceModuleInfo>();
            if (TripsSelectorModuleID != Guid.Empty)
                modules.Add(new SourceModuleInfo(Type.TripsSelector, TripsSelectorModuleID));
            if (LoadedDataBaseModulesPelriMex != null)
                modules.AddRange(LoadedDataBaseModulesPelriMex.Select(ID => new SourceModuleInfo(Type.DataBase, ID)));
            if (modules.Count == 0) return new LookUpEditItem[0];
            int n = 0;
            int c = modules.Count;
            ModuleInfo[] modinfo = new ModuleInfo[c];
            foreach (SourceModuleInfo mod in modules)
                modinfo[n++] = AGShell.GetModuleInfo(mod.guid);
            int count = modules.Count;
            SourceModuleInfo tmpmod;
            // Exchange sort on the infos that swaps modules in step, so index i in both arrays
            // stays the same module.
            for (int j = 0; j < (count - 1); j++)
                for (int i = j + 1; i < count; i++)
                    if (SortComparer.Default.Compare(modinfo[j], modinfo[i]) > 0)
                    {
                        tmpmod = modules[j];
                        modules[j] = modules[i];
                        modules[i] = tmpmod;
                        ModuleInfo tmp = modinfo[j];
                        modinfo[j] = modinfo[i];
                        modinfo[i] = tmp;
                    }

            List<LookUpEditItem> items = new List<LookUpEditItem>(1 + count);
            bool[] duplicateName = new bool[count];
            // Only neighbours are compared, so equal captions (case-insensitive, or both null) are
            // flagged only where the sort left them adjacent.
            for (int i = 0; i < count - 1; i++)
                if (String.Compare(modinfo[i]?.Caption, modinfo[i + 1]?.Caption, true) == 0)
                    duplicateName[i] = duplicateName[i + 1] = true;
            bool AutoSelectWasFound = false;
            for (int i = 0; i < count; i++)
            {
                ModuleInfo info = modinfo[i];
                // Modules without info are skipped, so item positions can differ from module
                // indexes.
                if (info is null) continue;
                string modtype = (info.module is IDeviceDataBase) ? Localizator.Str_OnlineData : Localizator.Str_ReportData;
                if (duplicateName[i]) modtype = String.Format("{0} - {1}", modtype, info.Name);
                if (info.Name == AutoSelectMemberName)
                {
                    AutoSelectWasFound = true;
                    // Position among items built so far, before any auto-select item; the ref
                    // value is left unchanged if no Name matches.
                    AutoSelectIndexActual = items.Count;
                }
                items.Add(new LookUpEditItem(modules[i], modtype));
            }
            // A lone item gets no auto-select entry; otherwise a found index shifts by one, e.g. 2
            // becomes 3.
            if (items.Count > 1)
            {
                items.Insert(0, new LookUpEditItem(Empty, AutoSelectTextActual));
                if (AutoSelectWasFound)
                    AutoSelectIndexActual += 1;
            }
            return items.ToArray();

        }
    }
}
