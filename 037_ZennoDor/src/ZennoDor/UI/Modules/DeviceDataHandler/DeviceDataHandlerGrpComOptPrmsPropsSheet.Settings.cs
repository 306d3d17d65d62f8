/*
 * Event handlers that load a calculated-parameters settings object into the property sheet, fill
 * the sheet's drop-down editors and grids, and re-filter the parameter tree. ApplySettingsToSheet
 * copies the tab page, tree height, group name and filter mode from the current settings object,
 * and a previously edited object can override some of them. BindLookUpEditors reads fields that
 * ApplySettingsToSheet writes, such as parametersTreeHeight and the kind and alignment image
 * collections, so what it builds depends on which of the two ran first. OnControlActivated and
 * OnTabPageRefreshRequested re-run ApplyNodeFilter with the stored groupName and filterMode, and
 * OnMergeParameters pushes the tree's state into the synchronizer before merging lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

using DevExpress.Skins;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;

using FastColoredTextBoxNS;

using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using GarraTix.UI.Extenders;

using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Classes;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    partial class DeviceDataHandlerGrpComOptPrmsPropsSheet
    {
        /// <summary>
        /// Returns without changing anything when the event carries no CalcPrmsSettings object.
        /// </summary>
        private void ApplySettingsToSheet(object sender, ControlSettingsEventArgs e)
        {
            SettingsClosure closure = new SettingsClosure();
            closure.Current = e.SettingsObject as CalcPrmsSettings;
            if (closure.Current is null)
                return;

            // The synchronizer is loaded from a settings object only once, guarded by its
            // initialized flag. Later calls with other settings objects leave its contents as they
            // are.
            if (!synchronizer.initialized)
            {
                synchronizer.fromSettingsObjectToSynchronizer(closure.Current);
                synchronizer.initialized = true;
            }
            OwnElementId = e.Guid;

            // Both parameter editors take OwnElementId, so they have to be set up after it is
            // assigned from the event above.
            paramEdit.setAGParams(AppShell, OwnElementId, PropType.Numeric, false);
            paramComboEdit.setAGParams(AppShell, OwnElementId, PropType.Numeric, false);
            // FirstOrDefault leaves currentTabPage null when no tab page satisfies MatchesCurrent.
            currentTabPage = tabControl.TabPages.FirstOrDefault(closure.MatchesCurrent);
            parametersTreeHeight = closure.Current.prmsTreeHeight;

            // When the registry returns null, the property-name list is left untouched. Otherwise
            // the matching properties are filtered, mapped to names, sorted and appended to the
            // existing items without clearing them first.
            Dictionary<string, PropType> propTypes = ((IZennoDor)e.ShellProvider).PropertiesRegistry
                                                                                        .GetPropTypes(ElementType.Marked, e.Guid, true);
            if (propTypes is not null)
                propertyNameEdit.Properties.Items.AddRange(propTypes
                                                          .Where(DelegateCache.NodePredicates.IsListedProp)
                                                          .Select(DelegateCache.NodePredicates.GetPropName)
                                                          .OrderBy(DelegateCache.NodePredicates.GetSortKey)
                                                          .ToArray());

            // These values from the current object are defaults that the previous object may
            // replace below.
            groupName = closure.Current.selParameterName;
            filterMode = closure.Current.selParameterList;

            // When a previous object exists, it always overrides the tab page and tree height. It
            // overrides the group name and filter mode only when some entry in the current
            // object's parameters satisfies MatchesCurrent.
            closure.Previous = e.PrevEditedSettingsObject as CalcPrmsSettings;
            if (closure.Previous is not null)
            {
                currentTabPage = tabControl.TabPages.FirstOrDefault(closure.MatchesPrevious);
                parametersTreeHeight = closure.Previous.prmsTreeHeight;
                if (closure.Current.parameters.Any(closure.MatchesCurrent))
                {
                    groupName = closure.Previous.selParameterName;
                    filterMode = closure.Previous.selParameterList;
                }
            }

            // Fills kindImages and alignmentImages, which BindLookUpEditors later turns into the
            // small-image collections of the kind and alignment editors.
            Extenders.addImages(kindEdit.LookAndFeel, kindImages, alignmentImages);
        }

        private void BindLookUpEditors(object sender, EventArgs e)
        {
            ComboBoxContext context = new ComboBoxContext();

            propertyNameEdit.Properties.Buttons[1].ToolTip = StrGroupEditingToolTip;
            // The editor gets whatever height the parameter tree leaves free. For example, a
            // content height of 600 and a tree height of 250 leave 350.
            editorLayoutItem.Height = contentLayoutItem.Height - parametersTreeHeight;

            // The expression editor's caret, text, background and selection colours come from the
            // active skin, so the editor follows the current theme.
            Skin currentSkin = CommonSkins.GetSkin(parametersTree.LookAndFeel);
            Color windowTextColor = currentSkin.Colors[CommonColors.WindowText];
            ExpressionEditor.CaretColor = windowTextColor;
            ExpressionEditor.ForeColor = windowTextColor;
            ExpressionEditor.BackColor = currentSkin.Colors[CommonColors.Window];
            ExpressionEditor.SelectionColor = ColorExtenders.normalizedColor(currentSkin.Colors[CommonColors.Highlight]);
            // Each highlight style mixes the skin's window text colour with a fixed hue, so the
            // styles change along with the theme.
            orangeTextStyle = new TextStyle(new SolidBrush(ColorExtenders.mixedColor(windowTextColor, Color.Orange, 20)), null, FontStyle.Regular);
            greenTextStyle = new TextStyle(new SolidBrush(ColorExtenders.mixedColor(windowTextColor, Color.Green, 20)), null, FontStyle.Regular);
            aquaTextStyle = new TextStyle(new SolidBrush(ColorExtenders.mixedColor(windowTextColor, Color.Aqua, 20)), null, FontStyle.Regular);

            ImageComboBoxItemCollection kindItems = kindEdit.Properties.Items;
            // The clear-and-refill runs between BeginUpdate and EndUpdate so the list updates
            // once. Each item's value, cast to int, is also used as its image index.
            kindItems.BeginUpdate();
            kindItems.Clear();
            foreach (LookUpEditItem item in kindLookUpEditItems)
                kindItems.Add(new ImageComboBoxItem(item.Display, item.Value, (int)item.Value));
            kindItems.EndUpdate();

            proportionEdit.Properties.DataSource = proportionLookUpEditItems;
            // Here and below, DropDownRows is set to the item count so the whole list shows
            // without scrolling.
            proportionEdit.Properties.DropDownRows = ((LookUpEditItem[])proportionEdit.Properties.DataSource).Length;
            typeEdit.DataSource = typeLookUpEditItems;
            typeEdit.DropDownRows = typeLookUpEditItems.Length;
            listLookUpEdit.DataSource = listLookUpEditItems;
            listLookUpEdit.DropDownRows = listLookUpEditItems.Length;
            rowEdit.Properties.DataSource = rowLookUpEditItems;
            rowEdit.Properties.DropDownRows = rowLookUpEditItems.Length;
            rowLookUpEdit.DataSource = rowLookUpEditItems;
            rowLookUpEdit.DropDownRows = rowLookUpEditItems.Length;
            totalValueTypeEdit.Properties.DataSource = totalLookUpEditItems;
            totalValueTypeEdit.Properties.DropDownRows = totalLookUpEditItems.Length;

            // One item is built for each ReturnType enum value, so the list grows along with the
            // enum.
            LookUpEditItem[] returnTypeItems = ((ReturnType[])Enum.GetValues(typeof(ReturnType)))
                                              .Select(DelegateCache.NodePredicates.ToReturnTypeItem)
                                              .ToArray();
            returnTypeEdit.Properties.DataSource = returnTypeItems;
            returnTypeEdit.Properties.DropDownRows = returnTypeItems.Length;

            formatEdit.Properties.Items.AddRange(formats);
            packageUpdateEdit.Properties.DataSource = updateLookUpEditItems;
            packageUpdateEdit.Properties.DropDownRows = updateLookUpEditItems.Length;
            hAlignmentEdit.Properties.DataSource = alignmentLookUpEditItems;
            hAlignmentEdit.Properties.DropDownRows = alignmentLookUpEditItems.Length;
            statusDefinedEdit.Properties.DataSource = statusDefinedLookUpEditItems;
            statusDefinedEdit.Properties.DropDownRows = statusDefinedLookUpEditItems.Length;

            kindEdit.Properties.SmallImages = GraphicsExtenders.ToDEImageCollection(kindImages);
            kindEdit.Properties.NullText = str_InvalidValue;
            proportionEdit.Properties.NullValuePrompt = str_InvalidValue;

            imageAlignmentEdit.Properties.SmallImages = GraphicsExtenders.ToDEImageCollection(alignmentImages);
            imageAlignmentEdit.Properties.DropDownRows = imageAlignmentLookUpEditItems.Length;
            imageAlignmentRepositoryItem.SmallImages = GraphicsExtenders.ToDEImageCollection(alignmentImages);
            imageAlignmentRepositoryItem.DropDownRows = imageAlignmentLookUpEditItems.Length;
            imageAlignmentColumnEdit.SmallImages = GraphicsExtenders.ToDEImageCollection(alignmentImages);
            imageAlignmentColumnEdit.DropDownRows = imageAlignmentLookUpEditItems.Length;

            ImageComboBoxItemCollection editItems = imageAlignmentEdit.Properties.Items;
            ImageComboBoxItemCollection repositoryItems = imageAlignmentRepositoryItem.Items;
            ImageComboBoxItemCollection columnItems = imageAlignmentColumnEdit.Items;
            editItems.BeginUpdate();
            repositoryItems.BeginUpdate();
            columnItems.BeginUpdate();
            foreach (LookUpEditItem item in imageAlignmentLookUpEditItems)
            {
                // One ImageComboBoxItem instance is added to all three alignment collections.
                ImageComboBoxItem comboItem = new ImageComboBoxItem(item.Display, item.Value, (int)item.Value);
                editItems.Add(comboItem);
                repositoryItems.Add(comboItem);
                columnItems.Add(comboItem);
            }
            editItems.EndUpdate();
            repositoryItems.EndUpdate();
            columnItems.EndUpdate();

            // The mask starts at 1 and doubles for each row (1, 2, 4, ...), so row n reads bit n
            // of tripFlags and totalFlags. For example, the third row tests bit value 4, and a
            // tripFlags of 5 (binary 101) makes its Trip true. Only flags that already have a
            // value are overwritten; null flags stay null.
            int bit = 1;
            foreach (PrmTotalAddInfo info in addGridControlArray)
            {
                if (info.Trip.HasValue)
                    info.Trip = ((int)tripFlags & bit) != 0;
                if (info.Final.HasValue)
                    info.Final = ((int)totalFlags & bit) != 0;
                bit <<= 1;
            }

            totalsGrid.DataSource = addGridControlArray;
            switchStatusGrid.DataSource = switchStatusItems;

            // The display text is the image key with its extension removed, for example
            // "arrow.png" shows as "arrow". The value is the full key and the image index is i.
            // The same item array is added to all three image-name editors.
            GarraTix.Extenders.ImageCollection imageCol =
                GraphicsExtenders.ToAGImageCollection((DevExpress.Utils.ImageCollection)imageNameRepositoryItem.SmallImages);
            ImageComboBoxItem[] imageItems = new ImageComboBoxItem[imageCol.Images.Count];
            for (int i = 0; i < imageCol.Images.Count; ++i)
                imageItems[i] = new ImageComboBoxItem(Path.ChangeExtension(imageCol.Images.KeyOf(i), null),
                                                      imageCol.Images.KeyOf(i),
                                                      i);
            imageNameRepositoryItem.Items.AddRange(imageItems);
            imageNameColumnEdit.Items.AddRange(imageItems);
            imageNameEdit.Properties.Items.AddRange(imageItems);

            stickingSignEdit.Properties.DataSource = stickingAfterSwitchSignLookUpEditItems;
            stickingSignEdit.Properties.DropDownRows = stickingAfterSwitchSignLookUpEditItems.Length;
            stickingSignAltEdit.Properties.DataSource = stickingAfterSwitchSignLookUpEditItems;
            stickingSignAltEdit.Properties.DropDownRows = stickingAfterSwitchSignLookUpEditItems.Length;

            ChangesTypeLookUp.Properties.DataSource = detectionTypeLookUpEditItems;
            ChangesTypeLookUp.Properties.DropDownRows = detectionTypeLookUpEditItems.Length;
            DetectionSourceLookUp.Properties.DataSource = detectionTypeLookUpEditItems;
            DetectionSourceLookUp.Properties.DropDownRows = detectionTypeLookUpEditItems.Length;

            tolerantRaisingEdit.Properties.DataSource = tolerantBackChangeSignForRaisingLookUpEditItems;
            tolerantRaisingEdit.Properties.DropDownRows = tolerantBackChangeSignForRaisingLookUpEditItems.Length;
            tolerantLoweringEdit.Properties.DataSource = tolerantBackChangeSignForLoweringLookUpEditItems;
            tolerantLoweringEdit.Properties.DropDownRows = tolerantBackChangeSignForLoweringLookUpEditItems.Length;

            imagePositionEdit.Properties.DataSource = imagePositionLookUpEditItems;
            imagePositionEdit.Properties.DropDownRows = imagePositionLookUpEditItems.Length;
            imagePositionLookUpEdit.DataSource = imagePositionLookUpEditItems;
            imagePositionLookUpEdit.DropDownRows = imagePositionLookUpEditItems.Length;
            imagePositionColumnLookUpEdit.DataSource = imagePositionLookUpEditItems;
            imagePositionColumnLookUpEdit.DropDownRows = imagePositionLookUpEditItems.Length;

            operatorColumnLookUpEdit.DataSource = operatorLookUpEditItems;
            operatorColumnLookUpEdit.DropDownRows = operatorLookUpEditItems.Length;
            operatorLookUpEdit.DataSource = operatorLookUpEditItems;
            operatorLookUpEdit.DropDownRows = operatorLookUpEditItems.Length;

            // The caption is str_bit placed between two resource strings, and the context object
            // carries it into CreateBitItem.
            context.BitCaption = ResourceStrings.Decrypt("", 58241) + str_bit + ResourceStrings.Decrypt("", 59834);
            // One item is created for each bit index from 0 to 63.
            LookUpEditItem[] bitLookUpEditItems = Enumerable.Range(0, 64)
                                                            .Select(context.CreateBitItem)
                                                            .ToArray();
            bitLookUpEdit.DataSource = bitLookUpEditItems;

            // Both grid views get copy and paste with the same common fields and bar manager. The
            // two calls differ only in their seventh argument.
            GridCopyPasteHelper<SwitchStatusProps>.InitializeCopyPaste(GlobalSettings.CommonFields, ItemsGridView, barManager, null, null, false, true);
            GridCopyPasteHelper<SwitchStatusProps>.InitializeCopyPaste(GlobalSettings.CommonFields, SecondaryGridView, barManager, null, null, true, true);
            // The node filter is applied last, after every data source is in place.
            ApplyNodeFilter();
        }

        /// <summary>
        /// A refresh request only re-applies the node filter with the current groupName and
        /// filterMode.
        /// </summary>
        private void OnTabPageRefreshRequested(object sender, EventArgs e)
        {
            ApplyNodeFilter();
        }

        private void OnMergeParameters(object sender, EventArgs e)
        {
            // The tree is collected into the synchronizer first, so the merge works on the tree's
            // current contents.
            synchronizer.collectFromTree(parametersTree);
            DeviceDataHandlerSynchronizer.mergeLists(synchronizer.designerParamsList, synchronizer.grpsAndPrms, AppShell);
        }

        /// <summary>
        /// Генерация данных для элемента управления свойств дополнительной
        /// конфигурации устройства для рассчитываемых параметров
        /// </summary>
        private void OnCorrectionSettingsChanged(object sender, ControlSettingsEventArgs e)
        {
            // Does nothing when the event carries no CalcPrmsSettings object.
            CalcPrmsSettings settingsObject = e.SettingsObject as CalcPrmsSettings;
            if (settingsObject is null)
                return;

            // Reads the marked element's business-logic settings, including inherited ones, and
            // takes the first CorrByPrmsSettings. dhSettings is null when none exists, and it is
            // passed to setSettingsObject together with settingsObject.
            CorrByPrmsSettings dhSettings = ((IEnumerable)AppShell.GetMySettings(SettingsType.BusinessLogicObject,
                                                                                 ElementType.Marked,
                                                                                 e.Guid,
                                                                                 InheritType.Inherited))
                                            .OfType<CorrByPrmsSettings>()
                                            .FirstOrDefault();
            setSettingsObject(settingsObject, dhSettings);
        }

        private void OnControlActivated(object sender, OnControlActivateEventArgs e)
        {
            // The parameters are read as a string array with the group name at index 0 and the
            // filter mode at index 1.
            string[] parameters = e.Parameters as string[];
            groupName = parameters[0];
            filterMode = parameters[1];
            // When the sheet is hidden, the new values are only stored, and they take effect the
            // next time ApplyNodeFilter runs, for example from BindLookUpEditors or a refresh
            // request.
            if (Visible)
                ApplyNodeFilter();
        }
    }
}
