/*
 * Helper members of ConstructorForm work with the module selection. One predicate matches an
 * installed module against the stored current-row module name, and another tests the selected
 * module's type. A private comparable key orders module groups. The selected module's type name
 * and name are copied into an options store, unless nothing is selected.
 */
using System;
using System.Runtime.CompilerServices;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using ZennoDor.UI.Classes;
using DevExpress.XtraEditors.Controls;
using ZennoDor.UI.Modules.OnlineDeviceProvider;

namespace ZennoDor.UI
{	public partial class ConstructorForm : DevExpress.XtraEditors.XtraForm
    {
        #region ConstructorForm
        /// <summary>
        /// Predicate for matching installed modules; string equality here is ordinal and
        /// case-sensitive.
        /// </summary>
        private bool MatchesCurrentRowName(InstalledModule element)
        {
            return element.Name == this.ConstructorSettings.CurrentRowModuleName;
        }

        private bool IsModuleAssignableTo(Type element)
        {
            // True when the selected module's type derives from or implements the given type.
            // Needs selectedModule set.
            return element.IsAssignableFrom(selectedModule.ModuleInfo.Type);
        }

        /// <summary>
        /// Orders by SecondaryKey first, with PrimaryKey breaking ties; Label plays no part in
        /// ordering.
        /// </summary>
        private class ModuleGroup : IComparable
        {
            public ModuleGroup(int primaryKey, int secondaryKey, string label)
            {
                PrimaryKey = primaryKey;
                SecondaryKey = secondaryKey;
                Label = label;
            }

            public int SecondaryKey;
            public int PrimaryKey;
            public string Label;

            public int CompareTo(object obj)
            {
                var comaprable = obj as ModuleGroup;

                // A null or non-ModuleGroup argument sorts after this instance.
                if (comaprable == null)
                    return 1;

                var result = SecondaryKey - comaprable.SecondaryKey;

                // Example: (primary 2, secondary 1) against (primary 5, secondary 1) gives
                // secondary difference 0, then 2 - 5 = -3, so the first sorts earlier.
                if (result == 0)
                {
                    result = PrimaryKey - comaprable.PrimaryKey;
                }

                return result;
            }
        }

        private void ApplySelectedModule(OptionsFormStore store)
        {
            // With no selection, the store's existing values stay unchanged.
            if (selectedModule == null)
                return;

            store.selectedClassName = selectedModule.ModuleInfo.TypeName;

            store.selectedModuleName = selectedModule.Name;
        }
        #endregion ConstructorForm
    }
}
