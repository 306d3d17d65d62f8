/*
 * Event handlers for a property sheet. Switch rows are kept in lists behind binding sources, and
 * buttons on the "description" column delete a row, move it up or down, or open a caption editor.
 * New rows get a colour not used in either switch list and, in the main grid, the lowest free bit.
 * A captions grid is handled separately, and panels are shown or hidden by the selected tab and
 * detection type. Reordering detaches FocusedRowChanged while the list is changed, then reattaches
 * it and refreshes which buttons are enabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using GarraTix;
using GarraTix.Classes;
using GarraTix.UI;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Extenders;
using DevExpress.XtraTab;


namespace ZennoDor.UI.Modules.DeviceDataHandler
{
  public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet: ModuleControl
  {
    /// <summary>
    /// Moves the focused row one place by removing it from the list and reinserting it. For
    /// example, with focus on index 2 and Up, the row is removed and reinserted at 1, and focus
    /// follows it to 1.
    /// </summary>
    void DeleteSwitchRow(ColumnView v,ButtonPredefines m)
    {
      if(v.DataSource is not BindingSource bs)
        return;
      if(bs.DataSource is not List<SwitchStatusProps> list) return;
      var index = v.FocusedRowHandle;
      // Detached so the focus handler does not run while the list is being reordered; reattached
      // after the new row is focused and selected.
      v.FocusedRowChanged-=OnFocusedRowChanged;
      var sc = list[index];
      list.RemoveAt(index);
      if(m==ButtonPredefines.Up)
        index--;
      else
        index++;
      list.Insert(index,sc);
      // A plain List<T> raises no change notifications, so the grid must be told to reload.
      v.GridControl.RefreshDataSource();
      v.FocusedRowHandle = index;
      v.ClearSelection();
      v.SelectRow(v.FocusedRowHandle);
      v.FocusedRowChanged+=OnFocusedRowChanged;
      UpdateDeleteButtonState(v);
    }

    /// <summary>
    /// Only acts when the description editor has exactly four buttons. Index 1 is enabled only when
    /// a row exists above the focused one, and index 2 only when a row exists below it.
    /// </summary>
    static void UpdateDeleteButtonState(ColumnView v)
    {
      var repository=(RepositoryItemButtonEdit)v.Columns.ColumnByFieldName("description").ColumnEdit;
      if(repository.Buttons.Count!=4)
        return;
      var f=v.FocusedRowHandle;
      var buttons=repository.Buttons;
      buttons[1].Enabled=f>0;
      if(f<0)
        buttons[1].Enabled=false;

      // With DataRowCount 3, focus on row 2 disables this button. A negative handle, such as the
      // new-item row, would pass this test, which is why the check below follows.
      buttons[2].Enabled=f<((GridView)v).DataRowCount-1;
      if(f<0)
        buttons[2].Enabled=false;
    }

    void OnGridButtonPressed(object sender,ButtonPressedEventArgs m)
    {
      // The sender is the in-place ButtonEdit, so the view is found through its parent grid
      // control.
      var gridView=(GridView)((GridControl)((ButtonEdit)sender).Parent)!.FocusedView;
      switch(m.Button.Kind)
      {
      case ButtonPredefines.Delete:
        gridView.processDeleteButton(m.Button.Kind,UpdateDeleteButtonState);
        break;
      case ButtonPredefines.Up:
      case ButtonPredefines.Down:
        DeleteSwitchRow(gridView,m.Button.Kind);
        break;
      }
    }
    
    void OnEditCaptionButtonPressed(object sender,ButtonPressedEventArgs m)
    {
      if(m.Button.Kind!=ButtonPredefines.Ellipsis)
        return;
      var repositoryItemSpinEdit6=(ButtonEdit)sender;
      var v=(GridView)((GridControl)repositoryItemSpinEdit6.Parent)!.FocusedView;
      var row=(SwitchStatusProps)v.GetFocusedRow();
      if(row==null)
        return;
      // Commits and closes the active editor, so no pending cell edit is lost when the dialog
      // runs.
      v.PostEditor();
      v.HideEditor();
      var multiCaption=new DeviceMultiCaption(string.Empty);
      multiCaption.LoadMultiCaption(row.description);
      var editCaptionForm=new ConstructorEditCaptionForm{RightToLeft=RightToLeft};
      editCaptionForm.TranslateForm();
      editCaptionForm.multiCaption=multiCaption;
      editCaptionForm.ShowDialog(this);
      // The dialog edits the same multiCaption instance, so its stored form is written back only
      // when the dialog reports a change.
      if(!editCaptionForm.modified) return;
      row.description=multiCaption.CreateStore();
    }

    void OnGridKeyDown(object sender,KeyEventArgs e)
    {
      var gridView=(GridView)sender;
      if(gridView.GridControl.DataSource is not BindingSource bs)
        return;
      gridView.HandleDeleteKey(bs.DataSource as List<SwitchStatusProps>,e,null);
    }
    
    void UpdateNewRowPosition(object sender,EventArgs e)
    {
      var bindingSource=((GridView)sender).GridControl.DataSource as BindingSource;
      if(bindingSource==null)
        return;
      var list=bindingSource.DataSource as List<SwitchStatusProps>;
      var i = list!=null ? list.Count : 0;
      // The new-item row is shown at the bottom only while the list is empty; otherwise it is
      // hidden.
      NewRowGridView.OptionsView.NewItemRowPosition=i==0? NewItemRowPosition.Bottom:NewItemRowPosition.None;
    }
    
    void OnInitNewSwitchRow(object sender,InitNewRowEventArgs e)
    {
      var ds1=SwitchesBindingSource.DataSource as List<SwitchStatusProps>;
      var ds2=ExtraBindingSource.DataSource as List<SwitchStatusProps>;
      var list=new List<SwitchStatusProps>();
      if(ds1!=null)
        list.AddRange(ds1);
      if(ds2!=null)
        list.AddRange(ds2);
      var row1=(SwitchStatusProps)((GridView)sender).GetRow(e.RowHandle);
      // Both lists are combined so the colour is unique across the switches and the extra rows.
      row1.color=ColorProps.getUniqueColor(list,ColorProps.lightColorArray);
      if(sender==MainGridView)
      {
        row1.bit=-1;
        var i=0;
        // Picks the lowest bit from 0 to 63 that no row in the switches list uses. For example,
        // used bits {0,1,3} give 2. If all 64 are taken, bit stays -1.
        while(i<64)
        {
          if(!ds1.All(m1 => m1.bit!=i))
          {
            i++;
            continue;
          }
          row1.bit=i;
          break;
        }
      }
      else if(sender==NewRowGridView)
      {
        row1.oper=Operator.OR;
      }
    }
    
    void OnTabPageChanged(object sender,TabPageChangedEventArgs e)
    {
      UpdateTabPanelVisibility();
    }
    
    void UpdateTabPanelVisibility()
    {
      var xtraTabPage=SettingsTabControl.SelectedTabPage;
      // The Expression tab reads the detection type lookup; other tabs read the detection value
      // lookup.
      var editValue=xtraTabPage==ExpressionTabPage? DetectionTypeLookUp.EditValue: DetectionValueLookUp.EditValue;
      if(editValue is not ChangesDetectionType changesDetectionType)
        return;
      PanelControl panelControl1;
      PanelControl panelControl2;
      if(xtraTabPage==ExpressionTabPage)
      {
        panelControl1=LeftPanel;
        panelControl2=MainPanel;
      }
      else
      {
        panelControl1=DetailsPanel;
        panelControl2=RightPanel;
      }
      // LastValue hides both panels, WindowedTimeout shows only the first, and WindowedCounts
      // shows only the second. Any other value leaves both panels as they are.
      switch(changesDetectionType)
      {
      case ChangesDetectionType.LastValue:
        panelControl1.Hide();
        panelControl2.Hide();
        break;
      case ChangesDetectionType.WindowedTimeout:
        panelControl1.Show();
        panelControl2.Hide();
        break;
      case ChangesDetectionType.WindowedCounts:
        panelControl2.Show();
        panelControl1.Hide();
        break;
      }
    }

    void ToggleIntervalEnabled(object sender, System.EventArgs e)
    {
      IntervalSpinEdit.Enabled=IntervalCheckEdit.Checked;
    }

    void ToggleTimeoutEnabled(object sender, System.EventArgs e)
    {
      TimeoutSpinEdit.Enabled=TimeoutCheckEdit.Checked;
    }

    void OnDeleteButtonPressed(object sender,ButtonPressedEventArgs e)
    {
      // Only the button at index 1 deletes the focused caption row.
      if(e.Button.Index == 1)
      {
        CaptionsGridView.DeleteRow(CaptionsGridView.FocusedRowHandle);
      }
    }

    void OnDeleteKeyDown(object sender, KeyEventArgs e)
    {
      var key=e.KeyCode;
      // Deletes only on Ctrl+Delete, and only when a real row has focus.
      if(key != Keys.Delete || !e.Control || CaptionsGridView.FocusedRowHandle<0)
        return;
      CaptionsGridView.DeleteRow(CaptionsGridView.FocusedRowHandle);
    }

    void OnInitNewCaptionRow(object sender, InitNewRowEventArgs e)
    {
      var interactiveCapProps=CaptionsGridView.GetRow(e.RowHandle) as DisplaySettingsStripe;
      if(interactiveCapProps==null) return;
      // New stripes default to red fill at opacity 40, with lines off and hatch style -1.
      interactiveCapProps.FillColor=Color.Red.ToArgb();
      interactiveCapProps.Opacity=40;
      interactiveCapProps.ShowLines=false;
      interactiveCapProps.HatchStyle=-1;
    }

    void OnExpressionValidating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      LoadCompletionItems();
      // Commits the tree's editor before reading the focused parameter, so the box shows its
      // current expression, or empty text when there is none.
      parametersTree.PostEditor();
      var deviceParameter=GetFocusedParameter();
      ExpressionBox.Text=deviceParameter==null || deviceParameter.expression==null? String.Empty: deviceParameter.expression;
    }

    void OnExpressionQueryResult(object sender,QueryResultValueEventArgs e)
    {
      // Empty text is reported as null rather than an empty string.
      e.Value=string.IsNullOrEmpty(ExpressionBox.Text)? null: ExpressionBox.Text;
    }
  }
}
