/*
 * Builds and manages the module-settings tab pages shown for the selected element and option.
 * BuildTabPages asks the option's installed module for its controls, once for the option's own
 * settings type and once more for the element-options type when an element node is selected. It
 * disposes the previous pages and wraps each control in an XtraTabPage whose Tag holds a
 * ControlSettingsPair, then shows either the tabs or a message label. A control is attached to its
 * page only when LoadSettingsIntoTab finds that page selected and still empty; activatePage stores
 * parameters for such a page until then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using GarraTix;
using GarraTix.UI;
using IDeviceDataBase = GarraTix.UI.IDeviceDataBase;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;
using DevExpress.XtraTab;

namespace ZennoDor.UI
{
	using InstalledModule = global::ZennoDor.UI.Classes.InstalledModule;
	/// <inheritdoc cref="ZennoDor.UI.CustomSetupForm" />
	public partial class ElementsForm : CustomSetupForm
    {
        private void BuildTabPages(ElementTreeViewNode element, OptionsTreeViewNode option, object m_settings,
            object m_individualSettings, SortedDictionary<string, ServerSecurityInfo> securityInfos)
        {
            ModuleControl[] moduleControls = null;
            List<ModuleControl> controls = new List<ModuleControl>();
            List<ModuleControl> elementControls = new List<ModuleControl>();

            SettingsType type;
            if (option != null)
                type = option.Type;
            else
                type = default(SettingsType);

            // DatabaseSettingsElement maps to DatabaseSettingsElementOptions; every other type,
            // including the default used when option is null, maps to FileSettingsElementOptions.
            SettingsType elementType =
                type == SettingsType.DatabaseSettingsElement
                    ? SettingsType.DatabaseSettingsElementOptions
                    : SettingsType.FileSettingsElementOptions;

            var module = option?.iModule as InstalledModule;
            if (module != null)
            {
                // If the module object does not implement IAutoGRAPHModule, the null-conditional
                // call yields null and no controls are added.
                moduleControls = (module.Module as GarraTix.UI.IAutoGRAPHModule)?.GetModuleControls(module.GetShellProvider(SelectedElementType), type, SelectedElementType,
                    ZennoDor.UI.Classes.GlobalSettings.moduleControlsFlags, module.CommonSettings, module.IndividualSettings, m_settings,
                    m_individualSettings);
                if (moduleControls != null)
                    controls.AddRange(moduleControls);

                // Element-option controls are requested only for element nodes, not for groups.
                if (element != null && element.Type == GroupNodeType.Element)
                {
                    var array = (module.Module as GarraTix.UI.IAutoGRAPHModule)?.GetModuleControls(module.GetShellProvider(SelectedElementType), elementType, SelectedElementType,
                        ZennoDor.UI.Classes.GlobalSettings.moduleControlsFlags, module.CommonSettings, module.IndividualSettings,
                        m_settings,
                        m_individualSettings);
                    if (array != null)
                        elementControls.AddRange(array);
                }
            }

            // Handlers are detached while pages are torn down and rebuilt, so clearing and
            // reselecting pages does not run OnTabPageChanging or OnOptionsTabChanged; they are
            // attached again just before EndUpdate.
            moduleTabs.BeginUpdate();
            // Remove event handlers.
            moduleTabs.SelectedPageChanging -= OnTabPageChanging;
            moduleTabs.SelectedPageChanged -= OnOptionsTabChanged;

            // Dispose previous controls if necessary.
            foreach (XtraTabPage page in moduleTabs.TabPages)
            {
                // The cast requires every page's Tag to be a ControlSettingsPair, as
                // GenerateTabPages sets it.
                var pair = (ControlSettingsPair)page.Tag;
                var control = pair.Control;
                control?.Dispose();
                pair.Control = null;
                page.Controls.Remove(control);
            }

            // Pages are copied to an array before Clear so they can still be disposed once removed
            // from the collection.
            var oldPages = moduleTabs.TabPages.Cast<XtraTabPage>().ToArray();
            moduleTabs.TabPages.Clear();
            foreach (var oldPage in oldPages)
                oldPage.Dispose();

            // This count includes null entries returned by the module; GenerateTabPages skips
            // them, so fewer tabs than this can be produced.
            var count = controls.Count + elementControls.Count;

            if (count > 0)
            {
                List<XtraTabPage> tabs = new List<XtraTabPage>(count);
                if (module != null)
                {
                    // option is non-null here because module was taken from it.
                    tabs.AddRange(GenerateTabPages(controls, module, securityInfos, type, option.SettingsGroupIndex,
                        option.ElementSettingsGroupIndex));
                    tabs.AddRange(GenerateTabPages(elementControls, module, securityInfos, elementType,
                        option.SettingsGroupIndex, option.ElementSettingsGroupIndex));
                }
            
                // If there is any valid content, then add it and show it.
                if (tabs.Any(x => x.PageVisible))
                {
                    moduleTabs.TabPages.AddRange(tabs.ToArray());
                    // The remembered index is clamped into range: with three pages, a TabIndex of
                    // 5 becomes 2 and -1 becomes 0.
                    var index = option.TabIndex;
                    if (index < 0)
                        index = 0;

                    if (index >= moduleTabs.TabPages.Count)
                        index = moduleTabs.TabPages.Count - 1;

                    moduleTabs.SelectedTabPageIndex = index;
                    moduleTabs.Visible = true;
                    // Only the selected page is loaded now; other pages stay empty until
                    // LoadSettingsIntoTab runs while they are selected.
                    LoadSettingsIntoTab();
                    messageLabel.Visible = false;
                }
                // Show that we can't view what we want to see.
                else
                {
                    // Counts non-null controls: if some exist but no page is visible the label
                    // says str_NotAllowed, otherwise str_NoOptions.
                    var num = 0;
                    if (moduleControls != null)
                        num += moduleControls.Count(x => x != null);

                    if (elementControls != null)
                        num += elementControls.Count(y => y != null);

                    messageLabel.Text =
                        (num > 0)
                            ? ZennoDor.Classes.GlobalSettings.CommonFields.str_NotAllowed
                            : ZennoDor.Classes.GlobalSettings.CommonFields.str_NoOptions;

                    messageLabel.Visible = true;
                    moduleTabs.Visible = false;
                }
            }
            else
            {
                // Same message choice as above, reached when neither request produced any control.
                int num2 = 0;
                if (moduleControls != null)
                    num2 += moduleControls.Count(x => x != null);

                if (elementControls != null)
                    num2 += elementControls.Count(x => x != null);

                messageLabel.Text =
                    (num2 > 0)
                        ? ZennoDor.Classes.GlobalSettings.CommonFields.str_NotAllowed
                        : ZennoDor.Classes.GlobalSettings.CommonFields.str_NoOptions;

                messageLabel.Visible = true;
                moduleTabs.Visible = false;
            }

            // Add event handlers.
            moduleTabs.SelectedPageChanged += OnOptionsTabChanged;
            moduleTabs.SelectedPageChanging += OnTabPageChanging;
            moduleTabs.EndUpdate();
            // Guid.Empty and -1 record that no element or option is selected.
            selectedElementId = ((element != null) ? element.ID : Guid.Empty);
            selectedOptionId = option?.ID ?? -1;

            // Growing and shrinking the height by one raises a size change while leaving the final
            // height unchanged.
            moduleTabs.Height++;
            moduleTabs.Height--;
        }

        
        /// <summary>
        /// An iterator: pages are created only as the caller enumerates it. Each non-null control
        /// becomes one page tagged with the control and its settings type; the control itself is
        /// added to the page later by LoadSettingsIntoTab.
        /// </summary>
        private IEnumerable<XtraTabPage> GenerateTabPages(IEnumerable<ModuleControl> moduleControls, InstalledModule module, SortedDictionary<string, ServerSecurityInfo> securityInfos,
            SettingsType settingsType, int settingsGroupIndex, int elementSettingsGroupIndex)
        {
            foreach (ModuleControl control in moduleControls)
            {
                if (control == null)
                    continue;

                XtraTabPage tabPage = new XtraTabPage();
                tabPage.Tag = new ControlSettingsPair(control, settingsType);
                control.Font = Font;
                tabPage.Text = control.Text;

                yield return tabPage;
            }
        }

        /// <summary>
        /// Fills the selected tab page with its control and binds it to the matching settings of
        /// the focused option. It returns early if the focused element or option record is missing.
        /// </summary>
        private void LoadSettingsIntoTab()
        {
            XtraTabPage tabPage = moduleTabs.SelectedTabPage;
            // An empty page means its control has not been loaded yet; pages that already hold a
            // control are left as they are.
            if (tabPage != null && tabPage.Controls.Count == 0)
            {
                ElementTreeViewNode element = elementTree.GetDataRecordByNode(elementTree.FocusedNode) as ElementTreeViewNode;
                if (element == null)
                    return;

                OptionsTreeViewNode option = optionsTree.GetDataRecordByNode(optionsTree.FocusedNode) as OptionsTreeViewNode;
                if (option == null)
                    return;

                var pair = (ControlSettingsPair)tabPage.Tag;
                ModuleControl control = pair.Control;
                SettingsType settingsType = pair.Settings;
                element.copySettings();

                XmlElement moduleXml = option.iModule.ModuleInfo.xmlElement;
                if (moduleXml != null)
                {
                    // Translation looks for a child of the module's XML element named after the
                    // control's class name.
                    XmlElement controlXml = moduleXml.SelectSingleNode(control.GetType().Name) as XmlElement;
                    TranslateExtendersUi.TranslateFormContents(control, controlXml, false);
                }

                // Settings that belong to another owner are shown read-only.
                if (settingsType != SettingsType.DatabaseSettingsElementOptions
                    && settingsType != SettingsType.FileSettingsElementOptions
                    && element != option.SettingsOwnerNode)
                    control.Enabled = false;

                // Any exception while loading replaces the control with an ExceptionControl that
                // shows the message and stack trace.
                try
                {
                    // Group-level types read option.Settings at SettingsArrayIndex; element-option
                    // types read the first entry of option.ElementSettings.
                    IAutoGRAPHSettings settings;
                    // a group's pages: the options tree names their kinds CommonSettings/IndividualSettings (035 getOptionsTree)
                    if (settingsType == SettingsType.DatabaseSettingsElement || settingsType == SettingsType.FileSettingsElement
                        || settingsType == SettingsType.CommonSettings || settingsType == SettingsType.IndividualSettings)
                        settings = option.Settings[option.SettingsArrayIndex];
                    else
                        settings = option.ElementSettings[0];

                    Type settingsClass = settings?.GetType();
                    // CurrentSettings is passed on only if it has the same class as the new
                    // settings; otherwise it is cleared so GetSettings receives null instead of a
                    // mismatched object.
                    if (CurrentSettings?.GetType() != settingsClass)
                        CurrentSettings = null;

                    control.GetSettings(((InstalledModule)option.iModule).GetShellProvider(SelectedElementType), settings, SelectedElementType, element.ID, CurrentSettings);
                    // Binding the control's binding source to the settings object ties the
                    // control's fields to that object.
                    control.bs.DataSource = settings;
                    control.Dock = DockStyle.Fill;
                    control.RightToLeft = RightToLeft;

                    // activationParameter is set by activatePage when a page was selected before
                    // it was loaded.
                    if (activationParameter != null)
                        control.OnActivate(activationParameter);

                    tabPage.Controls.Add(control);
                }
                catch (Exception ex)
                {
                    // The failed control is disposed and unlinked from the pair, so BuildTabPages
                    // later sees a null Control for this page.
                    control.Dispose();
                    pair.Control = null;
                    tabPage.Controls.Remove(control);

                    ExceptionControl exceptionControl = new ExceptionControl();
                    TranslateExtendersUi.TranslateForm(exceptionControl);
                    exceptionControl.messageMemo.Text = ex.Message;
                    exceptionControl.stackTraceMemo.Text = ex.StackTrace;
                    exceptionControl.Dock = DockStyle.Fill;
                    exceptionControl.RightToLeft = RightToLeft;
                    tabPage.Controls.Add(exceptionControl);
                }
            }

            // Cleared on every call, whether or not a page was loaded, so a stored parameter is
            // applied at most once.
            activationParameter = null;
        }

        /// <inheritdoc />
        public override void activatePage(int index, object parameters)
        {
            // Out-of-range indexes are ignored.
            if (index < 0 || index >= moduleTabs.TabPages.Count)
                return;

            // Get the tabPage.
            XtraTabPage tabPage = moduleTabs.TabPages[index];
            ModuleControl control = ((ControlSettingsPair)tabPage.Tag).Control;

            // Activate the tab page if it is already loaded.
            if (tabPage.Controls.Count > 0)
                control?.OnActivate(parameters);

            // Select the tab page.
            if (moduleTabs.SelectedTabPage != tabPage)
            {
                // For a page that has not been loaded, the parameters are kept for
                // LoadSettingsIntoTab to pass to OnActivate; if that page is already selected
                // nothing is stored.
                if (tabPage.Controls.Count == 0)
                    activationParameter = parameters;

                moduleTabs.SelectedTabPage = tabPage;
            }
        }

        /// <summary>
        /// A null serial number is always allowed. Each installed module implementing
        /// IDeviceDataBase is asked for security info for the number, and the smallest result by
        /// CompareTo is kept; without any result the number is allowed, otherwise its showSecurity
        /// flag decides.
        /// </summary>
        public override bool canSetSerialNumber(int? serialNumber)
        {
            if (!serialNumber.HasValue)
                return true;

            ServerSecurityInfo securityInfo = null;
            foreach (var module in from x in AppBootstrap.AppSettings.installedModules where x.Module as IDeviceDataBase != null select (IDeviceDataBase)x.Module)
            {
                var tmpSecurityInfo = module.GetSecurityInfo(serialNumber.Value);
                // The kept value is replaced whenever it compares greater than the new one, so the
                // minimum wins.
                if (securityInfo == null || securityInfo.CompareTo(tmpSecurityInfo) > 0)
                    securityInfo = tmpSecurityInfo;
            }

            if (securityInfo == null)
                return true;

            return securityInfo.showSecurity;
        }

        /// <summary>
        /// Only element nodes have a number; groups are skipped.
        /// </summary>
        private void LoadElementNumber(ElementTreeViewNode node)
        {
            if (node.Type != GroupNodeType.Element)
                return;

            var treeViewRegistryProperty = new RegistryProperty("");
            // GetProps fills the registry property for this element; a value that is not a string
            // gives null.
            AppBootstrap.AppSettings.GetProps(SelectedElementType, node.ID, SelectedElementType, false, treeViewRegistryProperty, default(DateTime));
            string text = treeViewRegistryProperty.value as string;
            // The number is assigned only when it differs from the current one.
            if (node.Number != text)
                node.Number = text;
        }

        public override void propsModified(bool registerPropertyIsShown = false)
        {
            // SkipRefresh is set even while data is loading; the focused node's settings are saved
            // only when not loading.
            SkipRefresh = true;
            if (!IsLoadingData)
                SaveNodeSettings(elementTree.FocusedNode, false, registerPropertyIsShown);
        }

    }
}
