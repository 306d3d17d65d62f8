/*
 * Exposes the properties registry to modules. Read calls go straight to worker.PropertiesRegistry
 * and return its results. Write and move calls forward to the registry and refresh the display
 * only when it reports a change. After a change, an open view that shows the same element type is
 * updated in place; otherwise RefreshSystemTrees runs DisplayErrors, which passes the element type
 * to PerformActionWithModules and lists any recorded failures in a message box. The two
 * ShowGroupPropertyEditor overloads open a modal group editor and save common settings when it
 * reports changes and no ElementsForm is open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.ModuleProviders;
using ZennoDor.Modules.PropertiesRegistry;

namespace ZennoDor
{
    /// <summary>
    /// Holds no state of its own; every method reaches the registry, forms and settings through the
    /// inherited worker field.
    /// </summary>
    public class PropertiesRegistryProvider : ModuleProvider, IPropertiesRegistryProvider
    {
        #region Constructors
        /// <summary>
        /// Internal, so instances are created only inside this assembly; axis and module go to the
        /// base ModuleProvider, and module is later used as the caption of the error message box.
        /// </summary>
        internal PropertiesRegistryProvider(ax axis, InstalledModule module) : base(axis, module) { }
        #endregion

        #region Methods
        /// <summary>
        /// Getters are plain pass-throughs with no refresh afterwards; allInheritedProps and dt are
        /// handed on unchanged for the registry to interpret.
        /// </summary>
        public Dictionary<string, PropType> GetPropTypes(
            ElementType element, Guid guid, bool allInheritedProps) =>
            worker.PropertiesRegistry.GetPropTypes(element, guid, allInheritedProps);
        public SortedDictionary<string, object> GetPropValues(
            ElementType element, Guid guid, bool allInheritedProps, DateTime dt) =>
            worker.PropertiesRegistry.GetPropValues(element, guid, allInheritedProps, dt);
        /// <summary>
        /// Forwards to GetPropTblValues, which takes no DateTime, so unlike GetPropValues the
        /// result here does not depend on a date argument.
        /// </summary>
        public SortedDictionary<string, object> GetPropValueTables(
            ElementType element, Guid guid, bool allInheritedProps) =>
            worker.PropertiesRegistry.GetPropTblValues(element, guid, allInheritedProps);
        public void GetProps(ElementType element, Guid guid, bool allInheritedProps,
            RegistryProperty property, DateTime dt) =>
            worker.PropertiesRegistry.GetProps(element, guid, allInheritedProps, property, dt);
        public void GetProps(ElementType element, Guid guid, bool allInheritedProps,
            RegistryProperty[] properties, DateTime dt) =>
            worker.PropertiesRegistry.GetProps(element, guid, allInheritedProps, properties, dt);
        public void GetPropsTable(ElementType element, Guid guid, bool allInheritedProps,
            RegistryProperty property, bool getSinglePropsNotAsTable) =>
            worker.PropertiesRegistry.GetPropTable(element, guid, allInheritedProps, property, getSinglePropsNotAsTable);
        public void GetPropsTable(ElementType element, Guid guid, bool allInheritedProps,
            RegistryProperty[] properties, bool getSinglePropsNotAsTable) =>
            worker.PropertiesRegistry.GetPropTable(element, guid, allInheritedProps, properties, getSinglePropsNotAsTable);
        public void SetProps(ElementType element, Guid guid,
            RegistryProperty property, bool replaceTableToItem, DateTime dt)
        {
            // The registry's bool result gates the refresh: false means nothing changed, so
            // neither the view nor the modules are touched.
            if (worker.PropertiesRegistry.SetProps(element, guid, property, replaceTableToItem, dt))
            {
                // When the current view already shows this element type, it is refreshed in place
                // with argument true, and the module pass in RefreshSystemTrees is skipped; the ?.
                // covers a missing splash form or view.
                if (worker.SplashForm?.View != null && worker.SplashForm.View.ElementType == element)
                    worker.SplashForm.View.UpdateElementInfo(true);
                else
                    RefreshSystemTrees(element);
            }
        }
        /// <summary>
        /// Same flow as the single-property overload, with the whole array handed to the registry
        /// in one call.
        /// </summary>
        public void SetProps(ElementType element, Guid guid,
            RegistryProperty[] properties, bool replaceTableToItem, DateTime dt)
        {
            if (worker.PropertiesRegistry.SetProps(element, guid, properties, replaceTableToItem, dt))
            {
                if (worker.SplashForm?.View != null && worker.SplashForm.View.ElementType == element)
                    worker.SplashForm.View.UpdateElementInfo(true);
                else
                    RefreshSystemTrees(element);
            }
        }
        public void SetProps(ElementType element, Dictionary<Guid, RegistryProperty[]> elemPropDict,
            bool replaceTableToItem, DateTime dt)
        {
            // The flag is set and never cleared, and the loop does not stop early, so every guid
            // is written even after one reports a change; results false, true, false give exactly
            // one refresh, and an empty dictionary writes nothing and refreshes nothing.
            var update = false;
            foreach (var kvp in elemPropDict)
            {
                if (worker.PropertiesRegistry.SetProps(element, kvp.Key, kvp.Value, replaceTableToItem, dt)) update = true;
            }

            if (update)
            {
                if (worker.SplashForm?.View != null && worker.SplashForm.View.ElementType == element)
                    worker.SplashForm.View.UpdateElementInfo(true);
                else
                    RefreshSystemTrees(element);
            }
        }
        public void SetPropsTable(ElementType element, Guid guid, RegistryProperty property)
        {
            // The fourth argument is fixed at false here, whereas SetProps lets callers choose
            // replaceTableToItem.
            if (worker.PropertiesRegistry.SetPropTable(element, guid, property, false))
            {
                if (worker.SplashForm?.View != null && worker.SplashForm.View.ElementType == element)
                    worker.SplashForm.View.UpdateElementInfo(true);
                else
                    RefreshSystemTrees(element);
            }
        }
        public void SetPropsTable(ElementType element, Guid guid, RegistryProperty[] properties)
        {
            if (worker.PropertiesRegistry.SetPropTable(element, guid, properties, false))
            {
                if (worker.SplashForm?.View != null && worker.SplashForm.View.ElementType == element)
                    worker.SplashForm.View.UpdateElementInfo(true);
                else
                    RefreshSystemTrees(element);
            }
        }
        public void SetPropsTable(ElementType element, Dictionary<Guid, RegistryProperty[]> elemPropDict)
        {
            // Same batching as the dictionary SetProps overload: one refresh after all guids are
            // written, only if at least one table write reports a change.
            var update = false;
            foreach (var kvp in elemPropDict)
            {
                if (worker.PropertiesRegistry.SetPropTable(element, kvp.Key, kvp.Value, false)) update = true;
            }

            if (update)
            {
                if (worker.SplashForm?.View != null && worker.SplashForm.View.ElementType == element)
                    worker.SplashForm.View.UpdateElementInfo(true);
                else
                    RefreshSystemTrees(element);
            }
        }
        public void MovePropToDirectory(ElementType element, Guid guid, bool allInheritedProps,
            RegistryProperty property, string directoryName)
        {
            // The singular public name forwards to the registry's MovePropsToDirectory overload
            // for one property; the refresh follows the same rule as the setters.
            if (worker.PropertiesRegistry.MovePropsToDirectory(element, guid,
                allInheritedProps, property, directoryName)) 
            {
                if (worker.SplashForm?.View != null && worker.SplashForm.View.ElementType == element)
                    worker.SplashForm.View.UpdateElementInfo(true);
                else
                    RefreshSystemTrees(element);
            }
        }
        public void MovePropsToDirectory(ElementType element, Guid guid, bool allInheritedProps,
            RegistryProperty[] properties, string directoryName)
        {
            if (worker.PropertiesRegistry.MovePropsToDirectory(element, guid,
                allInheritedProps, properties, directoryName)) 
            {
                if (worker.SplashForm?.View != null && worker.SplashForm.View.ElementType == element)
                    worker.SplashForm.View.UpdateElementInfo(true);
                else
                    RefreshSystemTrees(element);
            }
        }
        public void MovePropsToDirectory(ElementType element, bool allInheritedProps,
            Dictionary<Guid, RegistryProperty[]> elemPropDict, string directoryName)
        {
            var update = false;
            foreach (var kvp in elemPropDict)
            {
                // allInheritedProps and directoryName are shared by every guid in the dictionary;
                // only the property array varies per entry.
                if (worker.PropertiesRegistry.MovePropsToDirectory(element, kvp.Key, allInheritedProps, kvp.Value,
                    directoryName)) update = true;
            }
            if (update)
            {
                if (worker.SplashForm?.View != null && worker.SplashForm.View.ElementType == element)
                    worker.SplashForm.View.UpdateElementInfo(true);
                else
                    RefreshSystemTrees(element);
            }
        }
        public void MovePropTableToDirectory(ElementType element, Guid guid, bool allInheritedProps,
            RegistryProperty property, string directoryName)
        {
            // The table variants forward to MovePropTableToDirectory but otherwise match the
            // MovePropsToDirectory overloads, including refresh on change only.
            if (worker.PropertiesRegistry.MovePropTableToDirectory(element, guid,
                allInheritedProps, property, directoryName)) 
            {
                if (worker.SplashForm?.View != null && worker.SplashForm.View.ElementType == element)
                    worker.SplashForm.View.UpdateElementInfo(true);
                else
                    RefreshSystemTrees(element);
            }
        }
        public void MovePropsTableToDirectory(ElementType element, Guid guid, bool allInheritedProps,
            RegistryProperty[] properties, string directoryName)
        {
            if (worker.PropertiesRegistry.MovePropTableToDirectory(element, guid,
                allInheritedProps, properties, directoryName)) 
            {
                if (worker.SplashForm?.View != null && worker.SplashForm.View.ElementType == element)
                    worker.SplashForm.View.UpdateElementInfo(true);
                else
                    RefreshSystemTrees(element);
            }
        }
        public void MovePropsTableToDirectory(ElementType element, bool allInheritedProps,
            Dictionary<Guid, RegistryProperty[]> elemPropDict, string directoryName)
        {
            var update = false;
            foreach (var kvp in elemPropDict)
            {
                if (worker.PropertiesRegistry.MovePropTableToDirectory(element, kvp.Key, allInheritedProps, kvp.Value,
                    directoryName)) update = true;
            }
            if (update)
            {
                if (worker.SplashForm?.View != null && worker.SplashForm.View.ElementType == element)
                    worker.SplashForm.View.UpdateElementInfo(true);
                else
                    RefreshSystemTrees(element);
            }
        }
        /// <summary>
        /// Chooses how DisplayErrors is called: through worker.Invoke when IsSplashForm is set,
        /// directly otherwise; the cast gives the lambda the concrete delegate type Invoke needs.
        /// </summary>
        private void RefreshSystemTrees(ElementType element)
        {
            if (worker.IsSplashForm)
            {
                worker.Invoke((Action) (() => DisplayErrors(element)));
            }
            else DisplayErrors(element);
        }
        
        private void DisplayErrors(ElementType element)
        {
            // Starts empty and is passed for PerformActionWithModules to fill, keyed by module
            // with failure text as the value, so Count afterwards reflects only this pass.
            var failingModules = new Dictionary<InstalledModule, string>();
            // The action is empty, so what matters is the module pass itself for this element type
            // with common settings, and any failures it records.
            worker.PerformActionWithModules(element, SettingsType.Common, () => { }, failingModules);
            // The current splash form is closed before any message box can appear; with no splash
            // form this step is skipped.
            worker.SplashForm?.CloseCurrentForm();
            if (failingModules.Count > 0)
            {
                // The message is the localized header followed by one block per failing module: a
                // newline, the module's ToString, a line reading Exception, then the stored text;
                // two failures give the header plus two such blocks.
                var message = worker.Lang.str_ThereAreExceptions;
                foreach (var failingModule in failingModules)
                {
                    message += Environment.NewLine + failingModule.Key.ToString() +
                               "\r\nException\r\n" + failingModule.Value;
                }

                // Shown only when at least one module failed, with this provider's module as
                // caption.
                var res = MessageBox.Show(message, module.ToString(), 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Opens a modal group editor for one property and returns whether the editor reports
        /// changed properties.
        /// </summary>
        public bool ShowGroupPropertyEditor(ElementType element, Guid guid, RegistryProperty property,
            bool applyChanges, bool savable)
        {
            // elementsForm is non-null only when the current view is an ElementsForm; with
            // applyChanges set, that view is updated with argument false before the editor opens.
            var elementsForm = worker.SplashForm?.View as ElementsForm;
            if (elementsForm != null && applyChanges) worker.SplashForm.View.UpdateElementInfo(false);
            // View settings come from the individual settings for ElementType.serverOrg, whatever
            // element is passed; a null result, an empty list or a first entry that is not a
            // ViewSettings all fall back to new ViewSettings().
            var viewSettings =
                    worker.SettingsModule.GetSettings(worker.SplashForm.propertiesRegistryModule.ShellProvider, 
                        SettingsType.Individual, ElementType.serverOrg)?.FirstOrDefault() as ViewSettings ?? 
                    new ViewSettings();
            // savable picks the full editing form, otherwise the selector form; no directory is
            // passed in either case.
            var form = savable ? worker.GroupEditingPropertiesForm(element, guid, property, null) :
                worker.GroupEditingPropertiesSelectorForm(element, guid, property, null);
            form.ViewSettings = viewSettings;
            worker.SetFormIcon(form);
            form.ShowDialog();
            // Common settings are saved only when no ElementsForm is open and the editor reports
            // changes; with an ElementsForm open nothing is saved here.
            if (elementsForm == null && form.PropsChanged)
                worker.ShellConfiguration.SaveSettings(
                    worker.SplashForm.propertiesRegistryModule.ShellProvider,
                    SettingsType.Common,
                    element, 
                    worker.SplashForm.propertiesRegistryModule.CommonSettings,
                    worker.SplashForm.propertiesRegistryModule.IndividualSettings
                );
            return form.PropsChanged;
        }
        /// <summary>
        /// Always uses the selector form, scoped to the given directory, and leaves the form's
        /// ViewSettings unset; saving and the return value follow the other overload.
        /// </summary>
        public bool ShowGroupPropertyEditor(ElementType element, Guid guid, RegistryProperty property,
            string directory, bool applyChanges)
        {
            var elementsForm = worker.SplashForm?.View as ElementsForm;
            if (elementsForm != null && applyChanges) worker.SplashForm.View.UpdateElementInfo(false);
            var form = worker.GroupEditingPropertiesSelectorForm(element, guid, property, directory);
            worker.SetFormIcon(form);
            form.ShowDialog();
            if (elementsForm == null && form.PropsChanged)
                worker.ShellConfiguration.SaveSettings(
                    worker.SplashForm.propertiesRegistryModule.ShellProvider,
                    SettingsType.Common,
                    element, 
                    worker.SplashForm.propertiesRegistryModule.CommonSettings,
                    worker.SplashForm.propertiesRegistryModule.IndividualSettings
                );
            return form.PropsChanged;
        }
        #endregion
    }
}
