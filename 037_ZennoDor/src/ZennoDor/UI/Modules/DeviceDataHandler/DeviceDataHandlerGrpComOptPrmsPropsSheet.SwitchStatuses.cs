/*
 * Handles UI events for the switch-status grids and the related option controls of a device data
 * property sheet. Row button presses and key presses on the switch-status grids are routed to
 * reordering, deleting or caption editing, and each reorder ends by recomputing the Up and Down
 * button states. New rows get a color picked against the items of both grids, plus either the
 * lowest free bit (main grid) or an Or operator (secondary grid). The other handlers show or hide
 * option panels by detection type, enable spin editors from their check boxes, delete parameter
 * rows, set defaults for new stripes and keep the expression editor in step with the focused
 * parameter.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Classes;
using GarraTix.UI;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;

#endregion

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    /// <summary>
    /// Ui tab group properties generic
    /// </summary>
    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl
    {
        #region Methods

        /// <summary>
        /// Moves the focused row one place up or down in the List behind the view's BindingSource,
        /// then refreshes the grid and moves focus with the item. For example, with focus on row 2
        /// and Up pressed, the item is removed from 2, reinserted at 1, and focus goes to 1. It
        /// does nothing unless the data source is a BindingSource over a
        /// List&lt;SwitchStatusProps&gt;. It relies on Up being enabled only above row 0 and Down
        /// only before the last row, which UpdateRowButtonStates sets up.
        /// </summary>
        private void MoveSwitchStatus(ColumnView view, ButtonPredefines direction)
        {
            var bindingSource = view.DataSource as BindingSource;
            if (bindingSource == null)
            {
                return;
            }

            var items = bindingSource.DataSource as List<SwitchStatusProps>;
            if (items == null)
            {
                return;
            }

            var index = view.FocusedRowHandle;
            // The handler is detached while focus is moved in code, so the focused-row handler
            // does not run in the middle of the reorder; it is reattached at the end.
            view.FocusedRowChanged -= OnSwitchStatusFocusedRowChanged;
            var item = items[index];
            // The item is removed before the index shifts, so inserting at index ± 1 puts it
            // exactly one slot away in the shortened list.
            items.RemoveAt(index);
            if (direction == ButtonPredefines.Up)
            {
                index--;
            }
            else
            {
                index++;
            }

            items.Insert(index, item);
            // The list is changed directly, not through the BindingSource, so the grid has to be
            // told to read it again.
            view.GridControl.RefreshDataSource();
            view.FocusedRowHandle = index;
            view.ClearSelection();
            view.SelectRow(view.FocusedRowHandle);
            view.FocusedRowChanged += OnSwitchStatusFocusedRowChanged;
            // The moved row may now be first or last, so the arrow buttons are set again.
            UpdateRowButtonStates(view);
        }

        /// <summary>
        /// Enables the Up and Down row buttons from the focused row's position. The column's button
        /// editor must hold exactly four buttons; with any other count the buttons are left as they
        /// are. Button 1 is enabled above row 0 and button 2 before the last row: with five rows,
        /// row 0 disables button 1, row 4 disables button 2, and rows 1 to 3 enable both.
        /// </summary>
        private static void UpdateRowButtonStates(ColumnView view)
        {
            var buttons = ((RepositoryItemButtonEdit)view.Columns.ColumnByFieldName(ResourceStrings.Decrypt("", 60856)).ColumnEdit).Buttons;
            if (buttons.Count != 4)
            {
                return;
            }

            var rowHandle = view.FocusedRowHandle;
            // A negative handle means no data row has focus, so neither move is allowed.
            if (rowHandle < 0)
            {
                buttons[1].Enabled = false;
                buttons[2].Enabled = false;
                return;
            }

            buttons[1].Enabled = rowHandle > 0;
            buttons[2].Enabled = rowHandle < view.DataRowCount - 1;
        }

        /// <summary>
        /// Up and Down presses reorder through MoveSwitchStatus. Delete goes to the shared delete
        /// helper, with UpdateRowButtonStates as its callback. Other button kinds are ignored. The
        /// grid is found through the in-place editor's Parent.
        /// </summary>
        private void OnGridButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            var grid = (GridControl)((ButtonEdit)sender).Parent;
            var view = (GridView)grid.FocusedView;
            var kind = e.Button.Kind;
            if (kind == ButtonPredefines.Up || kind == ButtonPredefines.Down)
            {
                MoveSwitchStatus(view, e.Button.Kind);
                return;
            }

            if (kind == ButtonPredefines.Delete)
            {
                GridViewExtenders.processDeleteButton(view, e.Button.Kind, UpdateRowButtonStates);
            }
        }

        /// <summary>
        /// Opens the caption editor dialog for the focused switch status, only for the ellipsis
        /// button and only when a row has focus.
        /// </summary>
        private void OnCaptionButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind != ButtonPredefines.Ellipsis)
            {
                return;
            }

            var view = (GridView)((GridControl)((ButtonEdit)sender).Parent).FocusedView;
            var item = (SwitchStatusProps)view.GetFocusedRow();
            if (item == null)
            {
                return;
            }

            // Posts and closes the in-place editor first, so the pending edit is written to the
            // row before its description is read.
            view.PostEditor();
            view.HideEditor();
            var caption = new DeviceMultiCaption(string.Empty);
            // The stored description is parsed into a multi-caption and edited in a modal form. It
            // is written back as a store string only if the form reports a change.
            caption.LoadMultiCaption(item.description);
            var form = new ConstructorEditCaptionForm { RightToLeft = RightToLeft };
            TranslateExtendersUi.TranslateForm(form);
            form.multiCaption = caption;
            form.ShowDialog(this);
            if (form.modified)
            {
                item.description = caption.CreateStore();
            }
        }

        /// <summary>
        /// Passes key presses to the shared Delete-key helper along with the grid's switch-status
        /// list. Nothing happens when the grid is not bound through a BindingSource.
        /// </summary>
        private void OnGridKeyDown(object sender, KeyEventArgs e)
        {
            var view = (GridView)sender;
            var bindingSource = view.GridControl.DataSource as BindingSource;
            if (bindingSource == null)
            {
                return;
            }

            GridViewExtenders.HandleDeleteKey<SwitchStatusProps>(view, bindingSource.DataSource as List<SwitchStatusProps>, e, null);
        }

        /// <summary>
        /// Shows the secondary grid's new-item row at the bottom only while the sender's list is
        /// empty, and hides it once the list has an item. A missing list counts as empty.
        /// </summary>
        private void UpdateNewItemRowPosition(object sender, EventArgs e)
        {
            var bindingSource = ((GridView)sender).GridControl.DataSource as BindingSource;
            if (bindingSource == null)
            {
                return;
            }

            var items = bindingSource.DataSource as List<SwitchStatusProps>;
            var count = items != null ? items.Count : 0;
            SecondaryGridView.OptionsView.NewItemRowPosition = count == 0 ? NewItemRowPosition.Bottom : NewItemRowPosition.None;
        }

        /// <summary>
        /// Sets defaults for a new switch status. ColorProps.getUniqueColor picks its color from
        /// the light palette, given the items of both grids together.
        /// </summary>
        private void InitNewSwitchStatusRow(object sender, InitNewRowEventArgs e)
        {
            var items = ItemsBindingSource.DataSource as List<SwitchStatusProps>;
            var secondaryItems = SecondaryBindingSource.DataSource as List<SwitchStatusProps>;
            var allItems = new List<SwitchStatusProps>();
            if (items != null)
            {
                allItems.AddRange(items);
            }

            if (secondaryItems != null)
            {
                allItems.AddRange(secondaryItems);
            }

            var props = (SwitchStatusProps)((GridView)sender).GetRow(e.RowHandle);
            props.color = ColorProps.getUniqueColor(allItems, ColorProps.lightColorArray);
            if (sender == ItemsGridView)
            {
                // The bit stays -1 only when every bit from 0 to 63 is taken. Otherwise the lowest
                // free bit is used: with bits 0, 1 and 3 taken, the new row gets 2.
                props.bit = -1;
                for (var bit = 0; bit < 64; bit++)
                {
                    if (items.All(s => s.bit != bit))
                    {
                        props.bit = bit;
                        return;
                    }
                }

                return;
            }

            if (sender == SecondaryGridView)
            {
                props.oper = Operator.Or;
            }
        }

        private void OnTabPageChanged2(object sender, TabPageChangedEventArgs e)
        {
            UpdateOptionPanels();
        }

        /// <summary>
        /// On the value tab the detection type comes from ChangesTypeLookUp; on other tabs it comes
        /// from DetectionSourceLookUp. None hides both panels, Any shows only the first, and Value
        /// shows only the second. A value that is not a ChangesDetectionType leaves the panels
        /// unchanged.
        /// </summary>
        private void UpdateOptionPanels()
        {
            XtraTabPage selectedPage = OptionsTabControl.SelectedTabPage;
            var editValue = selectedPage == ValueTabPage ? ChangesTypeLookUp.EditValue : DetectionSourceLookUp.EditValue;
            if (!(editValue is ChangesDetectionType detectionType))
            {
                return;
            }

            PanelControl firstPanel;
            PanelControl secondPanel;
            if (selectedPage == ValueTabPage)
            {
                firstPanel = EditorPanelTop;
                secondPanel = ValuePanel;
            }
            else
            {
                firstPanel = ExpressionPanel;
                secondPanel = EditorPanelBottom;
            }

            switch (detectionType)
            {
                case ChangesDetectionType.None:
                    firstPanel.Hide();
                    secondPanel.Hide();
                    break;
                case ChangesDetectionType.Any:
                    firstPanel.Show();
                    secondPanel.Hide();
                    break;
                case ChangesDetectionType.Value:
                    secondPanel.Show();
                    firstPanel.Hide();
                    break;
            }
        }

        private void OnLimitCheckChanged(object sender, EventArgs e)
        {
            LimitSpinEdit.Enabled = EnableLimitCheck.Checked;
        }

        private void OnThresholdCheckChanged(object sender, EventArgs e)
        {
            ThresholdSpinEdit.Enabled = EnableThresholdCheck.Checked;
        }

        private void OnParameterButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // Only button index 1 does anything here: it deletes the focused parameter row.
            if (e.Button.Index == 1)
            {
                ParametersGridView.DeleteRow(ParametersGridView.FocusedRowHandle);
            }
        }

        private void OnParametersKeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Delete removes the focused row only when a data row has focus, meaning the
            // handle is not negative.
            if (e.KeyCode == Keys.Delete && e.Control && ParametersGridView.FocusedRowHandle >= 0)
            {
                ParametersGridView.DeleteRow(ParametersGridView.FocusedRowHandle);
            }
        }

        /// <summary>
        /// New stripes start with fixed fill, opacity, line and hatch defaults. Rows that are not
        /// DisplaySettingsStripe are left untouched.
        /// </summary>
        private void InitNewStripeRow(object sender, InitNewRowEventArgs e)
        {
            var stripe = ParametersGridView.GetRow(e.RowHandle) as DisplaySettingsStripe;
            if (stripe == null)
            {
                return;
            }

            stripe.FillColor = Color.Red.ToArgb();
            stripe.Opacity = 40;
            stripe.ShowLines = false;
            stripe.HatchStyle = -1;
        }

        /// <summary>
        /// Reloads the member lists and posts the tree's pending edit before the editor text is
        /// reset from the focused parameter's expression. A missing parameter or expression gives
        /// empty text.
        /// </summary>
        private void OnExpressionValidating(object sender, CancelEventArgs e)
        {
            LoadMemberLists();
            parametersTree.PostEditor();
            var parameter = GetFocusedParameter();
            ExpressionEditor.Text = parameter != null && parameter.expression != null ? parameter.expression : string.Empty;
        }

        /// <summary>
        /// An empty editor is reported as null, not as an empty string.
        /// </summary>
        private void OnExpressionQueryResult(object sender, QueryResultValueEventArgs e)
        {
            e.Value = string.IsNullOrEmpty(ExpressionEditor.Text) ? null : ExpressionEditor.Text;
        }

        #endregion
    }
}
