/*
 * Sets up the device property sheet's editors: it hands image collections to the image combo
 * boxes, loads a settings object into sheet state when the settings change, and fills the lookup
 * editors with value lists and skin-derived colours. HandleSettingsObjectChanged stores
 * currentIndex, ElementId, groupName and infoText. PopulateLookUpEditors later subtracts
 * currentIndex from layoutGroup2's height, so the layout reflects the loaded settings only if they
 * were handled first. PopulateLookUpEditors also reads repositoryImageComboBox1.SmallImages back,
 * as set by ApplyImageCollections, to build the image items shared by three editors.
 * PopulateLookUpEditors and OnLoadRefreshCopyPaste both finish by calling ShowOrHideDsBitDialog.
 */
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using IZennoDor = GarraTix.UI.IZennoDor;
using GarraTix.UI.Extenders;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using DevExpress.Skins;
using DevExpress.XtraEditors.Controls;
using FastColoredTextBoxNS;
using System;
using System.Drawing;
using System.Linq;
using System.IO;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    /// <summary>
    /// Лист параметров свойств устройств.
    /// </summary>
    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl
    {
        /// <summary>
        /// Применение коллекций изображений к визуальным компонентам.
        /// </summary>
        /// <param name="images">Коллекция мелких изображений.</param>
        /// <param name="largeImages">Коллекция крупных изображений.</param>
        internal void ApplyImageCollections(ImageCollection images, ImageCollection largeImages)
        {
            // The small and large sets go to the two repository combos and to the standalone
            // imageComboBoxEdit3. PopulateLookUpEditors later turns repositoryImageComboBox1's
            // small set into the item list that all three of these editors show.
            repositoryImageComboBox1.SmallImages = images.ToDEImageCollection();
            repositoryImageComboBox1.LargeImages = largeImages.ToDEImageCollection();
            repositoryImageComboBox3.SmallImages = images.ToDEImageCollection();
            repositoryImageComboBox3.LargeImages = largeImages.ToDEImageCollection();
            imageComboBoxEdit3.Properties.SmallImages = images.ToDEImageCollection();
            imageComboBoxEdit3.Properties.LargeImages = largeImages.ToDEImageCollection();
        }

        /// <summary>
        /// Загрузка настроек в элементы листа свойств.
        /// </summary>
        /// <param name="sender">Объект, инициировавший событие.</param>
        /// <param name="args">Аргументы события.</param>
        private void HandleSettingsObjectChanged(object sender, ControlSettingsEventArgs args)
        {
            // The matcher holds both the current and the previously edited settings, and its
            // predicates drive the tab, page and group lookups below.
            var matcher = new CalcPrmsTabMatcher();
            matcher.TabSettings = args.SettingsObject as CalcPrmsSettings;
            // A null settings object, or one that is not CalcPrmsSettings, leaves the sheet as it
            // was, including ElementId and the popup containers.
            if (matcher.TabSettings == null)
            {
                return;
            }
            // Only the first accepted settings object seeds the Synchronizer; while initialized
            // stays true, later settings objects do not reach it.
            if (!Synchronizer.initialized)
            {
                Synchronizer.fromSettingsObjectToSynchronizer(matcher.TabSettings);
                Synchronizer.initialized = true;
            }

            ElementId = args.Guid;
            // ElementId is assigned first so that both popup containers are bound to the element
            // of the new settings, with the same shell, PropType.Device and a false flag.
            valueOrReestrPopupContainer2.setAGParams(ShellHost, ElementId, PropType.Device, false);
            valueOrReestrPopupContainer1.setAGParams(ShellHost, ElementId, PropType.Device, false);
            // If no tab page matches, templatesTab becomes null. currentIndex keeps the tree
            // height that PopulateLookUpEditors uses as a layout offset.
            templatesTab = xtraTabControl3.TabPages.FirstOrDefault(matcher.IsPageOfTab);
            currentIndex = matcher.TabSettings.prmsTreeHeight;
            // The direct cast throws InvalidCastException if the shell provider does not implement
            // IZennoDor.
            var propTypes = ((IZennoDor)args.ShellProvider).PropertiesRegistry
                                                                  .GetPropTypes(ElementType.Device, args.Guid, true);
            // When the registry returns null, the combo keeps its existing items. Otherwise the
            // property types are filtered, mapped to names and sorted by key before being
            // appended.
            if (propTypes != null)
            {
                comboBoxEdit5.Properties.Items.AddRange(propTypes.Where(DelegateCache.NodeSelectors.FilterPropType)
                                                                 .Select(DelegateCache.NodeSelectors.GetPropName)
                                                                 .OrderBy(DelegateCache.NodeSelectors.GetSortKey)
                                                                 .ToArray());
            }
            groupName = matcher.TabSettings.selParameterName;
            infoText = matcher.TabSettings.selParameterList;
            // A previously edited settings object overrides the tab page and tree height; for
            // example, a previous prmsTreeHeight of 120 replaces the current one.
            matcher.SelectedSettings = args.PrevEditedSettingsObject as CalcPrmsSettings;
            if (matcher.SelectedSettings != null)
            {
                templatesTab = xtraTabControl3.TabPages.FirstOrDefault(matcher.IsPageOfSelectedTab);
                currentIndex = matcher.SelectedSettings.prmsTreeHeight;
                // The previous group name and list are taken only if the current parameters
                // contain a matching group. Null parameters count as an empty array, so nothing
                // matches and the current values stay.
                if ((matcher.TabSettings.parameters ?? new DeviceParametersGroup[0]).Any(matcher.IsGroupNamedSelected))
                {
                    groupName = matcher.SelectedSettings.selParameterName;
                    infoText = matcher.SelectedSettings.selParameterList;
                }
            }
            Extenders.addImages(imageComboBoxEdit1.LookAndFeel, LargeImageList, SmallImageList);
        }

        /// <summary>
        /// Заполнение редакторов списками значений и настройка оформления.
        /// </summary>
        /// <param name="sender">Объект, инициировавший событие.</param>
        /// <param name="e">Аргументы события.</param>
        private void PopulateLookUpEditors(object sender, EventArgs e)
        {
            var bitItemBuilder = new LookUpItemBuilder();
            comboBoxEdit5.Properties.Buttons[1].ToolTip = StrGroupEditingToolTip;
            // The layout item takes the group's height minus the stored tree height; for example,
            // 400 − 150 gives 250.
            layoutItem10.Height = layoutGroup2.Height - currentIndex;
            // The colours come from the skin of parametersTree, so the expression box follows the
            // active skin. The highlight colour is passed through normalizedColor before it is
            // used for the selection.
            var skin = CommonSkins.GetSkin(parametersTree.LookAndFeel);
            var textColor = skin.Colors[CommonColors.WindowText];
            ExpressionBox.CaretColor = textColor;
            ExpressionBox.ForeColor = textColor;
            ExpressionBox.BackColor = skin.Colors[CommonColors.Window];
            ExpressionBox.SelectionColor = ColorExtenders.normalizedColor(skin.Colors[CommonColors.Highlight]);
            // The field, property and method styles each blend the window text colour with a fixed
            // hue (orange, green or aqua) using the same mixedColor argument, 20.
            FieldStyle = new TextStyle(new SolidBrush(ColorExtenders.mixedColor(textColor, Color.Orange, 20)),
                                       null, FontStyle.Regular);
            PropertyStyle = new TextStyle(new SolidBrush(ColorExtenders.mixedColor(textColor, Color.Green, 20)),
                                          null, FontStyle.Regular);
            MethodStyle = new TextStyle(new SolidBrush(ColorExtenders.mixedColor(textColor, Color.Aqua, 20)),
                                        null, FontStyle.Regular);

            // Clearing inside BeginUpdate/EndUpdate keeps repeated calls from duplicating the kind
            // items. Each item's Value, cast to int, also serves as its image index.
            var kindItems = imageComboBoxEdit1.Properties.Items;
            kindItems.BeginUpdate();
            kindItems.Clear();
            foreach (var item in kindLookUpEditItems)
            {
                kindItems.Add(new ImageComboBoxItem(item.Display, item.Value, (int)item.Value));
            }
            kindItems.EndUpdate();

            lookUpEdit9.Properties.DataSource = proportionLookUpEditItems;
            // Setting each editor's DropDownRows to its item count lets the whole list show
            // without scrolling.
            lookUpEdit9.Properties.DropDownRows = ((LookUpEditItem[])lookUpEdit9.Properties.DataSource).Length;
            TypeEditor.DataSource = typeLookUpEditItems;
            TypeEditor.DropDownRows = typeLookUpEditItems.Length;
            ListEditor.DataSource = listLookUpEditItems;
            ListEditor.DropDownRows = listLookUpEditItems.Length;
            lookUpEdit3.Properties.DataSource = rowLookUpEditItems;
            lookUpEdit3.Properties.DropDownRows = rowLookUpEditItems.Length;
            repositoryLookUpEdit6.DataSource = rowLookUpEditItems;
            repositoryLookUpEdit6.DropDownRows = rowLookUpEditItems.Length;
            lookUpEdit4.Properties.DataSource = totalLookUpEditItems;
            lookUpEdit4.Properties.DropDownRows = totalLookUpEditItems.Length;

            // Enum.GetValues yields one entry per named member, so Distinct keeps aliased names
            // with the same value from appearing twice.
            var returnTypes = ((ReturnType[])Enum.GetValues(typeof(ReturnType))).Distinct()
                              .Select(DelegateCache.NodeSelectors.CreateReturnTypeItem).ToArray();
            lookUpEdit1.Properties.DataSource = returnTypes;
            lookUpEdit1.Properties.DropDownRows = returnTypes.Length;
            comboBoxEdit6.Properties.Items.AddRange(formats);
            lookUpEdit10.Properties.DataSource = updateLookUpEditItems;
            lookUpEdit10.Properties.DropDownRows = updateLookUpEditItems.Length;
            alignmentEdit.Properties.DataSource = alignmentLookUpEditItems;
            alignmentEdit.Properties.DropDownRows = alignmentLookUpEditItems.Length;
            lookUpEdit7.Properties.DataSource = statusDefinedLookUpEditItems;
            lookUpEdit7.Properties.DropDownRows = statusDefinedLookUpEditItems.Length;
            imageComboBoxEdit1.Properties.SmallImages = LargeImageList.ToDEImageCollection();
            imageComboBoxEdit1.Properties.NullText = str_InvalidValue;
            lookUpEdit9.Properties.NullValuePrompt = str_InvalidValue;
            imageComboBoxEdit2.Properties.SmallImages = SmallImageList.ToDEImageCollection();
            imageComboBoxEdit2.Properties.DropDownRows = imageAlignmentLookUpEditItems.Length;
            repositoryImageComboBox2.SmallImages = SmallImageList.ToDEImageCollection();
            repositoryImageComboBox2.DropDownRows = imageAlignmentLookUpEditItems.Length;
            repositoryImageComboBox4.SmallImages = SmallImageList.ToDEImageCollection();
            repositoryImageComboBox4.DropDownRows = imageAlignmentLookUpEditItems.Length;

            // The same ImageComboBoxItem instance is added to all three collections, and each
            // collection is batched in its own BeginUpdate/EndUpdate pair.
            var editorAlignmentItems = imageComboBoxEdit2.Properties.Items;
            var gridAlignmentItems = repositoryImageComboBox2.Items;
            var newRowAlignmentItems = repositoryImageComboBox4.Items;
            editorAlignmentItems.BeginUpdate();
            gridAlignmentItems.BeginUpdate();
            newRowAlignmentItems.BeginUpdate();
            foreach (var item in imageAlignmentLookUpEditItems)
            {
                var comboItem = new ImageComboBoxItem(item.Display, item.Value, (int)item.Value);
                editorAlignmentItems.Add(comboItem);
                gridAlignmentItems.Add(comboItem);
                newRowAlignmentItems.Add(comboItem);
            }
            editorAlignmentItems.EndUpdate();
            gridAlignmentItems.EndUpdate();
            newRowAlignmentItems.EndUpdate();

            // bit walks through 1, 2, 4 and so on, one row at a time. Rows whose Trip or Final is
            // null stay null. For example, with addToTotalMode = 5 (binary 101), rows one and
            // three get Trip = true and row two gets false. After 32 shifts bit becomes 0, so any
            // further rows read false.
            var bit = 1;
            foreach (var info in addGridControlArray)
            {
                if (info.Trip.HasValue)
                {
                    info.Trip = ((int)addToTotalMode & bit) != 0;
                }
                if (info.Final.HasValue)
                {
                    info.Final = ((int)addToTotalFlags & bit) != 0;
                }
                bit <<= 1;
            }
            gridControl1.DataSource = addGridControlArray;
            gridControl4.DataSource = bindingSource10;

            // There is one item per image: the caption is the key without its extension (for
            // example, "arrow.png" becomes "arrow"), the value is the full key, and the image
            // index is i. The one array is added to all three editors.
            var images = ((DevExpress.Utils.ImageCollection)repositoryImageComboBox1.SmallImages).ToAGImageCollection();
            var imageItems = new ImageComboBoxItem[images.Images.Count];
            for (var i = 0; i < images.Images.Count; i++)
            {
                imageItems[i] = new ImageComboBoxItem(Path.ChangeExtension(images.Images.KeyOf(i), null),
                                                      images.Images.KeyOf(i), i);
            }
            repositoryImageComboBox1.Items.AddRange(imageItems);
            repositoryImageComboBox3.Items.AddRange(imageItems);
            imageComboBoxEdit3.Properties.Items.AddRange(imageItems);

            lookUpEdit14.Properties.DataSource = stickingAfterSwitchSignLookUpEditItems;
            lookUpEdit14.Properties.DropDownRows = stickingAfterSwitchSignLookUpEditItems.Length;
            lookUpEdit13.Properties.DataSource = stickingAfterSwitchSignLookUpEditItems;
            lookUpEdit13.Properties.DropDownRows = stickingAfterSwitchSignLookUpEditItems.Length;
            DetectionTypeLookUp.Properties.DataSource = detectionTypeLookUpEditItems;
            DetectionTypeLookUp.Properties.DropDownRows = detectionTypeLookUpEditItems.Length;
            DetectionValueLookUp.Properties.DataSource = detectionTypeLookUpEditItems;
            DetectionValueLookUp.Properties.DropDownRows = detectionTypeLookUpEditItems.Length;
            lookUpEdit12.Properties.DataSource = tolerantBackChangeSignForRaisingLookUpEditItems;
            lookUpEdit12.Properties.DropDownRows = tolerantBackChangeSignForRaisingLookUpEditItems.Length;
            lookUpEdit11.Properties.DataSource = tolerantBackChangeSignForLoweringLookUpEditItems;
            lookUpEdit11.Properties.DropDownRows = tolerantBackChangeSignForLoweringLookUpEditItems.Length;
            lookUpEdit8.Properties.DataSource = imagePositionLookUpEditItems;
            lookUpEdit8.Properties.DropDownRows = imagePositionLookUpEditItems.Length;
            repositoryLookUpEdit2.DataSource = imagePositionLookUpEditItems;
            repositoryLookUpEdit2.DropDownRows = imagePositionLookUpEditItems.Length;
            repositoryLookUpEdit3.DataSource = imagePositionLookUpEditItems;
            repositoryLookUpEdit3.DropDownRows = imagePositionLookUpEditItems.Length;
            repositoryLookUpEdit1.DataSource = operatorLookUpEditItems;
            repositoryLookUpEdit1.DropDownRows = operatorLookUpEditItems.Length;
            repositoryLookUpEdit7.DataSource = operatorLookUpEditItems;
            repositoryLookUpEdit7.DropDownRows = operatorLookUpEditItems.Length;
            #region Перечень битов
            // The display format is built from two resource strings placed around str_bit, and the
            // builder applies it to each bit item.
            bitItemBuilder.Format = global::ResourceStrings.DecryptString("", 63170)
                                  + str_bit
                                  + global::ResourceStrings.DecryptString("", 61800);
            // The range produces 64 items, numbered 0 to 63, one for each bit of a 64-bit value.
            var bitLookUpEditItems = Enumerable.Range(0, 64).Select(bitItemBuilder.CreateBitItem).ToArray();
            #endregion
            repositoryLookUpEdit8.DataSource = bitLookUpEditItems;
            // Copy-paste for SwitchStatusProps is wired to both grid views through the same bar
            // manager. The two calls differ only in the sixth argument: false for MainGridView,
            // true for NewRowGridView.
            GridCopyPasteHelper<SwitchStatusProps>
                .InitializeCopyPaste(GlobalSettings.CommonFields, MainGridView, barManager, null, null, false, true);
            GridCopyPasteHelper<SwitchStatusProps>
                .InitializeCopyPaste(GlobalSettings.CommonFields, NewRowGridView, barManager, null, null, true, true);
            ShowOrHideDsBitDialog();
        }

        /// <summary>
        /// On load, only the visibility of the bit dialog is re-applied, the same final step that
        /// PopulateLookUpEditors performs.
        /// </summary>
        private void OnLoadRefreshCopyPaste(object sender, EventArgs e)
        {
            ShowOrHideDsBitDialog();
        }
    }
}
