/*
 * Loads the parameter or group focused in parametersTree into the property sheet, which is the
 * only work the single method here does. Change handlers are detached while editor values are
 * written and reattached afterwards, so filling the editors does not write back into the model.
 * The method then sets layout visibility, tree column and button editability, and control
 * enablement. Enablement follows the parameter's list kind, whether it is designer-made and
 * whether it is a required name. Finally each settings binding source gets either the parameter's
 * settings or a fresh placeholder, and each settings tab page is shown or hidden to match.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Classes;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTab;
using DryIoc;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl
    {
        private void BindNodeSettings()
        {
            SelectedGroupMatcher matcher = new SelectedGroupMatcher();
            // A missing or hidden focused node counts as no selection. The cast throws if a
            // visible node's Tag is not a DeviceParametersGroup.
            DeviceParametersGroup prmsGroup = parametersTree.FocusedNode is null || !parametersTree.FocusedNode.Visible ? null : (DeviceParametersGroup)parametersTree.FocusedNode.Tag;
            matcher.Group = prmsGroup;
            // A DeviceParameter is a kind of group, so prmMode implies designMode: a parameter
            // fills both sections, and a plain group fills only the name and color section.
            DeviceParameter prm = prmsGroup as DeviceParameter;
            matcher.Parameter = prm;
            bool designMode = prmsGroup != null;
            bool prmMode = prm != null;

            // Handlers come off before any EditValue is assigned below and go back on only after
            // all assignments. Otherwise each assignment would raise its change handler as if the
            // user had edited the selected item.
            lookUpEdit1.EditValueChanged -= OnReturnTypeChanged;
            UnitCaptionEdit.EditValueChanged -= OnUnitCaptionChanged;
            imageComboBoxEdit1.EditValueChanged -= OnKindChanged;
            lookUpEdit10.EditValueChanged -= OnPackageUpdateChanged;
            comboBoxEdit6.EditValueChanged -= OnFormatChanged;
            columnWidthEdit.EditValueChanged -= OnColumnWidthChanged;
            alignmentEdit.EditValueChanged -= OnAlignmentChanged;
            lookUpEdit3.EditValueChanged -= OnRowEditChanged;
            OrdinateCaptionEdit.EditValueChanged -= OnOrdinateCaptionChanged;
            nameEdit.Validating -= OnGroupNameValidating;
            colorEdit.EditValueChanged -= OnGraphColorChanged;
            lineThicknessEdit.EditValueChanged -= OnLineThicknessChanged;
            lookUpEdit4.EditValueChanged -= OnTotalValueTypeChanged;

            if (designMode)
            {
                // The name becomes read-only when any child node satisfies the matcher's
                // IsNodeInSelectedGroup test against this group or parameter.
                nameEdit.ReadOnly = parametersTree.FocusedNode.Nodes.Any(matcher.IsNodeInSelectedGroup);
                nameEdit.EditValue = prmsGroup.name;
                colorEdit.EditValue = prmsGroup.graphColor;
            }
            else
            {
                nameEdit.EditValue = null;
                colorEdit.EditValue = null;
            }

            if (prmMode)
            {
                lookUpEdit1.EditValue = prm.returnType;
                UnitCaptionEdit.EditValue = prm.unit.get(string.Empty, GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale);
                imageComboBoxEdit1.EditValue = prm.kind;
                lookUpEdit10.EditValue = prm.packageUpdate;
                comboBoxEdit6.EditValue = prm.format;
                columnWidthEdit.EditValue = prm.columnWidth;
                alignmentEdit.EditValue = prm.hAlignment;
                lookUpEdit3.EditValue = prm.row;
                OrdinateCaptionEdit.EditValue = prm.ordinate.get(string.Empty, GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale);
                lineThicknessEdit.EditValue = prm.lineThickness;
                lookUpEdit4.EditValue = prm.totalValueType;
                // Format items depend on the return type, so they are rebuilt here after the
                // return type editor is set. Without a parameter, the list is cleared.
                FillFormatItems(prm.returnType);
            }
            else
            {
                lookUpEdit1.EditValue = null;
                UnitCaptionEdit.EditValue = null;
                imageComboBoxEdit1.EditValue = null;
                lookUpEdit10.EditValue = null;
                comboBoxEdit6.EditValue = null;
                columnWidthEdit.EditValue = null;
                alignmentEdit.EditValue = null;
                lookUpEdit3.EditValue = null;
                OrdinateCaptionEdit.EditValue = null;
                lineThicknessEdit.EditValue = null;
                lookUpEdit4.EditValue = null;
                ClearFormatItems();
            }

            lookUpEdit1.EditValueChanged += OnReturnTypeChanged;
            UnitCaptionEdit.EditValueChanged += OnUnitCaptionChanged;
            imageComboBoxEdit1.EditValueChanged += OnKindChanged;
            lookUpEdit10.EditValueChanged += OnPackageUpdateChanged;
            comboBoxEdit6.EditValueChanged += OnFormatChanged;
            columnWidthEdit.EditValueChanged += OnColumnWidthChanged;
            alignmentEdit.EditValueChanged += OnAlignmentChanged;
            lookUpEdit3.EditValueChanged += OnRowEditChanged;
            OrdinateCaptionEdit.EditValueChanged += OnOrdinateCaptionChanged;
            nameEdit.Validating += OnGroupNameValidating;
            colorEdit.EditValueChanged += OnGraphColorChanged;
            lineThicknessEdit.EditValueChanged += OnLineThicknessChanged;
            lookUpEdit4.EditValueChanged += OnTotalValueTypeChanged;

            // The update block batches the visibility changes so the layout recalculates once.
            // Item 14 shows only for a group that is not a parameter, item 3 for any group, and
            // the rest only for a parameter.
            layoutGroup1.BeginUpdate();
            layoutItem14.Visibility = designMode && !prmMode ? LayoutVisibility.Always : LayoutVisibility.Never;
            layoutItem3.Visibility = designMode ? LayoutVisibility.Always : LayoutVisibility.Never;
            layoutGroup4.Visibility = layoutItem13.Visibility = layoutItem2.Visibility = layoutItem12.Visibility = layoutItem20.Visibility = layoutItem8.Visibility = layoutItem5.Visibility = layoutItem6.Visibility = layoutItem1.Visibility = layoutItem7.Visibility = layoutItem4.Visibility = prmMode ? LayoutVisibility.Always : LayoutVisibility.Never;
            layoutGroup1.EndUpdate();

            // deviceSettings stays null for a plain group or no selection, which later selects the
            // placeholder branch for every settings binding source.
            TotalSettings deviceSettings = prmMode ? prm.settings : null;
            bool inDesignerList = false;
            bool hasCursors;
            bool hasDifference;
            bool b1;
            bool b2;
            if (prmMode)
            {
                hasCursors = prm.list == DevPrmsType.dos_cursors;
                hasDifference = prm.list == DevPrmsType.dos_multiple;
                // b1 is true unless the parameter was made by the designer. b2 is true when its
                // name is one of the synchronizer's required names. Without a parameter, both
                // default to the fully editable case.
                b1 = !prm.byDesigner;
                b2 = DeviceDataHandlerSynchronizer.requiredPrmNames.Contains(prm.name);
                if (prm.byDesigner)
                {
                    // Only designer-made parameters are looked up in the designer list; otherwise
                    // inDesignerList stays false.
                    inDesignerList = Synchronizer.designerParamsList.Exists(matcher.IsDesignerParamInSelectedGroup);
                }
            }
            else
            {
                hasCursors = hasDifference = false;
                b1 = true;
                b2 = false;
            }

            // The tree and all buttons are reset to editable and visible first, because an earlier
            // selection may have hidden or locked them and the branches below only take
            // permissions away.
            parametersTree.OptionsBehavior.Editable = true;
            parametersTree.OptionsBehavior.ReadOnly = false;
            foreach (EditorButton button in repositoryButtonEdit3.Buttons)
            {
                button.Visible = true;
            }
            // b2 is tested before b1, so a required parameter made by the designer still gets this
            // partial lock. Caption, expression and alias stay editable, and button index 3 is
            // hidden.
            if (b2)
            {
                captionColumn.OptionsColumn.ReadOnly = false;
                nameColumn.OptionsColumn.ReadOnly = typeColumn.OptionsColumn.ReadOnly = listColumn.OptionsColumn.ReadOnly = true;
                expressionColumn.OptionsColumn.ReadOnly = aliasColumn.OptionsColumn.ReadOnly = false;
                repositoryButtonEdit3.Buttons[3].Visible = false;
            }
            else if (!b1)
            {
                captionColumn.OptionsColumn.ReadOnly = nameColumn.OptionsColumn.ReadOnly = expressionColumn.OptionsColumn.ReadOnly = typeColumn.OptionsColumn.ReadOnly = listColumn.OptionsColumn.ReadOnly = aliasColumn.OptionsColumn.ReadOnly = true;
                foreach (EditorButton button in repositoryButtonEdit3.Buttons)
                {
                    button.Visible = false;
                }
            }
            else
            {
                captionColumn.OptionsColumn.ReadOnly = nameColumn.OptionsColumn.ReadOnly = expressionColumn.OptionsColumn.ReadOnly = typeColumn.OptionsColumn.ReadOnly = listColumn.OptionsColumn.ReadOnly = aliasColumn.OptionsColumn.ReadOnly = false;
                // For a group whose child nodes include a parameter passing IsParameterMatch,
                // button index 3 is hidden even though the columns stay editable.
                if (designMode && !prmMode)
                {
                    if (parametersTree.FocusedNode.Nodes.Select(DelegateCache.NodeSelectors.GetNodeParameter).Any(DelegateCache.NodeSelectors.IsParameterMatch))
                    {
                        repositoryButtonEdit3.Buttons[3].Visible = false;
                    }
                }
            }

            // The return type can change only for an editable, non-required parameter that is not
            // a virtual datum. Example: b1 true, b2 false, type virtual_datum gives false.
            layoutItem13.Enabled = lookUpEdit1.Enabled = b1 && !b2 && prmMode && prm.type != DeviceParameterType.virtual_datum;
            layoutItem2.Enabled = UnitCaptionEdit.Enabled = b1 && !b2;
            // With no parameter, the prm.name test is skipped by short-circuit, so a plain group's
            // color depends on b1 alone.
            layoutItem3.Enabled = colorEdit.Enabled = b1 && (!prmMode || prm.name != "#t");
            // hasDifference is false unless a parameter is selected, so prm is never null when its
            // name is checked here. Example: a dos_multiple parameter named "#t" gives false.
            layoutItem7.Enabled = OrdinateCaptionEdit.Enabled = layoutItem4.Enabled = lineThicknessEdit.Enabled = hasDifference && b1 && (!prmMode || prm.name != "#t");
            checkEdit8.Enabled = b1;
            labelControl12.Enabled = valueOrReestrPopupContainer2.Enabled = labelControl11.Enabled = valueOrReestrPopupContainer1.Enabled = checkEdit8.Enabled && checkEdit8.Checked;
            panelControl20.Enabled = b1;
            panelControl17.Enabled = b1;
            // Example: a designer-made parameter (b1 false) that is in the designer list gives
            // false. hasDifference true implies a parameter, so prm.name is safe to read.
            labelControl15.Enabled = spinEdit8.Enabled = labelControl65.Enabled = (b1 || !inDesignerList) && (!hasDifference || prm.name != "#AG");
            labelControl30.Enabled = lookUpEdit7.Enabled = panelControl11.Enabled = gridControl2.Enabled = b1;
            gridControl3.Enabled = b1 || !inDesignerList;
            panelControl26.Enabled = b1;
            RefreshUnitControls();
            RefreshOrdinateControls();
            panelControl23.Enabled = b1;
            RefreshTripControls();
            panelControl25.Enabled = b1;
            // These three controls show only when the settings are ModifiableSettings; with no
            // settings the `is` test is false.
            if (deviceSettings is ModifiableSettings)
            {
                checkEdit33.Visible = labelControl63.Visible = textEdit11.Visible = true;
            }
            else
            {
                checkEdit33.Visible = labelControl63.Visible = textEdit11.Visible = false;
            }
            panelControl16.Enabled = panelControl29.Enabled = labelControl53.Enabled = buttonEdit18.Enabled = LeftPanel.Enabled = panelControl30.Enabled = DetailsPanel.Enabled = labelControl52.Enabled = buttonEdit17.Enabled = labelControl21.Enabled = buttonEdit4.Enabled = panelControl31.Enabled = panelControl32.Enabled = labelControl47.Enabled = buttonEdit13.Enabled = panelControl34.Enabled = panelControl35.Enabled = b1;
            layoutItem12.Enabled = imageComboBoxEdit1.Enabled = lookUpEdit10.Enabled = hasDifference && b1 && !b2;
            lookUpEdit3.Enabled = hasDifference | hasCursors;
            checkEdit9.Enabled = hasDifference;
            gridControl1.Enabled = checkEdit9.Enabled && checkEdit9.Checked;
            labelControl13.Enabled = hasDifference;
            comboBoxEdit1.Enabled = hasDifference;
            labelControl39.Enabled = hasCursors;
            lookUpEdit4.Enabled = hasCursors;

            if (deviceSettings != null)
            {
                // The three grid array entries take their rows from the settings, and the grid
                // refreshes to show them. With no settings, the current values stay as they are.
                AddToTotalMode = deviceSettings.addToTrip;
                SecondaryAddToTotal = deviceSettings.addToFinal;
                addGridControlArray[0].Row = deviceSettings.firstValRow;
                addGridControlArray[1].Row = deviceSettings.lastValRow;
                addGridControlArray[2].Row = deviceSettings.diffValRow;
                gridControl1.RefreshDataSource();
            }
            // Pages are collected into hidden and visible lists and applied together below, inside
            // one tab control update.
            List<XtraTabPage> hiddenPages = new List<XtraTabPage>(xtraTabControl3.TabPages.Count);
            List<XtraTabPage> visiblePages = new List<XtraTabPage>(xtraTabControl3.TabPages.Count);
            if (deviceSettings != null)
            {
                TotalsBindingSource.DataSource = deviceSettings;
                TotalsBindingSource.ResetBindings(false);
                visiblePages.Add(xtraTabPage6);
            }
            else
            {
                // A placeholder instance keeps the bound controls on an object of the expected
                // type instead of the previous selection's settings.
                TotalsBindingSource.DataSource = new TotalSettings();
                hiddenPages.Add(xtraTabPage6);
            }
            DisplaySettings displaySettings = deviceSettings as DisplaySettings;
            if (displaySettings != null)
            {
                bindingSource.DataSource = deviceSettings;
                bindingSource.ResetBindings(false);
                // A null Strips list is replaced on the model itself, so the stripes grid binds to
                // a list that stays with the settings.
                if (displaySettings.Strips is null)
                {
                    displaySettings.Strips = new List<DisplaySettingsStripe>();
                }
                bindingSource10.DataSource = displaySettings.Strips;
                bindingSource10.ResetBindings(false);
                visiblePages.Add(xtraTabPage7);
            }
            else
            {
                bindingSource.DataSource = new DisplaySettings { Strips = new List<DisplaySettingsStripe>() };
                bindingSource10.DataSource = (bindingSource.DataSource as DisplaySettings).Strips;
                hiddenPages.Add(xtraTabPage7);
            }
            // limitation and zeroize carry values from the real settings into the placeholders
            // below. Example: settings that are AccumulableSettings but not ModifiableSettings,
            // with limitation true, leave a placeholder ModifiableSettings with limitation true
            // and zeroize false.
            bool limitation = false;
            bool zeroize = false;
            ModifiableSettings modifiableSettings = deviceSettings as ModifiableSettings;
            if (modifiableSettings != null)
            {
                limitation = modifiableSettings.limitation;
                zeroize = modifiableSettings.zeroize;
            }
            AccumulableSettings accumulableSettings = deviceSettings as AccumulableSettings;
            if (accumulableSettings != null)
            {
                bindingSource6.DataSource = deviceSettings;
                // The old bindings are cleared before new ones are added, because rebinding a
                // control property that is already bound would conflict. The same editor property
                // is bound on each of the three controls.
                checkEdit4.DataBindings.Clear();
                checkEdit4.DataBindings.Add(new Binding(global::ResourceStrings.DecryptString("", 60134), bindingSource6, global::ResourceStrings.DecryptString("", 60984), true));
                textEdit2.DataBindings.Clear();
                textEdit2.DataBindings.Add(new Binding(global::ResourceStrings.DecryptString("", 60134), bindingSource6, global::ResourceStrings.DecryptString("", 59596), true));
                textEdit2.Properties.Mask.MaskType = MaskType.Numeric;
                textEdit1.DataBindings.Clear();
                textEdit1.DataBindings.Add(new Binding(global::ResourceStrings.DecryptString("", 60134), bindingSource6, global::ResourceStrings.DecryptString("", 63356), true));
                textEdit1.Properties.Mask.MaskType = MaskType.Numeric;
                bindingSource6.ResetBindings(false);
                visiblePages.AddRange(new[] { xtraTabPage8, xtraTabPage17 });
                // AccumulableSettings' own limitation overrides the value taken from
                // ModifiableSettings above.
                limitation = accumulableSettings.limitation;
            }
            else
            {
                bindingSource6.DataSource = new AccumulableSettings { limitation = limitation };
                hiddenPages.AddRange(new[] { xtraTabPage8, xtraTabPage17 });
            }
            if (deviceSettings is DifferentialSettings)
            {
                bindingSource9.DataSource = deviceSettings;
                bindingSource9.ResetBindings(false);
                visiblePages.Add(xtraTabPage9);
            }
            else
            {
                bindingSource9.DataSource = new DifferentialSettings();
                hiddenPages.Add(xtraTabPage9);
            }
            if (deviceSettings is SpecificSettings)
            {
                bindingSource3.DataSource = deviceSettings;
                bindingSource3.ResetBindings(false);
                visiblePages.Add(xtraTabPage10);
            }
            else
            {
                bindingSource3.DataSource = new SpecificSettings();
                hiddenPages.Add(xtraTabPage10);
            }
            SwitchSettings switchSettings = deviceSettings as SwitchSettings;
            if (switchSettings != null)
            {
                bindingSource2.DataSource = deviceSettings;
                bindingSource2.ResetBindings(false);
                // The on-status and off-status sources bind to the switch settings' own members,
                // so grid edits go straight into the model.
                SwitchesBindingSource.DataSource = switchSettings.onStatuses;
                SwitchesBindingSource.ResetBindings(false);
                ExtraBindingSource.DataSource = switchSettings.offStatus;
                ExtraBindingSource.ResetBindings(false);
                visiblePages.AddRange(new[] { xtraTabPage11, xtraTabPage12 });
            }
            else
            {
                bindingSource2.DataSource = new SwitchSettings();
                SwitchesBindingSource.DataSource = ((SwitchSettings)bindingSource2.DataSource).onStatuses;
                ExtraBindingSource.DataSource = ((SwitchSettings)bindingSource2.DataSource).offStatus;
                hiddenPages.AddRange(new[] { xtraTabPage11, xtraTabPage12 });
            }
            // This branch runs after the accumulable one, so if the settings are both types, the
            // three editors end up bound to bindingSource1 with masks turned off.
            if (deviceSettings is ModifiableSettings)
            {
                bindingSource1.DataSource = deviceSettings;
                checkEdit4.DataBindings.Clear();
                checkEdit4.DataBindings.Add(new Binding(global::ResourceStrings.DecryptString("", 60134), bindingSource1, global::ResourceStrings.DecryptString("", 60984), true));
                textEdit2.DataBindings.Clear();
                textEdit2.DataBindings.Add(new Binding(global::ResourceStrings.DecryptString("", 60134), bindingSource1, global::ResourceStrings.DecryptString("", 62657), true));
                textEdit2.Properties.Mask.MaskType = MaskType.None;
                textEdit1.DataBindings.Clear();
                textEdit1.DataBindings.Add(new Binding(global::ResourceStrings.DecryptString("", 60134), bindingSource1, global::ResourceStrings.DecryptString("", 58395), true));
                textEdit1.Properties.Mask.MaskType = MaskType.None;
                bindingSource1.ResetBindings(false);
                // xtraTabPage17 is listed by both the accumulable and modifiable branches. Because
                // visible pages are applied after hidden ones, it shows if either branch lists it
                // as visible.
                visiblePages.AddRange(new[] { xtraTabPage13, xtraTabPage14, xtraTabPage15, xtraTabPage16, xtraTabPage17, xtraTabPage18 });
            }
            else
            {
                bindingSource1.DataSource = new ModifiableSettings { zeroize = zeroize, limitation = limitation };
                hiddenPages.AddRange(new[] { xtraTabPage13, xtraTabPage14, xtraTabPage15, xtraTabPage16, xtraTabPage17, xtraTabPage18 });
            }

            xtraTabControl3.BeginUpdate();
            // The handler is detached while pages are hidden, because hiding the selected page can
            // change the selection and raise the event.
            xtraTabControl3.SelectedPageChanged -= OnSelectedPageChanged;
            foreach (XtraTabPage page in hiddenPages)
            {
                page.PageVisible = false;
            }
            foreach (XtraTabPage page in visiblePages)
            {
                page.PageVisible = true;
            }
            // Selection goes back to templatesTab only when that page is still visible after this
            // update.
            if (templatesTab != null)
            {
                if (templatesTab.PageVisible)
                {
                    xtraTabControl3.SelectedTabPage = templatesTab;
                }
            }
            xtraTabControl3.SelectedPageChanged += OnSelectedPageChanged;
            xtraTabControl3.EndUpdate();
            // The page state refreshes once, after the tab changes end and the handler is back on.
            RefreshPageState();
        }
    }
}
