/*
 * Rebuilds the settings tabs for the focused element and options node. It asks the node's
 * installed module for its settings controls, turns them into tab pages, and shows either those
 * pages or a label saying why there are none. A control is placed on its page only when
 * BindSelectedControl runs for the selected page, which loads the page's settings and XML text and
 * swaps a control that throws for an error view. activatePage passes parameters to a page's
 * control, or keeps them in clipboardData for the next bind. The form also checks serial numbers
 * against device modules' security info and reapplies node settings when properties change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using GarraTix;
using GarraTix.UI;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;
using DevExpress.XtraTab;

namespace ZennoDor.UI
{
    partial class ElementsForm
    {
        /// <summary>
        /// Device nodes get a second set of controls, fetched with the paired settings type. The
        /// old pages and their controls are disposed before the new pages are built.
        /// </summary>
        void RebuildTabPages(ElementTreeViewNode elementNode, OptionsTreeViewNode optionsNode, object settings, object settings2,
            SortedDictionary<string, ServerSecurityInfo> securityInfos)
        {
            ModuleControl[] controls = null;
            ModuleControl[] controls2 = null;
            var primaryControls = new List<ModuleControl>();
            var secondaryControls = new List<ModuleControl>();

            SettingsType settingsType = optionsNode != null ? (SettingsType)optionsNode.Type : default(SettingsType);
            // Common pairs with Common2, and every other type pairs with Individual2. That
            // includes the default type used when optionsNode is null.
            SettingsType secondType = settingsType == SettingsType.Common ? SettingsType.Common2 : SettingsType.Individual2;

            InstalledModule module = optionsNode != null ? (InstalledModule)optionsNode.iModule : null;

            if (module != null)
            {
                controls = ((IAutoGRAPHModule)module.Module).GetModuleControls(module.GetShellProvider(ElementType),
                    settingsType, ElementType, GlobalSettings.moduleControlsFlags, module.CommonSettings, module.IndividualSettings, settings, settings2);

                if (controls != null)
                    primaryControls.AddRange(controls);

                if (elementNode != null && elementNode.Type == GroupNodeType.Device)
                {
                    controls2 = ((IAutoGRAPHModule)module.Module).GetModuleControls(module.GetShellProvider(ElementType),
                        secondType, ElementType, GlobalSettings.moduleControlsFlags, module.CommonSettings, module.IndividualSettings, settings, settings2);

                    if (controls2 != null)
                        secondaryControls.AddRange(controls2);
                }
            }

            settingsTabs.BeginUpdate();

            // The handlers are detached so that clearing and selecting pages below does not run
            // OptionsTabChanged or OptionsTabChanging. They are reattached just before EndUpdate.
            settingsTabs.SelectedPageChanged -= OptionsTabChanged;
            settingsTabs.SelectedPageChanging -= OptionsTabChanging;

            // Each page's Tag is cast to ModuleBinding. Its control is disposed and unlinked
            // before the page itself is disposed.
            foreach (XtraTabPage page in settingsTabs.TabPages)
            {
                var control = ((global::ModuleBinding)page.Tag).Control;
                control?.Dispose();
                ((global::ModuleBinding)page.Tag).Control = null;
                page.Controls.Remove(control);
            }

            // The pages are copied to an array before Clear so they can still be disposed once
            // they have left the collection.
            var oldPages = settingsTabs.TabPages.Cast<XtraTabPage>().ToArray();
            settingsTabs.TabPages.Clear();
            foreach (var oldPage in oldPages)
                oldPage.Dispose();

            int count = primaryControls.Count + secondaryControls.Count;
            var tabPages = new List<XtraTabPage>(count);

            // Primary pages are added first, so the secondary tabs always follow them.
            if (module != null && count > 0)
            {
                tabPages.AddRange(CreateTabPages(primaryControls, module, securityInfos, settingsType,
                    optionsNode.SettingsGroupIndex, optionsNode.ElementSettingsGroupIndex));
                tabPages.AddRange(CreateTabPages(secondaryControls, module, securityInfos, secondType,
                    optionsNode.SettingsGroupIndex, optionsNode.ElementSettingsGroupIndex));
            }

            // Pages are added only if at least one passes IsTabPageVisible. Otherwise no page is
            // added and the label is shown instead.
            if (tabPages.Any(DelegateCache.Instance.IsTabPageVisible))
            {
                settingsTabs.TabPages.AddRange(tabPages.ToArray());

                // optionsNode is non-null here, because pages exist only when module came from it.
                // The stored index is clamped: 5 with three pages selects 2, and -1 selects 0.
                int index = optionsNode.TabIndex;

                if (index < 0)
                    index = 0;
                else if (index >= settingsTabs.TabPages.Count)
                    index = settingsTabs.TabPages.Count - 1;

                settingsTabs.SelectedTabPageIndex = index;
                settingsTabs.Visible = true;

                // Only the selected page gets its control now. Other pages wait until
                // BindSelectedControl runs while they are selected.
                BindSelectedControl();

                noPagesLabel.Visible = false;
            }
            else
            {
                // Matching controls from both sets are counted with the DelegateCache predicates.
                // Any match chooses str_NotAllowed over str_NoOptions.
                int hiddenCount = 0;

                if (controls != null)
                    hiddenCount += controls.Count(DelegateCache.Instance.HasModuleControl);

                if (controls2 != null)
                    hiddenCount += controls2.Count(DelegateCache.Instance.IsModuleControlPresent);

                noPagesLabel.Text = hiddenCount > 0
                    ? ZennoDor.Classes.GlobalSettings.CommonFields.str_NotAllowed
                    : ZennoDor.Classes.GlobalSettings.CommonFields.str_NoOptions;
                noPagesLabel.Visible = true;
                settingsTabs.Visible = false;
            }

            settingsTabs.SelectedPageChanged += OptionsTabChanged;
            settingsTabs.SelectedPageChanging += OptionsTabChanging;
            settingsTabs.EndUpdate();

            // Records which element and options node the current tabs were built for. Guid.Empty
            // and -1 mean none.
            selectedElementId = elementNode != null ? elementNode.ID : Guid.Empty;
            lastOptionsNodeId = optionsNode != null ? optionsNode.ID : -1;

            // The height goes up by one and back, leaving the size unchanged while the control
            // goes through a resize.
            settingsTabs.Height++;
            settingsTabs.Height--;
        }

        /// <summary>
        /// Wraps the inputs in a TabPageEnumerator. The pages come from enumerating it, which
        /// AddRange in RebuildTabPages does.
        /// </summary>
        IEnumerable<XtraTabPage> CreateTabPages(IEnumerable<ModuleControl> controls, InstalledModule module,
            SortedDictionary<string, ServerSecurityInfo> securityInfos, SettingsType settingsType, int settingsGroupIndex, int groupFilter)
        {
            return new TabPageEnumerator(-2)
            {
                Form = this,
                Controls = controls,
                InstalledModule = module,
                SecurityInfos = securityInfos,
                SettingsType = settingsType,
                SettingsGroupIndex = settingsGroupIndex,
                GroupFilter = groupFilter
            };
        }

        /// <summary>
        /// Binds only when the selected page has no child controls yet, so a page that is already
        /// bound is left alone. clipboardData is cleared on exit, except when either tree's focused
        /// record is not of the expected node type.
        /// </summary>
        void BindSelectedControl()
        {
            var page = settingsTabs.SelectedTabPage;

            if (page != null && page.Controls.Count == 0)
            {
                var elementNode = elementTree.GetDataRecordByNode(elementTree.FocusedNode) as ElementTreeViewNode;
                if (elementNode == null)
                    return;

                var optionsNode = optionsTree.GetDataRecordByNode(optionsTree.FocusedNode) as OptionsTreeViewNode;
                if (optionsNode == null)
                    return;

                var control = ((global::ModuleBinding)page.Tag).Control;
                var settingsType = ((global::ModuleBinding)page.Tag).Config;

                elementNode.copySettings();

                var moduleXml = optionsNode.iModule.ModuleInfo.xmlElement;

                if (moduleXml != null)
                {
                    // The module's XML is searched for a node named after the control's type, and
                    // that node is applied to the control.
                    var controlXml = moduleXml.SelectSingleNode(control.GetType().Name) as XmlElement;
                    TranslateExtendersUi.ApplyFormXml((ContainerControl)control, controlXml, false);
                }

                // Primary pages are shown disabled when the focused element is not the node's
                // settings owner. Common2 and Individual2 pages stay enabled.
                if (settingsType != SettingsType.Common2 && settingsType != SettingsType.Individual2 &&
                    elementNode != optionsNode.SettingsOwnerNode)
                {
                    control.Enabled = false;
                }

                try
                {
                    // Common and Individual read Settings at SettingsArrayIndex. The paired types
                    // read ElementSettings[0].
                    IAutoGRAPHSettings nodeSettings = settingsType == SettingsType.Common || settingsType == SettingsType.Individual
                        ? optionsNode.Settings[optionsNode.SettingsArrayIndex]
                        : optionsNode.ElementSettings[0];

                    object currentSettings = nodeSettings;

                    // cachedSettings is dropped when its type differs from the current settings,
                    // so GetSettings receives either a cache of the same type or null.
                    if (cachedSettings?.GetType() != currentSettings?.GetType())
                        cachedSettings = null;

                    control.GetSettings(((InstalledModule)optionsNode.iModule).GetShellProvider(ElementType), currentSettings,
                        ElementType, elementNode.ID, cachedSettings);

                    control.bs.DataSource = currentSettings;
                    control.Dock = DockStyle.Fill;
                    control.RightToLeft = this.RightToLeft;

                    // Parameters that activatePage stored for a page not yet bound are delivered
                    // here.
                    if (clipboardData != null)
                        control.OnActivate(clipboardData);

                    page.Controls.Add(control);
                }
                catch (Exception ex)
                {
                    // The failed control is disposed and unlinked, and an ExceptionControl showing
                    // the message and stack trace fills the page. Because it counts as a child,
                    // the page is not bound again.
                    control.Dispose();
                    ((global::ModuleBinding)page.Tag).Control = null;
                    page.Controls.Remove(control);

                    var exceptionControl = new ExceptionControl();
                    TranslateExtendersUi.TranslateForm(exceptionControl);
                    exceptionControl.MessageMemo.Text = ex.Message;
                    exceptionControl.DetailsMemo.Text = ex.StackTrace;
                    exceptionControl.Dock = DockStyle.Fill;
                    exceptionControl.RightToLeft = this.RightToLeft;

                    page.Controls.Add(exceptionControl);
                }
            }

            clipboardData = null;
        }

        /// <summary>
        /// Indexes out of range are ignored. A bound page gets the parameters at once. For an
        /// unbound page they are kept in clipboardData for BindSelectedControl to pass on, and are
        /// not sent if the page is already selected.
        /// </summary>
        public override void activatePage(int index, object parameters)
        {
            if (index < 0 || index >= settingsTabs.TabPages.Count)
                return;

            var page = settingsTabs.TabPages[index];
            var control = ((global::ModuleBinding)page.Tag).Control;

            if (page.Controls.Count > 0)
                control?.OnActivate(parameters);

            if (settingsTabs.SelectedTabPage != page)
            {
                if (page.Controls.Count == 0)
                    clipboardData = parameters;

                settingsTabs.SelectedTabPage = page;
            }
        }

        /// <summary>
        /// A null serial is always allowed. Across device modules, the info that compares lowest is
        /// kept: if A.CompareTo(B) &gt; 0, B replaces A. The result is that info's showSecurity, or
        /// true when there are no device modules.
        /// </summary>
        public override bool canSetSerialNumber(int? serialNumber)
        {
            if (serialNumber == null)
                return true;

            ServerSecurityInfo lowest = null;

            foreach (var mod in global::AppBootstrap.Settings.installedModules.Where(DelegateCache.Instance.IsDeviceModule))
            {
                var current = ((IDeviceDataBase)mod.Module).GetSecurityInfo(serialNumber.Value);

                if (lowest == null || lowest.CompareTo(current) > 0)
                    lowest = current;
            }

            return lowest == null || lowest.showSecurity;
        }

        /// <summary>
        /// Marks the form as initialized. It then reapplies the focused element's settings, unless
        /// a refresh is pending.
        /// </summary>
        public override void propsModified(bool registerPropertyIsShown = false)
        {
            isInitialized = true;

            if (!hasPendingRefresh)
            {
                ApplyNodeSettings(elementTree.FocusedNode, false, registerPropertyIsShown);
            }
        }
    }
}
