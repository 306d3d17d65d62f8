/*
 * A settings editor for geofences. It picks them either from a checked tree list or from a named
 * project property of object- or integer-array type, and it also holds two flags. The constructor
 * hides the bottom and right panels and copies a tree-list lookup repository into itemsTreeList.
 * On Load the property combo is filled from the properties registry. GetSettings packs the control
 * state into GeoFenceSettings, and RestoreSettings writes it back and then refreshes which input
 * is enabled.
 */
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using ZennoDor.UI.Classes;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
    public partial class GeoFencesUC : BasicItemUC
    {
        /// <summary>
        /// Filled on Load; stays null when baseShellProvider is null, and the combo is then left
        /// empty.
        /// </summary>
        private Dictionary<string, PropType>? projectPropertyGroupNames;


        public GeoFencesUC()
        {
            InitializeComponent();
        }

        public GeoFencesUC(GarraTix.UI.IZennoDor _baseShellProvider, Guid _CurrGuid, List<global::ZennoDor.Modules.DeviceDataHandler.DesignerParam> ParamsList, global::ZennoDor.Modules.DeviceDataHandler.DesignerParamExpression _currParam)
             : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            InitializeComponent();
            SetBottomPanelVisibility(false);
            SetRightPanelVisibility(false);
            // If the repository does not yield a RepositoryItemTreeListLookUpEdit, itemsTreeList
            // keeps its designer settings.
            RepositoryItemTreeListLookUpEdit? repositoryItem = new RegistryMultiValuePersistentRepository(baseShellProvider, UserLookAndFeel.Default, new PropType[] { PropType.PROP_OBJ_ARRAY }, null, false, false, true).GetRepositoryItem(PropType.PROP_OBJ_ARRAY, null) as RepositoryItemTreeListLookUpEdit;
            if (repositoryItem != null)
            {
                itemsTreeList.Properties.Assign(repositoryItem);
            }
        }

        /// <summary>
        /// Заполняем combobox со всеми свойствами типа Group и GeoZonesArray
        /// </summary>
        private void InitPropertiesList(object? sender, EventArgs e)
        {
            if (baseShellProvider != null)
            {
                projectPropertyGroupNames = baseShellProvider.PropertiesRegistry.GetPropTypes(ElementType.PROPERTY, CurrGuid, true);
            }
            if (projectPropertyGroupNames != null)
            {
                // Only names whose type is PROP_OBJ_ARRAY or PROP_INT_ARRAY are offered; a
                // property of any other type never appears in the list.
                propertyComboBox.Properties.Items.AddRange(projectPropertyGroupNames.Where(entry => entry.Value == PropType.PROP_OBJ_ARRAY || entry.Value == PropType.PROP_INT_ARRAY).Select(e => e.Key).ToList());
            }
        }

        public override global::ZennoDor.Modules.DeviceDataHandler.BasicSettings GetSettings()
        {
            TreeList treeList = itemsTreeList.Properties.TreeList;

            return new global::ZennoDor.Modules.DeviceDataHandler.GeoFenceSettings
            {
                // PropertyName and GFGuidList are both saved whichever mode is chosen; ByProperty
                // tells the reader which one applies.
                ByProperty = byPropertyCheckEdit.Checked,
                GFGuidList = RegistryValuePersistentRepository.GetCheckedGuids(treeList),
                PropertyName = propertyComboBox.Text,
                supportOverlays = absOverlaysCheckEdit.Checked,
                detectRoutes = detectRoutesCheckEdit.Checked,
            };
        }

        public override void RestoreSettings(global::ZennoDor.Modules.DeviceDataHandler.BasicSettings settings)
        {
            if (settings is global::ZennoDor.Modules.DeviceDataHandler.GeoFenceSettings geoFenceSettings)
            {
                byPropertyCheckEdit.Checked = geoFenceSettings.ByProperty;
                // Called directly so the enabled state of the tree list and combo matches the
                // restored mode without relying on an event.
                OptionButton_CheckedChanged(null, null);
                // Checked nodes are set in the tree first, then EditValue is given the same list
                // so the closed editor shows them.
                RegistryMultiValuePersistentRepository.SetCheckedNodes(itemsTreeList.Properties.TreeList, geoFenceSettings.GFGuidList);
                itemsTreeList.EditValue = geoFenceSettings.GFGuidList;
                propertyComboBox.Text = geoFenceSettings.PropertyName;
                absOverlaysCheckEdit.Checked = geoFenceSettings.supportOverlays;
                detectRoutesCheckEdit.Checked = geoFenceSettings.detectRoutes;
            }
        }

        private void OptionButton_CheckedChanged(object? sender, EventArgs? e)
        {

            // The two inputs are mutually exclusive: list mode enables only the tree, property
            // mode only the combo.
            itemsTreeList.Enabled = byListCheckEdit.Checked;
            propertyComboBox.Enabled = !byListCheckEdit.Checked;
        }

        /// <summary>
        /// Показываем добавление или исправлением группы/массива геозон
        /// </summary>
        private void propertyComboBox_ButtonPressed(object? sender, ButtonPressedEventArgs e)
        {
            // Only the Plus button, the second button added in the designer, opens the editor.
            if (e.Button.Kind != ButtonPredefines.Plus)
            {
                return;
            }
            var obj = (sender as ComboBoxEdit)!.EditValue as string;
            // The editor opens for an object-array property named by the current combo value,
            // which may be null when nothing is typed.
            var param = new RegistryProperty(obj) { type = PropType.PROP_OBJ_ARRAY };

            ((IPropertiesRegistryProvider)baseShellProvider.PropertiesRegistry).ShowGroupPropertyEditor(ElementType.PROPERTY, CurrGuid, param, false, false);
        }

        private void Obj_EditValueChanged(object? sender, EventArgs e)
        {
            var obj = (sender as ComboBoxEdit)!;
            var newValue = obj.EditValue as string;
            // Buttons[1] is the Plus button; it is enabled only while the typed name passes
            // checkPropertyName.
            obj.Properties.Buttons[1].Enabled = RegistryProperty.checkPropertyName(newValue);
        }

        private void PropertyComboBox_KeyPress(object? sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Setting Handled drops the key, so only letters, digits, underscore and control keys
            // such as Backspace get through.
            e.Handled = !(char.IsControl(e.KeyChar) || (char.IsLetterOrDigit(e.KeyChar) || e.KeyChar == '_'));
        }

        private void PropertyComboBox_EditValueChanging(object? sender, ChangingEventArgs e)
        {
            // Pasted or assigned values get the same check: "zone_1" is accepted, "zone-1" is
            // cancelled, an empty string passes, and a non-string value is cancelled.
            e.Cancel = !(e.NewValue is String s && s.All(e => char.IsControl(e) || (char.IsLetterOrDigit(e) || e == '_')));
        }
    }
}
