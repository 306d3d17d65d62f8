/*
 * Keeps the option controls of the parameter property sheet in step with the focused node of
 * parametersTree, and writes edits back to the focused parameter. The three Refresh methods each
 * work out an editable flag from the focused node's Tag, then enable a master checkbox and its
 * dependent editors from it. The two Setup handlers edit the parameter's unit or ordinate captions
 * in a dialog. CellValueChanged copies grid edits into the TotalSettings bound to
 * gridBindingSource. The validating handler rebuilds a combo box list from the visible parameters
 * in the tree.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList.Nodes;
using DryIoc;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl
    {
        /// <summary>
        /// A missing or hidden focused node gives a null group, which counts as editable. Only a
        /// DeviceParameter with byDesigner set locks ovk. The dependent editors need both editable
        /// and ovk checked, but paj follows ovk.Checked alone, so a locked but checked ovk still
        /// leaves paj enabled.
        /// </summary>
        private void RefreshShowCommentControls()
        {
            TreeListNode node = parametersTree.FocusedNode;
            DeviceParametersGroup group = node != null && parametersTree.FocusedNode.Visible
                ? (DeviceParametersGroup)parametersTree.FocusedNode.Tag
                : null;
            DeviceParameter deviceParameter = group as DeviceParameter;
            bool editable = deviceParameter == null || !deviceParameter.byDesigner;
            bool flag = editable && ovk.Checked;
            ovk.Enabled = editable;
            ovm.Enabled = flag;
            ovl.Enabled = flag;
            ovn.Enabled = flag;
            pif.Enabled = flag;
            paj.Enabled = ovk.Checked;
        }

        /// <summary>
        /// Same pattern as the comment controls: pib is the master checkbox, and pie and pid follow
        /// it when the parameter is editable.
        /// </summary>
        private void RefreshWarnControls()
        {
            TreeListNode node = parametersTree.FocusedNode;
            DeviceParametersGroup group = node != null && parametersTree.FocusedNode.Visible
                ? (DeviceParametersGroup)parametersTree.FocusedNode.Tag
                : null;
            DeviceParameter deviceParameter = group as DeviceParameter;
            bool editable = deviceParameter == null || !deviceParameter.byDesigner;
            bool flag = editable && pib.Checked;
            pib.Enabled = editable;
            pie.Enabled = flag;
            pid.Enabled = flag;
        }

        /// <summary>
        /// Same pattern with ouu as the master checkbox. Like paj, pai tracks only ouu.Checked.
        /// </summary>
        private void RefreshRoundControls()
        {
            TreeListNode node = parametersTree.FocusedNode;
            DeviceParametersGroup group = node != null && parametersTree.FocusedNode.Visible
                ? (DeviceParametersGroup)parametersTree.FocusedNode.Tag
                : null;
            DeviceParameter deviceParameter = group as DeviceParameter;
            bool editable = deviceParameter == null || !deviceParameter.byDesigner;
            bool flag = editable && ouu.Checked;
            ouu.Enabled = editable;
            ouw.Enabled = flag;
            ouv.Enabled = flag;
            pai.Enabled = ouu.Checked;
        }

        /// <summary>
        /// Edits the focused parameter's unit captions in a modal dialog. Nothing opens when no
        /// parameter is focused.
        /// </summary>
        private void SetupUnitT(object sender, ButtonPressedEventArgs e)
        {
            DeviceParameter parameter = GetFocusedParameter();
            if (parameter is null)
                return;
            DeviceMultiCaption deviceMultiCaption = new DeviceMultiCaption(string.Empty);
            deviceMultiCaption.LoadMultiCaption(parameter.unit);
            var form = new ConstructorEditCaptionForm();
            form.RightToLeft = RightToLeft;
            TranslateExtendersUi.TranslateForm(form);
            form.multiCaption = deviceMultiCaption;
            form.ShowDialog(this);
            // Closing the dialog without changes leaves parameter.unit and the editors untouched.
            if (!form.modified)
                return;
            parameter.unit = deviceMultiCaption.CreateStore();
            // The handler is detached so that showing the new caption does not raise
            // OnUnitCaptionChanged and write the caption back again. It is reattached right after.
            ovx.EditValueChanged -= OnUnitCaptionChanged;
            // The text shown is the caption for the locale resolved from the container's current
            // scope, with an empty string as the fallback.
            ovx.EditValue = MultiCaptionExtenders.get(parameter.unit, string.Empty, GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale);
            ovx.EditValueChanged += OnUnitCaptionChanged;
            // OnUnitTextChanged and then OnOrdinateTextChanged are run directly against the
            // current text edits, unit first.
            OnUnitTextChanged(unitTextEdit, EventArgs.Empty);
            OnOrdinateTextChanged(ordinateTextEdit, EventArgs.Empty);
        }

        /// <summary>
        /// Mirror of SetupUnitT for parameter.ordinate, without the follow-up calls to the text
        /// handlers.
        /// </summary>
        private void SetupOrdinateT(object sender, ButtonPressedEventArgs e)
        {
            DeviceParameter parameter = GetFocusedParameter();
            if (parameter is null)
                return;
            DeviceMultiCaption deviceMultiCaption = new DeviceMultiCaption(string.Empty);
            deviceMultiCaption.LoadMultiCaption(parameter.ordinate);
            var form = new ConstructorEditCaptionForm();
            form.RightToLeft = RightToLeft;
            TranslateExtendersUi.TranslateForm(form);
            form.multiCaption = deviceMultiCaption;
            form.ShowDialog(this);
            if (!form.modified)
                return;
            parameter.ordinate = deviceMultiCaption.CreateStore();
            ozv.EditValueChanged -= OnOrdinateCaptionChanged;
            ozv.EditValue = MultiCaptionExtenders.get(parameter.ordinate, string.Empty, GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale);
            ozv.EditValueChanged += OnOrdinateCaptionChanged;
        }

        /// <summary>
        /// Blocks the focus change while the view's focused value is null.
        /// </summary>
        private void FocusedRowChanged(object sender, CancelEventArgs e)
        {
            e.Cancel = ((GridView)sender).FocusedValue is null;
        }

        /// <summary>
        /// Writes a checkbox or row choice from the grid into the row object, then copies the
        /// totals into the bound TotalSettings.
        /// </summary>
        private void CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            GridView gridView = (GridView)sender;
            PrmTotalAddInfo row = (PrmTotalAddInfo)gridView.GetRow(e.RowHandle);
            if (e.Column == piu)
            {
                // A null Trip stays null, because the edit is applied only to rows that already
                // hold a value. Final below follows the same rule.
                if (row.Trip.HasValue)
                    row.Trip = (bool)e.Value;
            }
            else if (e.Column == piw)
            {
                if (row.Final.HasValue)
                    row.Final = (bool)e.Value;
            }
            else if (e.Column == piy)
            {
                row.Row = (ValueRow)e.Value;
            }
            // The settings are copied after every edit, whatever column changed. The three ValRow
            // fields are read from addGridControlArray by position, so that array needs at least
            // three items.
            TotalSettings totalSettings = (TotalSettings)gridBindingSource.DataSource;
            totalSettings.addToTrip = AddToTrip;
            totalSettings.addToFinal = AddToFinal;
            totalSettings.firstValRow = addGridControlArray[0].Row;
            totalSettings.lastValRow = addGridControlArray[1].Row;
            totalSettings.diffValRow = addGridControlArray[2].Row;
            // Redraws the edited row's parent so it reflects the changed child values.
            gridView.RefreshRow(gridView.GetParentRowHandle(e.RowHandle));
        }

        /// <summary>
        /// The item list is rebuilt from scratch each time the combo validates. BeginUpdate and
        /// EndUpdate bracket the rebuild so the control updates once.
        /// </summary>
        private void cmbGroupsAndParams_validating(object sender, CancelEventArgs e)
        {
            ComboBoxItemCollection comboBoxItems = ((ComboBoxEdit)sender).Properties.Items;
            comboBoxItems.BeginUpdate();
            comboBoxItems.Clear();
            comboBoxItems.Add(ResourceStrings.Decrypt("", 62888));
            comboBoxItems.Add(ResourceStrings.Decrypt("", 60479));
            // Collects the root nodes and then their direct children, so parameters nested deeper
            // than two levels are not listed. Hidden nodes and nodes whose Tag is not a
            // DeviceParameter, such as plain groups, are skipped.
            IEnumerable<DeviceParameter> parameters = Enumerable.Concat<TreeListNode>(parametersTree.Nodes, Enumerable.SelectMany<TreeListNode, TreeListNode>(parametersTree.Nodes, (Func<TreeListNode, IEnumerable<TreeListNode>>)(node => node.Nodes)))
                .Where(node => node.Visible)
                .Select(node => node.Tag as DeviceParameter)
                .Where(parameter => parameter != null);
            foreach (DeviceParameter current in parameters)
            {
                // Each parameter adds two entries built around its name. For three visible
                // parameters the list ends with 2 + 3×2 = 8 items.
                comboBoxItems.Add(ResourceStrings.Decrypt("⴫4016⵨315຃埻", 61919) + current.name + ResourceStrings.Decrypt("⴬3161⵭0310ຈ夂01ຈ፩", 61544));
                comboBoxItems.Add(ResourceStrings.Decrypt("⴬3161⵭0310ຈ姵", 60768) + current.name);
            }
            comboBoxItems.EndUpdate();
        }

        /// <summary>
        /// Re-evaluates the row buttons whenever focus moves in the items grid.
        /// </summary>
        private void OnItemsFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            UpdateRowButtonStates(ItemsGridView);
        }
    }
}
