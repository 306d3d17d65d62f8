/*
 * Loads the tree node the user has focused into the property editor and its settings tabs, and
 * sets which editors, tree columns, tree buttons and tabs the user can see or change. A node
 * tagged with a DeviceParameter fills the parameter fields. A node tagged with any other
 * DeviceParametersGroup fills only the name and graph colour. Change handlers are detached while
 * values are written and attached again afterwards. The settings object decides which tabs are
 * shown, and each hidden tab's binding source gets a fresh empty settings object instead. The tab
 * selection is then restored and the focused node validated.
 */
using System;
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
using DevExpress.XtraTreeList.Nodes;
using DryIoc;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl
    {
        private void RefreshPropertySheet()
        {
            // A focused node that is hidden counts as no selection. The tag is cast directly, so
            // every node is expected to carry a DeviceParametersGroup or a null tag.
            DeviceParametersGroup focusedGroup = (parametersTree.FocusedNode != null && parametersTree.FocusedNode.Visible)
                ? (DeviceParametersGroup)parametersTree.FocusedNode.Tag
                : null;
            // The as-cast only succeeds on a non-null group, so hasParam implies hasGroup. Later
            // checks such as (hasGroup && !hasParam) rely on this to mean a plain group.
            DeviceParameter focusedParam = focusedGroup as DeviceParameter;
            bool hasGroup = focusedGroup != null;
            bool hasParam = focusedParam != null;

            // Writing EditValue raises EditValueChanged, and Validating can fire on focus moves.
            // Detaching every handler first stops the values loaded below from reaching the
            // handlers as if the user had typed them. The same thirteen handlers are attached
            // again once loading is done.
            returnTypeEdit.EditValueChanged -= OnReturnTypeChanged;
            unitCaptionEdit.EditValueChanged -= OnUnitCaptionChanged;
            kindEdit.EditValueChanged -= OnKindChanged;
            packageUpdateEdit.EditValueChanged -= OnPackageUpdateChanged;
            formatEdit.EditValueChanged -= OnFormatChanged;
            columnWidthEdit.EditValueChanged -= OnColumnWidthChanged;
            hAlignmentEdit.EditValueChanged -= OnHAlignmentChanged;
            rowEdit.EditValueChanged -= OnRowChanged;
            ordinateCaptionEdit.EditValueChanged -= OnOrdinateCaptionChanged;
            nameEdit.Validating -= ValidateGroupName;
            graphColorEdit.EditValueChanged -= OnGraphColorChanged;
            lineThicknessEdit.EditValueChanged -= OnLineThicknessChanged;
            totalValueTypeEdit.EditValueChanged -= OnTotalValueTypeChanged;

            if (hasGroup)
            {
                // A group's name cannot be edited once any direct child node is a DeviceParameter.
                // An empty group, or one with only subgroups, keeps an editable name.
                nameEdit.ReadOnly = parametersTree.FocusedNode.Nodes.Any((TreeListNode z) => z.Tag is DeviceParameter);
                nameEdit.EditValue = focusedGroup.name;
                graphColorEdit.EditValue = focusedGroup.graphColor;
            }
            else
            {
                nameEdit.EditValue = null;
                graphColorEdit.EditValue = null;
            }

            if (hasParam)
            {
                returnTypeEdit.EditValue = focusedParam.returnType;
                // The localized unit text is read for the locale of the ILocale resolved from the
                // container's current scope. The empty string is passed as the first argument of
                // get.
                unitCaptionEdit.EditValue = focusedParam.unit.get(string.Empty, GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale);
                kindEdit.EditValue = focusedParam.kind;
                packageUpdateEdit.EditValue = focusedParam.packageUpdate;
                formatEdit.EditValue = focusedParam.format;
                columnWidthEdit.EditValue = focusedParam.columnWidth;
                hAlignmentEdit.EditValue = focusedParam.hAlignment;
                rowEdit.EditValue = focusedParam.row;
                ordinateCaptionEdit.EditValue = focusedParam.ordinate.get(string.Empty, GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale);
                lineThicknessEdit.EditValue = focusedParam.lineThickness;
                totalValueTypeEdit.EditValue = focusedParam.totalValueType;
                // The list of formats is rebuilt from the return type just loaded. The parameter
                // branch fills it and the else branch empties it, so the format list never stays
                // from an earlier node.
                FillReturnFormats(focusedParam.returnType);
            }
            else
            {
                returnTypeEdit.EditValue = null;
                unitCaptionEdit.EditValue = null;
                kindEdit.EditValue = null;
                packageUpdateEdit.EditValue = null;
                formatEdit.EditValue = null;
                columnWidthEdit.EditValue = null;
                hAlignmentEdit.EditValue = null;
                rowEdit.EditValue = null;
                ordinateCaptionEdit.EditValue = null;
                lineThicknessEdit.EditValue = null;
                totalValueTypeEdit.EditValue = null;
                ClearFormatItems();
            }

            returnTypeEdit.EditValueChanged += OnReturnTypeChanged;
            unitCaptionEdit.EditValueChanged += OnUnitCaptionChanged;
            kindEdit.EditValueChanged += OnKindChanged;
            packageUpdateEdit.EditValueChanged += OnPackageUpdateChanged;
            formatEdit.EditValueChanged += OnFormatChanged;
            columnWidthEdit.EditValueChanged += OnColumnWidthChanged;
            hAlignmentEdit.EditValueChanged += OnHAlignmentChanged;
            rowEdit.EditValueChanged += OnRowChanged;
            ordinateCaptionEdit.EditValueChanged += OnOrdinateCaptionChanged;
            nameEdit.Validating += ValidateGroupName;
            graphColorEdit.EditValueChanged += OnGraphColorChanged;
            lineThicknessEdit.EditValueChanged += OnLineThicknessChanged;
            totalValueTypeEdit.EditValueChanged += OnTotalValueTypeChanged;

            propertiesLayoutGroup.BeginUpdate();
            // The group-only item shows only for a plain group. The graph colour item shows for
            // any group, parameters included.
            groupOnlyLayoutItem.Visibility = (hasGroup && !hasParam) ? LayoutVisibility.Always : LayoutVisibility.Never;
            graphColorLayoutItem.Visibility = hasGroup ? LayoutVisibility.Always : LayoutVisibility.Never;
            LayoutVisibility paramVisibility = hasParam ? LayoutVisibility.Always : LayoutVisibility.Never;
            lineThicknessLayoutItem.Visibility = paramVisibility;
            ordinateCaptionLayoutItem.Visibility = paramVisibility;
            rowLayoutItem.Visibility = paramVisibility;
            hAlignmentLayoutItem.Visibility = paramVisibility;
            columnWidthLayoutItem.Visibility = paramVisibility;
            formatLayoutItem.Visibility = paramVisibility;
            packageUpdateLayoutItem.Visibility = paramVisibility;
            kindLayoutItem.Visibility = paramVisibility;
            unitCaptionLayoutItem.Visibility = paramVisibility;
            returnTypeLayoutItem.Visibility = paramVisibility;
            parameterLayoutGroup.Visibility = paramVisibility;
            propertiesLayoutGroup.EndUpdate();

            // settings stays null for plain groups and for no selection. Every later type test on
            // it then fails, so each settings tab is hidden.
            TotalSettings settings = hasParam ? focusedParam.settings : null;
            bool isBinaryData;
            bool isChoiceSwitch;
            bool notByDesigner;
            bool isRequired;
            bool isRecoded = false;
            if (hasParam)
            {
                isBinaryData = focusedParam.list == DevPrmsType.BinaryData;
                isChoiceSwitch = focusedParam.list == DevPrmsType.ChoiceSwitch;
                notByDesigner = !focusedParam.byDesigner;
                isRequired = DeviceDataHandlerSynchronizer.requiredPrmNames.Contains(focusedParam.name);
                if (focusedParam.byDesigner)
                {
                    // A designer parameter counts as recoded when a designer entry's
                    // recodedParamName equals its name. Parameters not made by the designer keep
                    // isRecoded false.
                    isRecoded = synchronizer.designerParamsList.Exists((DesignerParam temp) => temp.recodedParamName == focusedParam.name);
                }
            }
            else
            {
                isBinaryData = isChoiceSwitch = false;
                // With nothing focused, or a plain group focused, notByDesigner is true. That
                // leaves those editors enabled rather than locked as designer-owned.
                notByDesigner = true;
                isRequired = false;
            }

            // The tree is made editable and every button is shown before the branches below. Each
            // branch can then only take rights away, so nothing stays restricted from the node
            // focused before.
            parametersTree.OptionsBehavior.Editable = true;
            parametersTree.OptionsBehavior.ReadOnly = false;
            foreach (EditorButton button in treeButtonsEdit.Buttons)
            {
                button.Visible = true;
            }
            // Required names take priority over the designer flag. Only caption, expression and
            // alias stay editable, and button index 3 is hidden.
            if (isRequired)
            {
                captionColumn.OptionsColumn.ReadOnly = false;
                nameColumn.OptionsColumn.ReadOnly = true;
                typeColumn.OptionsColumn.ReadOnly = true;
                listColumn.OptionsColumn.ReadOnly = true;
                expressionColumn.OptionsColumn.ReadOnly = false;
                aliasColumn.OptionsColumn.ReadOnly = false;
                treeButtonsEdit.Buttons[3].Visible = false;
            }
            else if (!notByDesigner)
            {
                bool flag = true;
                captionColumn.OptionsColumn.ReadOnly = flag;
                nameColumn.OptionsColumn.ReadOnly = flag;
                expressionColumn.OptionsColumn.ReadOnly = flag;
                typeColumn.OptionsColumn.ReadOnly = flag;
                listColumn.OptionsColumn.ReadOnly = flag;
                aliasColumn.OptionsColumn.ReadOnly = flag;
                foreach (EditorButton editorButton in treeButtonsEdit.Buttons)
                {
                    editorButton.Visible = false;
                }
            }
            else
            {
                bool flag = false;
                captionColumn.OptionsColumn.ReadOnly = flag;
                nameColumn.OptionsColumn.ReadOnly = flag;
                expressionColumn.OptionsColumn.ReadOnly = flag;
                typeColumn.OptionsColumn.ReadOnly = flag;
                listColumn.OptionsColumn.ReadOnly = flag;
                aliasColumn.OptionsColumn.ReadOnly = flag;
                // A plain group loses button index 3 when any direct child is a parameter made by
                // the designer. Children whose tag is not a DeviceParameter become null and are
                // skipped.
                if (hasGroup && !hasParam
                    && parametersTree.FocusedNode.Nodes.Select((TreeListNode node) => node.Tag as DeviceParameter).Any((DeviceParameter prm) => prm != null && prm.byDesigner))
                {
                    treeButtonsEdit.Buttons[3].Visible = false;
                }
            }

            // The return type can only be changed for a non-designer, non-required parameter whose
            // type is not Static. Unlike the unit caption below, it also needs a parameter to be
            // focused.
            bool enabled = notByDesigner && !isRequired && hasParam && focusedParam.type != DeviceParameterType.Static;
            returnTypeEdit.Enabled = enabled;
            returnTypeLayoutItem.Enabled = enabled;
            enabled = notByDesigner && !isRequired;
            unitCaptionEdit.Enabled = enabled;
            unitCaptionLayoutItem.Enabled = enabled;
            // hasParam guards the name comparison. A plain group, or no selection at all, passes
            // this test and keeps graph colour enabled.
            enabled = notByDesigner && (!hasParam || !(focusedParam.name == "Note"));
            graphColorEdit.Enabled = enabled;
            graphColorLayoutItem.Enabled = enabled;
            // isChoiceSwitch can only be true when a parameter is focused, so reading
            // focusedParam.name here cannot hit a null.
            enabled = isChoiceSwitch && notByDesigner && (!hasParam || !(focusedParam.name == "Note"));
            lineThicknessEdit.Enabled = enabled;
            lineThicknessLayoutItem.Enabled = enabled;
            ordinateCaptionEdit.Enabled = enabled;
            ordinateCaptionLayoutItem.Enabled = enabled;
            valueSourceCheckEdit.Enabled = notByDesigner;
            // This reads the Enabled value set on the line above. The two value popups therefore
            // need both a non-designer node and a checked value-source box.
            enabled = valueSourceCheckEdit.Enabled && valueSourceCheckEdit.Checked;
            secondValuePopup.Enabled = enabled;
            secondValueLabel.Enabled = enabled;
            firstValuePopup.Enabled = enabled;
            firstValueLabel.Enabled = enabled;
            settingsPanel.Enabled = notByDesigner;
            settingsLabel.Enabled = notByDesigner;
            // Precision stays editable for designer parameters unless they are recoded. It is
            // disabled for a ChoiceSwitch parameter named Modify. Example: a designer parameter
            // that is recoded gets (false || false), so precision is disabled.
            enabled = (notByDesigner || !isRecoded) && (!isChoiceSwitch || !(focusedParam.name == "Modify"));
            precisionHintLabel.Enabled = enabled;
            precisionEdit.Enabled = enabled;
            precisionLabel.Enabled = enabled;
            sourceGroupControl.Enabled = notByDesigner;
            sourcePanel.Enabled = notByDesigner;
            sourceLookUpEdit.Enabled = notByDesigner;
            sourceLabel.Enabled = notByDesigner;
            filterPanel.Enabled = notByDesigner || !isRecoded;
            firstOptionsControl.Enabled = notByDesigner;
            // The three Update*Options calls are interleaved with the Enabled settings. The second
            // options control is enabled only after UpdateSecondOptions runs, and the third only
            // after UpdateThirdOptions.
            UpdateFirstOptions();
            UpdateSecondOptions();
            secondOptionsControl.Enabled = notByDesigner;
            UpdateThirdOptions();
            thirdOptionsControl.Enabled = notByDesigner;
            // The modifiable-options label, editor and panel are shown or hidden according to the
            // settings type, not enabled or disabled.
            if (settings is ModifiableSettings)
            {
                modifiableOptionsLabel.Visible = true;
                modifiableOptionsEdit.Visible = true;
                modifiableOptionsPanel.Visible = true;
            }
            else
            {
                modifiableOptionsLabel.Visible = false;
                modifiableOptionsEdit.Visible = false;
                modifiableOptionsPanel.Visible = false;
            }
            editorFooterControl.Enabled = notByDesigner;
            editorPanelBottom.Enabled = notByDesigner;
            secondaryPathButtonEdit.Enabled = notByDesigner;
            secondaryPathLabel.Enabled = notByDesigner;
            secondaryPathPanel.Enabled = notByDesigner;
            primaryPathPanel.Enabled = notByDesigner;
            primaryPathButtonEdit.Enabled = notByDesigner;
            primaryPathLabel.Enabled = notByDesigner;
            fourthPathButtonEdit.Enabled = notByDesigner;
            fourthPathLabel.Enabled = notByDesigner;
            ExpressionPanel.Enabled = notByDesigner;
            editorPanelMiddle.Enabled = notByDesigner;
            EditorPanelTop.Enabled = notByDesigner;
            thirdPathButtonEdit.Enabled = notByDesigner;
            thirdPathLabel.Enabled = notByDesigner;
            expressionHeaderPanel.Enabled = notByDesigner;
            expressionOuterPanel.Enabled = notByDesigner;
            enabled = isChoiceSwitch && notByDesigner && !isRequired;
            packageUpdateEdit.Enabled = enabled;
            kindEdit.Enabled = enabled;
            kindLayoutItem.Enabled = enabled;
            // Row editing depends only on the list type, BinaryData or ChoiceSwitch. It ignores
            // the designer and required flags.
            rowEdit.Enabled = isChoiceSwitch || isBinaryData;
            gridEnabledCheckEdit.Enabled = isChoiceSwitch;
            // The values grid follows the Enabled and Checked state of its check box just set
            // above. For non-ChoiceSwitch parameters the grid is always disabled.
            valuesGridControl.Enabled = gridEnabledCheckEdit.Enabled && gridEnabledCheckEdit.Checked;
            graphOptionsLabel.Enabled = isChoiceSwitch;
            graphOptionsEdit.Enabled = isChoiceSwitch;
            totalValueTypeLayoutItem.Enabled = isBinaryData;
            totalValueTypeEdit.Enabled = isBinaryData;

            // These fields and the grid rows are only overwritten when settings exist. For plain
            // groups they keep whatever the previously focused parameter left in them.
            if (settings != null)
            {
                _addToTrip = settings.addToTrip;
                _addToFinal = settings.addToFinal;
                addGridControlArray[0].Row = settings.firstValRow;
                addGridControlArray[1].Row = settings.lastValRow;
                addGridControlArray[2].Row = settings.diffValRow;
                valuesGridControl.RefreshDataSource();
            }

            // Each tab is sorted into a hidden or a visible list and applied in one pass at the
            // end. valueRowsTabPage can land in both lists, and because the visible list is
            // applied last it is then shown.
            List<XtraTabPage> hiddenPages = new List<XtraTabPage>(tabControl.TabPages.Count);
            List<XtraTabPage> visiblePages = new List<XtraTabPage>(tabControl.TabPages.Count);
            if (settings != null)
            {
                gridBindingSource.DataSource = settings;
                gridBindingSource.ResetBindings(false);
                visiblePages.Add(totalTabPage);
            }
            else
            {
                // A hidden tab's binding source still gets a new default object. That way its
                // bound controls never stay attached to the previous node's settings.
                gridBindingSource.DataSource = new TotalSettings();
                hiddenPages.Add(totalTabPage);
            }

            DisplaySettings displaySettings = settings as DisplaySettings;
            if (displaySettings != null)
            {
                paramBindingSource.DataSource = settings;
                paramBindingSource.ResetBindings(false);
                // A missing stripe list is created on the settings object itself, not only on a
                // copy. The stripes grid can then add rows that stay on the parameter.
                if (displaySettings.Strips == null)
                {
                    displaySettings.Strips = new List<DisplaySettingsStripe>();
                }
                stripesBindingSource.DataSource = displaySettings.Strips;
                stripesBindingSource.ResetBindings(false);
                visiblePages.Add(displayTabPage);
            }
            else
            {
                // The empty display placeholder gets its own stripe list, so stripesBindingSource
                // never binds to null.
                paramBindingSource.DataSource = new DisplaySettings
                {
                    Strips = new List<DisplaySettingsStripe>()
                };
                stripesBindingSource.DataSource = (paramBindingSource.DataSource as DisplaySettings).Strips;
                hiddenPages.Add(displayTabPage);
            }

            bool limitation = false;
            bool zeroize = false;
            // These flags carry over into the placeholder objects built below. A settings type
            // that is not accumulable or modifiable still hands its limitation and zeroize values
            // to the hidden binding sources.
            ModifiableSettings modifiableSettings = settings as ModifiableSettings;
            if (modifiableSettings != null)
            {
                limitation = modifiableSettings.limitation;
                zeroize = modifiableSettings.zeroize;
            }

            // Accumulable settings bind the three value editors to firstValRow, aveValRow and
            // diffValRow through paramGridBindingSource. The second and third editors use numeric
            // masks.
            AccumulableSettings accumulableSettings = settings as AccumulableSettings;
            if (accumulableSettings != null)
            {
                // Each binding is cleared before being added again. Adding a second binding to the
                // same EditValue property is not allowed by WinForms.
                paramGridBindingSource.DataSource = settings;
                firstValueEdit.DataBindings.Clear();
                firstValueEdit.DataBindings.Add(new Binding("EditValue", paramGridBindingSource, "firstValRow", true));
                secondValueEdit.DataBindings.Clear();
                secondValueEdit.DataBindings.Add(new Binding("EditValue", paramGridBindingSource, "aveValRow", true));
                secondValueEdit.Properties.Mask.MaskType = MaskType.Numeric;
                thirdValueEdit.DataBindings.Clear();
                thirdValueEdit.DataBindings.Add(new Binding("EditValue", paramGridBindingSource, "diffValRow", true));
                thirdValueEdit.Properties.Mask.MaskType = MaskType.Numeric;
                paramGridBindingSource.ResetBindings(false);
                visiblePages.AddRange(new XtraTabPage[] { accumulationTabPage, valueRowsTabPage });
                // This overwrites the limitation read from modifiable settings. If an object
                // passed both type checks, the accumulable value would reach the placeholder built
                // in the ModifiableSettings else branch.
                limitation = accumulableSettings.limitation;
            }
            else
            {
                paramGridBindingSource.DataSource = new AccumulableSettings
                {
                    limitation = limitation
                };
                hiddenPages.AddRange(new XtraTabPage[] { accumulationTabPage, valueRowsTabPage });
            }

            if (settings is DifferentialSettings)
            {
                differentialBindingSource.DataSource = settings;
                differentialBindingSource.ResetBindings(false);
                visiblePages.Add(differentialTabPage);
            }
            else
            {
                differentialBindingSource.DataSource = new DifferentialSettings();
                hiddenPages.Add(differentialTabPage);
            }

            if (settings is SpecificSettings)
            {
                groupsBindingSource.DataSource = settings;
                groupsBindingSource.ResetBindings(false);
                visiblePages.Add(specificTabPage);
            }
            else
            {
                groupsBindingSource.DataSource = new SpecificSettings();
                hiddenPages.Add(specificTabPage);
            }

            SwitchSettings switchSettings = settings as SwitchSettings;
            if (switchSettings != null)
            {
                switchBindingSource.DataSource = settings;
                switchBindingSource.ResetBindings(false);
                ItemsBindingSource.DataSource = switchSettings.onStatuses;
                ItemsBindingSource.ResetBindings(false);
                SecondaryBindingSource.DataSource = switchSettings.offStatus;
                SecondaryBindingSource.ResetBindings(false);
                visiblePages.AddRange(new XtraTabPage[] { switchOnTabPage, switchOffTabPage });
            }
            else
            {
                switchBindingSource.DataSource = new SwitchSettings();
                ItemsBindingSource.DataSource = ((SwitchSettings)switchBindingSource.DataSource).onStatuses;
                SecondaryBindingSource.DataSource = ((SwitchSettings)switchBindingSource.DataSource).offStatus;
                hiddenPages.AddRange(new XtraTabPage[] { switchOnTabPage, switchOffTabPage });
            }

            // Modifiable settings rebind the same three value editors to paramsBindingSource and
            // remove their masks. Because this block runs after the accumulable one, its bindings
            // win when both apply.
            if (settings is ModifiableSettings)
            {
                paramsBindingSource.DataSource = settings;
                firstValueEdit.DataBindings.Clear();
                firstValueEdit.DataBindings.Add(new Binding("EditValue", paramsBindingSource, "firstValRow", true));
                secondValueEdit.DataBindings.Clear();
                secondValueEdit.DataBindings.Add(new Binding("EditValue", paramsBindingSource, global::ResourceStrings.Decrypt("", 60023), true));
                secondValueEdit.Properties.Mask.MaskType = MaskType.None;
                thirdValueEdit.DataBindings.Clear();
                thirdValueEdit.DataBindings.Add(new Binding("EditValue", paramsBindingSource, global::ResourceStrings.Decrypt("", 60476), true));
                thirdValueEdit.Properties.Mask.MaskType = MaskType.None;
                paramsBindingSource.ResetBindings(false);
                visiblePages.AddRange(new XtraTabPage[] { modifiableMainTabPage, modifiableLimitsTabPage, modifiableZeroTabPage, modifiableExtraTabPage, valueRowsTabPage, modifiableAdvancedTabPage });
            }
            else
            {
                paramsBindingSource.DataSource = new ModifiableSettings
                {
                    zeroize = zeroize,
                    limitation = limitation
                };
                hiddenPages.AddRange(new XtraTabPage[] { modifiableMainTabPage, modifiableLimitsTabPage, modifiableZeroTabPage, modifiableExtraTabPage, valueRowsTabPage, modifiableAdvancedTabPage });
            }

            // Hiding the selected tab makes the tab control select another page. OnTabPageChanged
            // is detached during the visibility changes so those automatic changes do not reach
            // it.
            tabControl.BeginUpdate();
            tabControl.SelectedPageChanged -= OnTabPageChanged;
            foreach (XtraTabPage item in hiddenPages)
            {
                item.PageVisible = false;
            }
            foreach (XtraTabPage item2 in visiblePages)
            {
                item2.PageVisible = true;
            }
            // The stored tab is selected again only if it is still visible for the new node.
            // Otherwise the page the control picked while hiding tabs stays selected.
            if (currentTabPage != null && currentTabPage.PageVisible)
            {
                tabControl.SelectedTabPage = currentTabPage;
            }
            tabControl.SelectedPageChanged += OnTabPageChanged;
            tabControl.EndUpdate();
            // Validation runs last, after every editor, binding and tab reflects the newly focused
            // node.
            ValidateFocusedNode();
        }
    }
}
