/*
 * Lets the user edit the editor behind the currently selected layout item. When the owner layout
 * control's selection changes, the editor's current settings are loaded into the form: name (kept
 * in Tag), tooltip, bold font, min/max for spin and progress editors, and the item list for radio
 * groups and lookups. Each change handler writes its value straight back to that editor. Two
 * pieces of state are shared: selectedControl, and the list bound to the grid through
 * bindingSource, which UpdateValues copies back into the radio group or lookup.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Customization;

namespace BeldaNo
{
    public partial class CustomizationForm : UserCustomizationForm
    {
        /// <summary>
        /// The editor being customized, or null when the selection is not a LayoutControlItem
        /// holding a BaseEdit; every write-back handler checks it first.
        /// </summary>
        BaseEdit selectedControl;
        public CustomizationForm()
        {
            InitializeComponent();
        }

        #region Свойства

        /// <summary>
        /// The grid's rows, read from and written to bindingSource; null after TurnOff, and a copy
        /// of the radio group or lookup items after TurnOn.
        /// </summary>
        private List<PropertyControlSubItem> EditList
        {
            get => bindingSource.DataSource as List<PropertyControlSubItem>;
            set => bindingSource.DataSource = value;
        }



        #endregion

        private void CustomizationForm_Load(object sender, EventArgs e)
        {
            // Skipped in the designer, where OwnerControl is not wired to a live layout.
            if (DesignMode) return;
            OwnerControl.ItemSelectionChanged += OwnerControl_ItemSelectionChanged;
            // A null sender is not a LayoutControlItem, so this starts the form in the disabled
            // TurnOff state.
            OwnerControl_ItemSelectionChanged(null, null);
        }

        private void OwnerControl_ItemSelectionChanged(object sender, EventArgs e)
        {
            // Groups, empty items and items holding a non-BaseEdit control all fall through to
            // TurnOff.
            if (!(sender is LayoutControlItem item) || !(item.Control is BaseEdit baseEdit))
            {
                TurnOff();
                return;
            }
            TurnOn(baseEdit);
            Focus();
            txtName.Focus();
        }

        private void TurnOff()
        {
            // Cleared first so the change events raised by resetting the editors below find no
            // control and write nothing back to the previous selection.
            selectedControl = null;
            txtName.Text = string.Empty;
            txtHint.Text = string.Empty;
            chbHintBold.Checked = false;
            chbRealType.Checked = false;
            EditList = null;

            txtName.Enabled = false;
            txtHint.Enabled = false;
            chbHintBold.Enabled = false;
            grid.Enabled = false;
            chbRealType.Enabled = false;
            numberEditMax.Enabled = false;
            numberEditMin.Enabled = false;
        }

        private void TurnOn(BaseEdit baseEdit)
        {
            // Set before the editors are filled, so each assignment below fires its change
            // handler, which writes the same value back. A control with no string Tag gets an
            // empty name and is therefore turned pink by OnTxtNameTextChanged.
            selectedControl = baseEdit;

            txtName.Enabled = true;
            txtName.Text = selectedControl.Tag as string ?? string.Empty;


            txtHint.Enabled = true;
            txtHint.EditValue = selectedControl.ToolTip;

            chbHintBold.Enabled = true;
            chbHintBold.Checked = selectedControl.Font.Bold;


            switch (selectedControl)
            {
                case SpinEdit spinEdit:
                    grid.Enabled = false;
                    columnValue.Visible = false;

                    chbRealType.Enabled = true;
                    chbRealType.Checked = spinEdit.Properties.IsFloatValue;

                    numberEditMin.Enabled = true;
                    // Spin limits are decimal and may be fractional, so no mask is applied;
                    // progress limits below are int and use "f0".
                    numberEditMin.Value = spinEdit.Properties.MinValue;
                    numberEditMin.Properties.EditMask = string.Empty;

                    numberEditMax.Enabled = true;
                    numberEditMax.Value = spinEdit.Properties.MaxValue;
                    numberEditMax.Properties.EditMask = string.Empty;
                    break;
                case ProgressBarControl progress:
                    grid.Enabled = false;
                    columnValue.Visible = false;

                    chbRealType.Enabled = false;

                    numberEditMin.Enabled = true;
                    numberEditMin.Value = progress.Properties.Minimum;
                    numberEditMin.Properties.EditMask = "f0";

                    numberEditMax.Enabled = true;
                    numberEditMax.Value = progress.Properties.Maximum;
                    numberEditMax.Properties.EditMask = "f0";
                    break;
                case RadioGroup radioGroup:
                    numberEditMin.Enabled = false;
                    numberEditMax.Enabled = false;
                    chbRealType.Enabled = false;
                    grid.Enabled = true;
                    columnValue.Visible = true;
                    // Each radio item's Value must be a boxed int, or this unboxing cast throws.
                    EditList = radioGroup.Properties.Items.Select(item => new PropertyControlSubItem { Value = (int)item.Value, Caption = item.Description }).ToList();
                    break;
                case LookUpEdit lookUpEdit:
                    numberEditMin.Enabled = false;
                    numberEditMax.Enabled = false;
                    chbRealType.Enabled = false;
                    columnValue.Visible = false;
                    grid.Enabled = true;
                    // A DataSource that is not a PropertyControlSubItem array yields an empty
                    // list; ToList copies the items, so edits reach the lookup only through
                    // UpdateValues.
                    EditList = (lookUpEdit.Properties.DataSource as PropertyControlSubItem[] ?? new PropertyControlSubItem[0]).ToList();
                    break;
                default:
                    chbRealType.Enabled = false;
                    numberEditMin.Enabled = false;
                    numberEditMax.Enabled = false;
                    columnValue.Visible = false;
                    grid.Enabled = false;
                    break;
            }
        }

        private void OnTxtHintTextChanged(object sender, EventArgs e)
        {
            // The hint is copied on every keystroke.
            if (selectedControl != null) selectedControl.ToolTip = txtHint.Text;
        }

        private void OnTxtNameTextChanged(object sender, EventArgs e)
        {
            if (selectedControl == null) return;
            selectedControl.Tag = txtName.Text;
            // An empty name is flagged with a pink background until text is entered.
            if (string.IsNullOrEmpty(txtName.Text))
                selectedControl.BackColor = Color.Pink;
            else
                selectedControl.ResetBackColor();
        }

        private void OnChbHintBoldCheckedChanged(object sender, EventArgs e)
        {
            if (selectedControl != null)
                selectedControl.Font = chbHintBold.Checked
                    ? new Font(selectedControl.Font, FontStyle.Bold)
                    : new Font(selectedControl.Font, FontStyle.Regular);
        }

        private void OnChbRealTypeCheckedChanged(object sender, EventArgs e)
        {
            if (!(selectedControl is SpinEdit spin)) return;
            spin.Properties.IsFloatValue = chbRealType.Checked;
            // Integer spins get the "f0" mask; fractional ones get none.
            spin.Properties.EditMask = chbRealType.Checked ? "" : "f0";
        }

        private void OnNumberEditMinValueChanged(object sender, EventArgs e)
        {
            switch (selectedControl)
            {
                case SpinEdit spin:
                    spin.Properties.MinValue = numberEditMin.Value;
                    break;
                case ProgressBarControl progress:
                    // The decimal is truncated toward zero, so 2.7 becomes Minimum 2.
                    progress.Properties.Minimum = (int)numberEditMin.Value;
                    break;
            }
        }

        private void OnNumberEditMaxValueChanged(object sender, EventArgs e)
        {
            switch (selectedControl)
            {
                case SpinEdit spin:
                    spin.Properties.MaxValue = numberEditMax.Value;
                    break;
                case ProgressBarControl progress:
                    progress.Properties.Maximum = (int)numberEditMax.Value;
                    break;
            }
        }

        /// <summary>
        /// Fires after a grid row, including a newly added one, is committed.
        /// </summary>
        private void OnRepositoryItemRowUpdated(object sender, RowObjectEventArgs e)
        {
            if (selectedControl == null) return;
            UpdateValues();
        }

        /// <summary>
        /// Rebuilds the selected editor's item list from EditList. A lookup receives a fresh array
        /// and a radio group is cleared and refilled in list order; any other editor is left
        /// untouched.
        /// </summary>
        private void UpdateValues()
        {
            if (!(selectedControl is RadioGroup radioGroup))
            {
                if (!(selectedControl is LookUpEdit lookUpEdit))
                    return;
                lookUpEdit.Properties.DataSource = null;
                lookUpEdit.Properties.DataSource = (EditList ?? new List<PropertyControlSubItem>()).ToArray();
                return;
            }

            radioGroup.Properties.Items.Clear();
            if (EditList == null) return;
            // Item.Value is passed as the radio item's value and Caption as its description.
            radioGroup.Properties.Items.AddRange(EditList.Select(item => new RadioGroupItem(item.Value, item.Caption))
                                                              .ToArray());
        }

        private void ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (EditList == null) return;

            // Gives -1 when the focused row is the new-item row or otherwise not in the list, so
            // the button does nothing.
            int id = EditList.IndexOf(gridView.GetFocusedRow() as PropertyControlSubItem);
            if (id == -1) return;

            switch (e.Button.Kind)
            {
                case DevExpress.XtraEditors.Controls.ButtonPredefines.Delete:
                    gridView.DeleteRow(gridView.FocusedRowHandle);
                    UpdateValues();
                    break;
                case DevExpress.XtraEditors.Controls.ButtonPredefines.Down:
                    int newId = id + 1;
                    // With three rows, Down on index 2 gives newId 3, equal to Count, so the last
                    // row stays put.
                    if (newId == EditList.Count) return;
                    Swap(id, newId);
                    Refresh(newId);
                    break;
                case DevExpress.XtraEditors.Controls.ButtonPredefines.Up:
                    if (id == 0) return;
                    int newid = id - 1;
                    Swap(id, newid);
                    Refresh(newid);
                    break;
            }
        }

        /// <summary>
        /// Exchanges two entries of EditList in place; the callers have already checked both
        /// indices are in range.
        /// </summary>
        private void Swap(int index1, int index2)
        {
            PropertyControlSubItem work = EditList[index1];
            EditList[index1] = EditList[index2];
            EditList[index2] = work;
        }

        /// <summary>
        /// Focus moves to the new position before the grid reloads, so the moved row stays
        /// selected. UpdateValues then pushes the new order to the control; for example, Up on
        /// index 1 swaps rows 0 and 1 and focuses row 0.
        /// </summary>
        private void Refresh(int id)
        {
            gridView.FocusedRowHandle = gridView.GetRowHandle(id);
            grid.RefreshDataSource();
            UpdateValues();
        }
    }
}
