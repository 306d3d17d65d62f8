/*
 * Handles the tree-list events of the registry property sheet. It draws a horizontal line through
 * inherited rows whose Cross flag is set, and opens the group property editor when an inherited
 * row is double-clicked. It orders string cells with NumCompare and shows captions in unbound
 * columns, which read from and write to clonedPropertySettings by property name. A caption button
 * runs a multi-caption dialog and stores the result in that property's settings Description.
 * OnModified only counts changes in descChangeCount.
 */
using System;
using GarraTix.UI;
using GarraTix;
using GarraTix.UI.ModuleProviders;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.Utils;
using DevExpress.Data;
using ZennoDor.Modules.PropertiesRegistry;
using GarraTix.Classes.Properties;
using GarraTix.Extenders;
using ZennoDor.UI.Extenders;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using ZennoDor.UI.Modules.DeviceDataHandler;

namespace ZennoDor.UI.Modules.PropertiesRegistry
{
    public partial class PropertiesRegistryGrpComOptSheet : ModuleControl
    {
        #region PropertiesRegistryGrpSheet

        private void DrawInheritedRowConnector(object sender, CustomDrawRowEventArgs e)
        {
            // Rows whose inherited record does not have Cross set are drawn normally, with no
            // line.
            if (!((InheritedRegistryProperty)inheritedTree.GetDataRecordByNode(e.RowInfo.Node)).Cross)
                return;

            // Vertical midpoint of the row, so the line passes through the centre of the text.
            float verticalMiddle = (e.Bounds.Top + e.Bounds.Bottom) / 2;
            // The line starts 16 pixels further right for each node level and runs to the right
            // edge: a level-2 node with Left 0 starts at 32.
            e.Graphics.DrawLine(e.Appearance.GetForePen(e.Cache), e.RowInfo.Node.Level * 16 + e.Bounds.Left, verticalMiddle, e.Bounds.Right, verticalMiddle);
        }

        private void OnTreeMouseDoubleClick(object sender, EventArgs e)
        {
            // Only DevExpress mouse arguments carry a click location, so any other event arguments
            // are ignored.
            DevExpress.Utils.DXMouseEventArgs mouseEventArgs = e as DevExpress.Utils.DXMouseEventArgs;
            if (mouseEventArgs == null)
                return;

            TreeListHitInfo hitInfo = inheritedTree.CalcHitInfo(mouseEventArgs.Location);
            if (hitInfo.Node == null)
                return;

            InheritedRegistryProperty regProp = inheritedTree.GetDataRecordByNode(hitInfo.Node) as InheritedRegistryProperty;
            if (regProp == null)
                return;

            // The editor is opened for the element that owns the inherited property, found through
            // ParentElementGuid together with elementType.
            RegistryProperty regRegistryProperty = regProp.Property;
            if (regRegistryProperty == null)
                return;

            ((GarraTix.UI.ModuleProviders.IPropertiesRegistryProvider)zennoDor.PropertiesRegistry).ShowGroupPropertyEditor(elementType, regProp.ParentElementGuid, regRegistryProperty, true, false);
        }

        private void OnCompareNodeValues(object sender, CompareNodeValuesEventArgs e)
        {
            // If either value is not a string, e.Result is left as the tree set it.
            string regText_A_B_String_String = e.NodeValue1 as string;
            if (regText_A_B_String_String == null)
                return;

            string regText_B_String = e.NodeValue2 as string;
            if (regText_B_String == null)
                return;

            // Ordering of two string cells comes from the NumCompare extension.
            e.Result = regText_A_B_String_String.NumCompare(regText_B_String);
        }

        private void OnRegistryCustomColumnData(object sender, TreeListCustomColumnDataEventArgs e)
        {
            // captionColumn2 is unbound, so its text comes from clonedPropertySettings keyed by
            // the property's name.
            if (e.Column != captionColumn2)
                return;

            RegistryProperty regProperty = e.Row as RegistryProperty;
            if (regProperty == null)
                return;

            if (e.IsGetData)
            {
                e.Value = PropertiesRegistrySettings.GetCaptionByName(regProperty.name, clonedPropertySettings);
                return;
            }

            if (e.IsSetData)
                PropertiesRegistrySettings.SetCaptionByName(regProperty.name, e.Value as string, clonedPropertySettings);
        }

        private void OnCaptionButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            RegistryProperty focusedProperty = propertiesTree.GetFocusedRow() as RegistryProperty;
            if (focusedProperty == null)
                return;

            // GetOrCreate means a property with no settings entry gets one before its caption is
            // edited.
            PropertyRegistrySettings settings = PropertiesRegistrySettings.GetOrCreateSettingsByName(focusedProperty.name, clonedPropertySettings);
            DeviceMultiCaption multiCaption = new DeviceMultiCaption(focusedProperty.name);
            multiCaption.LoadMultiCaption(settings.Description);

            // The dialog takes its RightToLeft setting from this control.
            ConstructorEditCaptionForm componentOwnerForm = new ConstructorEditCaptionForm() { RightToLeft = RightToLeft };
            TranslateExtendersUi.TranslateForm(componentOwnerForm);
            componentOwnerForm.multiCaption = multiCaption;
            componentOwnerForm.ShowDialog(this);
            // A dialog closed without changes leaves the settings untouched.
            if (!componentOwnerForm.modified)
                return;

            settings.Description = multiCaption.CreateStore();
            // Refreshing the focused node makes the caption column read the new Description again.
            propertiesTree.RefreshNode(propertiesTree.FocusedNode);
        }

        private void OnModified(object sender, EventArgs e)
        {
            // Each call raises the counter by one, and nothing in this code lowers it.
            descChangeCount++;
        }

        private void OnInheritedCustomColumnData(object sender, TreeListCustomColumnDataEventArgs e)
        {
            // checkColumn shows the caption of the inherited property and only handles reads, so
            // any value set through it is ignored.
            if (e.Column != checkColumn)
                return;

            InheritedRegistryProperty regProp = e.Row as InheritedRegistryProperty;
            if (regProp == null)
                return;

            if (e.IsGetData)
                e.Value = PropertiesRegistrySettings.GetCaptionByName(regProp.name, clonedPropertySettings);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components only when called from Dispose and not from a
            // finalizer.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
