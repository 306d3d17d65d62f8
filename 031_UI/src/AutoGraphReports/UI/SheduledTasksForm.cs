/*
 * Shows the scheduled report-export tasks in a grid and lets the user add, edit, delete, run, copy
 * and paste them. The host calls GetControlSettings, which turns each stored
 * AutoGraphReports.SheduleTask into a UI SheduleTask held in sheduledTasks. SetControlSettings
 * turns them back, with each task's reports, when settings are saved. Each handler that changes
 * sheduledTasks then rebinds the grid to a new OfType sequence over the list. Load dereferences
 * shell, so shell has to be set before the control loads.
 */
using GarraTix;
using GarraTix.UI;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Polenter.Serialization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace AutoGraphReports.UI
{
  public class SheduledTasksForm : ModuleControl
  {
    internal GarraTix.UI.IZennoDor shell;
    /// <summary>
    /// Custom clipboard format name. Export writes under it, and import and the paste menu item
    /// test for it, so all of them must use the same string.
    /// </summary>
    private string clipboardFormat = "com.obrivio.ag3.exportschedules";
    /// <summary>
    /// Working copy edited by the grid and the dialogs. It is created only in GetControlSettings,
    /// so the add, delete, paste and save handlers that dereference it depend on settings having
    /// been loaded first.
    /// </summary>
    private SheduledTasksList sheduledTasks;
    [Translatable]
    public string str_Confirmation = "Confirmation";
    [Translatable]
    public string str_AreYouSure = "Are you sure";
    [Translatable]
    public string str_Warning = "Warning";
    [Translatable]
    public string str_SelectTaskToRun = "Select task to run";
    [Translatable]
    public string str_TaskSuccessfullyExecuted = "Task successfully executed";
    [Translatable]
    public string str_ErrorDuringTaskExecution = "Error during task execution";
    [Translatable]
    public string str_Error = "Error";
    [Translatable]
    public string str_TaskIncorrect = "Task incorrect";
    /// <summary>
    /// These static captions are copied into ReportsList's static captions in Load. Because they
    /// are static, every instance of this control shares them.
    /// </summary>
    [Translatable]
    public static string str_DynamicGroup;
    [Translatable]
    public static string str_DynamicTripReport;
    [Translatable]
    public static string str_DynamicTabularReport;
    [Translatable]
    public static string str_DynamicFinalReport;
    private IContainer components;
    private PanelControl panelControl2;
    private PanelControl panelControl1;
    private GridControl gridControl1;
    private GridView gridView1;
    private GridColumn colTaskName;
    private GridColumn colTimeFrom;
    private GridColumn colEveryDay;
    private GridColumn colTimeToLastWorkDay;
    private SimpleButton btn_DeleteTask;
    private SimpleButton btn_EditTask;
    private SimpleButton btn_AddTask;
    private ImageCollection imageCollection1;
    private PanelControl panelControl3;
    private CheckEdit check_EnableSheduler;
    private SimpleButton btn_RunTasks;
    private GridColumn colIsEnabled;
    private RepositoryItemCheckEdit repositoryItemCheckEdit1;
    private PopupMenu popupMenu1;
    private BarButtonItem barButtonItem1;
    private BarButtonItem barButtonItem2;
    private BarManager barManager1;
    private BarDockControl barDockControl1;
    private BarDockControl barDockControl2;
    private BarDockControl barDockControl3;
    private BarDockControl barDockControl4;

    public SheduledTasksForm() => this.InitializeComponent();

    /// <summary>
    /// Returns at once when ReportsList already holds reports, so the shared static list is filled
    /// only while it is empty. It also returns without filling when the first module settings entry
    /// is not ModComSettings. For example, with TwoLetterLang "en", path1 becomes
    /// ModulesFolder\AutoGRAPHReports\Resources\en.
    /// </summary>
    private void ModuleControl1_Load(object sender, EventArgs e)
    {
      if (ReportsList.reports != null && ReportsList.reports.Count != 0)
        return;
      if (!(this.shell.GetMySettings(SettingsType.MComUserSetting, ElementType.Module, Guid.Empty, InheritType.None)[0] is ModComSettings mySettings))
        return;
      string str1 = this.shell.GetAbsoluteFileName(this.shell.UserDataFolder, mySettings.UserTemplatesPath, true);
      string path1 = System.IO.Path.Combine(this.shell.ModulesFolder, "AutoGRAPHReports", "Resources", this.shell.TwoLetterLang);
      // The captions are assigned before ReFillReportsList, so they are already in place when the
      // refill runs.
      ReportsList.str_DynamicGroup = AutoGraphReports.UI.SheduledTasksForm.str_DynamicGroup;
      ReportsList.str_DynamicTripReport = AutoGraphReports.UI.SheduledTasksForm.str_DynamicTripReport;
      ReportsList.str_DynamicTabularReport = AutoGraphReports.UI.SheduledTasksForm.str_DynamicTabularReport;
      ReportsList.str_DynamicFinalReport = AutoGraphReports.UI.SheduledTasksForm.str_DynamicFinalReport;
      ReportsList.ReFillReportsList(path1, str1);
    }

    /// <summary>
    /// Rebuilds sheduledTasks from scratch on every call, so unsaved edits in the grid are
    /// discarded. A null stored TasksList gives an empty list.
    /// </summary>
    private void ModuleControl1_GetControlSettings(object sender, ControlSettingsEventArgs e)
    {
      ModComSettings modComSettings1 = e.SettingsObject as ModComSettings;
      if (modComSettings1 == null)
        return;
      this.check_EnableSheduler.Checked = modComSettings1.EnableSheduler;
      // Calls the handler directly so the grid and buttons match the checkbox even when Checked
      // did not change and no event fired.
      this.check_EnableSheduler_CheckedChanged(this.check_EnableSheduler, EventArgs.Empty);
      this.sheduledTasks = new SheduledTasksList();
      if (modComSettings1.SheduledTasksList.TasksList != null)
      {
        foreach (AutoGraphReports.SheduleTask tasks in modComSettings1.SheduledTasksList.TasksList)
          this.sheduledTasks.TasksList.Add(new AutoGraphReports.UI.SheduleTask(this.shell, tasks));
      }
      // Schedule times are computed once after all tasks are added and before binding, so the grid
      // shows computed values.
      this.sheduledTasks.CalculateAllSheduledTime();
      this.gridControl1.DataSource = this.sheduledTasks.TasksList.OfType<AutoGraphReports.UI.SheduleTask>();
    }

    /// <summary>
    /// Builds a fresh storage list on each save. A task whose SReportsListUI is null is stored with
    /// an empty report list, not null. Items that are not UI SheduleTask are dropped by OfType.
    /// </summary>
    private void ModuleControl1_SetControlSettings(object sender, ControlSettingsEventArgs e)
    {
      ModComSettings settingsObject = e.SettingsObject as ModComSettings;
      if (settingsObject == null)
        return;
      settingsObject.EnableSheduler = this.check_EnableSheduler.Checked;
      AutoGraphReports.SheduledTasksList sheduledTasksList = new AutoGraphReports.SheduledTasksList();
      foreach (AutoGraphReports.UI.SheduleTask tasks in this.sheduledTasks.TasksList.OfType<AutoGraphReports.UI.SheduleTask>())
      {
        List<AutoGraphReports.SheduledReport> SReportsList = new List<AutoGraphReports.SheduledReport>();
        if (tasks.SReportsListUI != null)
        {
          foreach (AutoGraphReports.UI.SheduledReport sreportsListUi in tasks.SReportsListUI)
            SReportsList.Add(new AutoGraphReports.SheduledReport(sreportsListUi));
        }
        sheduledTasksList.TasksList.Add(new AutoGraphReports.SheduleTask(tasks, SReportsList));
      }
      settingsObject.SheduledTasksList = sheduledTasksList;
    }

    /// <summary>
    /// The dialog receives the shared list and edits it itself. The grid is rebound afterwards
    /// whatever the dialog returned.
    /// </summary>
    private void appendToolStripMenuItem_Click(object sender, EventArgs e)
    {
      AddSheduledTaskForm addForm = new AddSheduledTaskForm(this.sheduledTasks, this.shell);
      this.shell.TranslateForm(addForm);
      addForm.ShowDialog();
      this.gridControl1.DataSource = this.sheduledTasks.TasksList.OfType<AutoGraphReports.UI.SheduleTask>();
    }

    /// <summary>
    /// Also wired to the grid's double-click. A null focused row gives IndexOf -1, so the method
    /// returns without opening the dialog, as it does when the row is not in the list.
    /// </summary>
    private void repairTaskToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (this.gridView1.RowCount == 0)
        return;
      AutoGraphReports.UI.SheduleTask focusedRow = (AutoGraphReports.UI.SheduleTask) this.gridView1.GetFocusedRow();
      int taskIndex = this.sheduledTasks.TasksList.IndexOf(focusedRow);
      if (taskIndex <= -1)
        return;
      AddSheduledTaskForm editForm = new AddSheduledTaskForm(this.sheduledTasks, focusedRow, taskIndex, this.shell);
      this.shell.TranslateForm(editForm);
      editForm.ShowDialog();
      this.gridControl1.DataSource = this.sheduledTasks.TasksList.OfType<AutoGraphReports.UI.SheduleTask>();
    }

    /// <summary>
    /// Asks for confirmation first. Remove does nothing when the focused row is not in the list.
    /// </summary>
    private void deleteTaskToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (this.gridView1.RowCount == 0)
        return;
      if (XtraMessageBox.Show(this.str_AreYouSure, this.str_Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
        return;
      AutoGraphReports.UI.SheduleTask focusedRow = (AutoGraphReports.UI.SheduleTask) this.gridView1.GetFocusedRow();
      this.sheduledTasks.TasksList.Remove(focusedRow);
      this.gridControl1.DataSource = this.sheduledTasks.TasksList.OfType<AutoGraphReports.UI.SheduleTask>();
    }

    /// <summary>
    /// Enables the Run button, the grid and the right-hand button panel together with the checkbox.
    /// The checkbox itself stays enabled, so the scheduler can be switched back on.
    /// </summary>
    private void check_EnableSheduler_CheckedChanged(object sender, EventArgs e)
    {
      GridControl gridControl = this.gridControl1;
      bool flag = this.btn_RunTasks.Enabled = this.check_EnableSheduler.Checked;
      int num = flag ? 1 : 0;
      gridControl.Enabled = num != 0;
      int num1 = flag ? 1 : 0;
      panelControl1.Enabled = num1 != 0;
    }

    /// <summary>
    /// Disables the whole panel and shows a wait cursor while the task runs. The finally block
    /// restores both on every exit, including the early returns and a caught exception. IsCorrect
    /// is checked before RunChecked is tried.
    /// </summary>
    private void btn_RunTasks_Click(object sender, EventArgs e)
    {
      if (this.gridView1.RowCount == 0)
      {
        int num = (int) XtraMessageBox.Show(this.str_SelectTaskToRun, this.str_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      }
      else
      {
        try
        {
          this.panelControl2.Enabled = false;
          this.Cursor = Cursors.WaitCursor;
          AutoGraphReports.UI.SheduleTask focusedRow = this.gridView1.GetFocusedRow() as AutoGraphReports.UI.SheduleTask;
          if (focusedRow == null)
            return;
          // The shell is assigned here on every run. Tasks pasted from the clipboard are created
          // by the deserializer, not by the constructor that takes the shell.
          focusedRow.baseShellProvider = this.shell;
          string errStr;
          if (!focusedRow.IsCorrect(out errStr))
          {
            int num1 = (int) XtraMessageBox.Show(this.str_TaskIncorrect + " : " + errStr, this.str_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
          }
          else
          {
            if (focusedRow.RunChecked(out errStr))
            {
              // Explorer is opened only when the task reports an export directory that exists.
              if (!string.IsNullOrEmpty(focusedRow.CurrExportDirectory) && Directory.Exists(focusedRow.CurrExportDirectory))
                Process.Start("explorer.exe", "/e, \"" + focusedRow.CurrExportDirectory + "\"");
              int num2 = (int) XtraMessageBox.Show(this.str_TaskSuccessfullyExecuted);
              return;
            }
            int num3 = (int) XtraMessageBox.Show(this.str_ErrorDuringTaskExecution + " <" + focusedRow.TaskName + "> : " + errStr, this.str_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return;
          }
        }
        catch (Exception ex)
        {
          int num = (int) XtraMessageBox.Show(this.str_ErrorDuringTaskExecution + " : " + ex.Message, this.str_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
          return;
        }
        finally
        {
          this.Cursor = Cursors.Default;
          panelControl2.Enabled = true;
        }
      }
    }

    /// <summary>
    /// Ctrl+C exports and Ctrl+V imports, calling the menu handlers with null arguments, which they
    /// do not read. Other keys, and C or V without Control, are left unhandled.
    /// </summary>
    private void gridView1_KeyDown(object sender, KeyEventArgs e)
    {
      Keys keyCode = e.KeyCode;
      if (keyCode == Keys.C)
      {
        if (!e.Modifiers.HasFlag(Keys.Control))
          return;
        this.barButtonItem1_ItemClick((object) null, (ItemClickEventArgs) null);
        e.Handled = true;
      }
      else
      {
        if (keyCode != Keys.V || !e.Modifiers.HasFlag(Keys.Control))
          return;
        this.barButtonItem2_ItemClick((object) null, (ItemClickEventArgs) null);
        e.Handled = true;
      }
    }

    /// <summary>
    /// Enables the paste item only when the clipboard holds the custom format. The click point is
    /// converted to screen coordinates for the popup.
    /// </summary>
    private void gridView1_MouseClick(object sender, MouseEventArgs e)
    {
      if (e.Button != MouseButtons.Right)
        return;
      this.barButtonItem2.Enabled = this.CheckDataFormat();
      this.popupMenu1.ShowPopup(this.gridControl1.PointToScreen(e.Location));
    }

    private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e) => this.ExportToClipboard();

    private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e) => this.ImportFromClipboard();

    public bool CheckDataFormat() => Clipboard.ContainsData(this.clipboardFormat);

    /// <summary>
    /// Serializes the focused task with SharpSerializer into memory, decodes the bytes as UTF-8 and
    /// places the text on the clipboard under the custom format. Any exception is swallowed, so a
    /// failed copy shows nothing.
    /// </summary>
    private void ExportToClipboard()
    {
      try
      {
        if (!(this.gridView1.GetFocusedRow() is AutoGraphReports.UI.SheduleTask focusedTask))
          return;
        using (MemoryStream memoryStream = new MemoryStream())
        {
          new SharpSerializer().Serialize((object) focusedTask, (Stream) memoryStream);
          Clipboard.SetDataObject((object) new DataObject(this.clipboardFormat, (object) Encoding.UTF8.GetString(memoryStream.ToArray())));
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Reverses the export. The decoded object is appended as a new task, so pasting twice adds two
    /// copies. Schedule times for all tasks are then recomputed and the grid rebound. Non-task data
    /// and any exception are ignored silently.
    /// </summary>
    private void ImportFromClipboard()
    {
      if (!Clipboard.ContainsData(this.clipboardFormat))
        return;
      try
      {
        IDataObject dataObject1 = Clipboard.GetDataObject();
        if (dataObject1 == null)
          return;
        string s = (string) dataObject1.GetData(this.clipboardFormat);
        using (MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(s)))
        {
          if (!(new SharpSerializer().Deserialize(memoryStream) is AutoGraphReports.UI.SheduleTask sheduleTask))
            return;
          this.sheduledTasks.TasksList.Add(sheduleTask);
          this.sheduledTasks.CalculateAllSheduledTime();
          this.gridControl1.DataSource = this.sheduledTasks.TasksList.OfType<AutoGraphReports.UI.SheduleTask>();
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Disposes the designer container, which owns the image collection, popup menu and bar
    /// manager.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out the control. The top panel holds the scheduler checkbox and the Run button. The
    /// right panel holds the add, edit and delete buttons, and the grid fills the rest. Only the
    /// Enabled checkbox column is editable. Sorting, filtering, grouping and column moving are
    /// turned off. Load, GetControlSettings and SetControlSettings are wired here.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (SheduledTasksForm));
      this.panelControl1 = new PanelControl();
      this.btn_DeleteTask = new SimpleButton();
      this.imageCollection1 = new ImageCollection(this.components);
      this.btn_EditTask = new SimpleButton();
      this.btn_AddTask = new SimpleButton();
      this.panelControl2 = new PanelControl();
      this.gridControl1 = new GridControl();
      this.gridView1 = new GridView();
      this.colIsEnabled = new GridColumn();
      this.repositoryItemCheckEdit1 = new RepositoryItemCheckEdit();
      this.colTaskName = new GridColumn();
      this.colTimeFrom = new GridColumn();
      this.colEveryDay = new GridColumn();
      this.colTimeToLastWorkDay = new GridColumn();
      this.panelControl3 = new PanelControl();
      this.btn_RunTasks = new SimpleButton();
      this.check_EnableSheduler = new CheckEdit();
      this.popupMenu1 = new PopupMenu(this.components);
      this.barButtonItem1 = new BarButtonItem();
      this.barButtonItem2 = new BarButtonItem();
      this.barManager1 = new BarManager(this.components);
      this.barDockControl1 = new BarDockControl();
      this.barDockControl4 = new BarDockControl();
      this.barDockControl3 = new BarDockControl();
      this.barDockControl2 = new BarDockControl();
      ((ISupportInitialize) this.bs).BeginInit();
      ((ISupportInitialize) this.panelControl1).BeginInit();
      this.panelControl1.SuspendLayout();
      ((ISupportInitialize) this.imageCollection1).BeginInit();
      ((ISupportInitialize) this.panelControl2).BeginInit();
      this.panelControl2.SuspendLayout();
      ((ISupportInitialize) this.gridControl1).BeginInit();
      ((ISupportInitialize) this.gridView1).BeginInit();
      ((ISupportInitialize) this.repositoryItemCheckEdit1).BeginInit();
      ((ISupportInitialize) this.panelControl3).BeginInit();
      this.panelControl3.SuspendLayout();
      ((ISupportInitialize) this.check_EnableSheduler.Properties).BeginInit();
      ((ISupportInitialize) this.popupMenu1).BeginInit();
      ((ISupportInitialize) this.barManager1).BeginInit();
      this.SuspendLayout();
      this.panelControl1.BorderStyle = BorderStyles.NoBorder;
      this.panelControl1.Controls.Add((Control) this.btn_DeleteTask);
      this.panelControl1.Controls.Add((Control) this.btn_EditTask);
      this.panelControl1.Controls.Add((Control) this.btn_AddTask);
      this.panelControl1.Dock = DockStyle.Right;
      this.panelControl1.Location = new Point(531, 30);
      this.panelControl1.Name = "panelControl1";
      this.panelControl1.Size = new Size(38, 309);
      this.panelControl1.TabIndex = 0;
      this.btn_DeleteTask.Anchor = AnchorStyles.None;
      this.btn_DeleteTask.ImageOptions.ImageIndex = 4;
      this.btn_DeleteTask.ImageOptions.ImageList = imageCollection1;
      this.btn_DeleteTask.ImageOptions.Location = ImageLocation.MiddleCenter;
      this.btn_DeleteTask.Location = new Point(7, 170);
      this.btn_DeleteTask.Name = "btn_DeleteTask";
      this.btn_DeleteTask.Size = new Size(24, 24);
      this.btn_DeleteTask.TabIndex = 7;
      this.btn_DeleteTask.ToolTip = "Remove selected task";
      this.btn_DeleteTask.Click += new EventHandler(this.deleteTaskToolStripMenuItem_Click);
      this.imageCollection1.ImageStream = (ImageCollectionStreamer) componentResourceManager.GetObject("imageCollection1.ImageStream");
      this.imageCollection1.Images.SetKeyName(0, "delete-2-24.png");
      this.imageCollection1.Images.SetKeyName(1, "edit-2-24.png");
      this.imageCollection1.Images.SetKeyName(2, "add-globe-24.png");
      this.imageCollection1.Images.SetKeyName(3, "icon-arrow-down-2-24.png");
      this.imageCollection1.Images.SetKeyName(4, "icon-arrow-up-2-24.png");
      this.imageCollection1.Images.SetKeyName(5, "com.obrivio.ag3.reports24.png");
      this.imageCollection1.Images.SetKeyName(6, "com.obrivio.ag3.cancelFilter24.png");
      this.imageCollection1.InsertGalleryImage("delete-24x24.png", "images/actions/delete_24x24.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/delete_24x24.png"), 7);
      this.imageCollection1.Images.SetKeyName(7, "delete-24x24.png");
      this.btn_EditTask.Anchor = AnchorStyles.None;
      this.btn_EditTask.ImageOptions.ImageIndex = 0;
      this.btn_EditTask.ImageOptions.ImageList = imageCollection1;
      this.btn_EditTask.ImageOptions.Location = ImageLocation.MiddleCenter;
      this.btn_EditTask.Location = new Point(7, 110);
      this.btn_EditTask.Name = "btn_EditTask";
      this.btn_EditTask.Size = new Size(24, 24);
      this.btn_EditTask.TabIndex = 5;
      this.btn_EditTask.ToolTip = "Repair selected task";
      this.btn_EditTask.Click += new EventHandler(this.repairTaskToolStripMenuItem_Click);
      this.btn_AddTask.Anchor = AnchorStyles.None;
      this.btn_AddTask.ImageOptions.ImageIndex = 2;
      this.btn_AddTask.ImageOptions.ImageList = imageCollection1;
      this.btn_AddTask.ImageOptions.Location = ImageLocation.MiddleCenter;
      this.btn_AddTask.Location = new Point(7, 140);
      this.btn_AddTask.Name = "btn_AddTask";
      this.btn_AddTask.Size = new Size(24, 24);
      this.btn_AddTask.TabIndex = 6;
      this.btn_AddTask.ToolTip = "Append new task";
      this.btn_AddTask.Click += new EventHandler(this.appendToolStripMenuItem_Click);
      this.panelControl2.BorderStyle = BorderStyles.NoBorder;
      this.panelControl2.Controls.Add((Control) this.gridControl1);
      this.panelControl2.Controls.Add((Control) this.panelControl1);
      this.panelControl2.Controls.Add((Control) this.panelControl3);
      this.panelControl2.Dock = DockStyle.Fill;
      this.panelControl2.Location = new Point(0, 0);
      this.panelControl2.Name = "panelControl2";
      this.panelControl2.Size = new Size(569, 339);
      this.panelControl2.TabIndex = 1;
      this.gridControl1.Dock = DockStyle.Fill;
      this.gridControl1.Location = new Point(0, 30);
      this.gridControl1.MainView = (BaseView) this.gridView1;
      this.gridControl1.Name = "gridControl1";
      this.gridControl1.RepositoryItems.AddRange(new RepositoryItem[1]
      {
        (RepositoryItem) this.repositoryItemCheckEdit1
      });
      this.gridControl1.Size = new Size(531, 309);
      this.gridControl1.TabIndex = 0;
      this.gridControl1.ViewCollection.AddRange(new BaseView[1]
      {
        (BaseView) this.gridView1
      });
      this.gridControl1.KeyDown += new KeyEventHandler(this.gridView1_KeyDown);
      this.gridControl1.MouseClick += new MouseEventHandler(this.gridView1_MouseClick);
      this.gridView1.Columns.AddRange(new GridColumn[5]
      {
        this.colIsEnabled,
        this.colTaskName,
        this.colTimeFrom,
        this.colEveryDay,
        this.colTimeToLastWorkDay
      });
      this.gridView1.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
      this.gridView1.FocusRectStyle = DrawFocusRectStyle.None;
      this.gridView1.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
      this.gridView1.GridControl = this.gridControl1;
      this.gridView1.Name = "gridView1";
      this.gridView1.OptionsDetail.EnableMasterViewMode = false;
      this.gridView1.OptionsDetail.ShowDetailTabs = false;
      this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.gridView1.OptionsSelection.EnableAppearanceHideSelection = false;
      this.gridView1.OptionsSelection.UseIndicatorForSelection = false;
      this.gridView1.OptionsView.ShowGroupExpandCollapseButtons = false;
      this.gridView1.OptionsView.ShowGroupPanel = false;
      this.gridView1.OptionsView.ShowIndicator = false;
      this.gridView1.OptionsView.ShowViewCaption = true;
      this.gridView1.ViewCaption = "AutoGRAPH Reports export schedules";
      this.gridView1.DoubleClick += new EventHandler(this.repairTaskToolStripMenuItem_Click);
      this.gridView1.OptionsCustomization.AllowFilter = false;
      this.gridView1.OptionsCustomization.AllowColumnMoving = false;
      this.gridView1.OptionsCustomization.AllowGroup = false;
      this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
      this.gridView1.OptionsCustomization.AllowSort = false;
      this.colIsEnabled.AppearanceHeader.Options.UseTextOptions = true;
      this.colIsEnabled.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
      this.colIsEnabled.Caption = "Enabled";
      this.colIsEnabled.ColumnEdit = (RepositoryItem) this.repositoryItemCheckEdit1;
      this.colIsEnabled.FieldName = "IsEnabled";
      this.colIsEnabled.Name = "colIsEnabled";
      this.colIsEnabled.Visible = true;
      this.colIsEnabled.VisibleIndex = 0;
      this.colIsEnabled.Width = 85;
      this.repositoryItemCheckEdit1.AutoHeight = false;
      this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
      this.colTaskName.AppearanceCell.Options.UseTextOptions = true;
      this.colTaskName.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
      this.colTaskName.AppearanceHeader.Options.UseTextOptions = true;
      this.colTaskName.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
      this.colTaskName.Caption = "Task name";
      this.colTaskName.FieldName = "TaskName";
      this.colTaskName.Name = "colTaskName";
      this.colTaskName.OptionsColumn.AllowEdit = false;
      this.colTaskName.OptionsColumn.ReadOnly = true;
      this.colTaskName.Visible = true;
      this.colTaskName.VisibleIndex = 1;
      this.colTaskName.Width = 113;
      this.colTimeFrom.Caption = "Time from";
      this.colTimeFrom.FieldName = "TimeFrom";
      this.colTimeFrom.Name = "colTimeFrom";
      this.colTimeFrom.OptionsColumn.AllowEdit = false;
      this.colTimeFrom.OptionsColumn.ReadOnly = true;
      this.colTimeFrom.Visible = true;
      this.colTimeFrom.VisibleIndex = 2;
      this.colTimeFrom.Width = 100;
      this.colEveryDay.AppearanceHeader.Options.UseTextOptions = true;
      this.colEveryDay.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
      this.colEveryDay.Caption = "Weekdays";
      this.colEveryDay.FieldName = "str_EveryDay";
      this.colEveryDay.Name = "colEveryDay";
      this.colEveryDay.OptionsColumn.AllowEdit = false;
      this.colEveryDay.OptionsColumn.ReadOnly = true;
      this.colEveryDay.Visible = true;
      this.colEveryDay.VisibleIndex = 3;
      this.colEveryDay.Width = 315;
      this.colTimeToLastWorkDay.AppearanceHeader.Options.UseTextOptions = true;
      this.colTimeToLastWorkDay.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
      this.colTimeToLastWorkDay.Caption = "Time to last work day";
      this.colTimeToLastWorkDay.FieldName = "TimeToLastWorkDay";
      this.colTimeToLastWorkDay.Name = "colTimeToLastWorkDay";
      this.colTimeToLastWorkDay.OptionsColumn.AllowEdit = false;
      this.colTimeToLastWorkDay.OptionsColumn.ReadOnly = true;
      this.colTimeToLastWorkDay.Visible = true;
      this.colTimeToLastWorkDay.VisibleIndex = 4;
      this.colTimeToLastWorkDay.Width = 119;
      this.panelControl3.BorderStyle = BorderStyles.NoBorder;
      this.panelControl3.Controls.Add((Control) this.btn_RunTasks);
      this.panelControl3.Controls.Add((Control) this.check_EnableSheduler);
      this.panelControl3.Dock = DockStyle.Top;
      this.panelControl3.Location = new Point(0, 0);
      this.panelControl3.Name = "panelControl3";
      this.panelControl3.Size = new Size(569, 30);
      this.panelControl3.TabIndex = 1;
      this.btn_RunTasks.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.btn_RunTasks.ImageOptions.ImageIndex = 7;
      this.btn_RunTasks.ImageOptions.ImageList = imageCollection1;
      this.btn_RunTasks.ImageOptions.ImageToTextAlignment = ImageAlignToText.LeftCenter;
      this.btn_RunTasks.ImageOptions.Location = ImageLocation.BeforeText;
      this.btn_RunTasks.Location = new Point(375, 4);
      this.btn_RunTasks.Name = "btn_RunTasks";
      this.btn_RunTasks.Size = new Size(156, 23);
      this.btn_RunTasks.TabIndex = 1;
      this.btn_RunTasks.Text = "        Run selected task";
      this.btn_RunTasks.Click += new EventHandler(this.btn_RunTasks_Click);
      this.check_EnableSheduler.Location = new Point(5, 5);
      this.check_EnableSheduler.Name = "check_EnableSheduler";
      this.check_EnableSheduler.Properties.Caption = "Enable scheduler";
      this.check_EnableSheduler.Size = new Size(252, 20);
      this.check_EnableSheduler.TabIndex = 0;
      this.check_EnableSheduler.CheckedChanged += new EventHandler(this.check_EnableSheduler_CheckedChanged);
      this.popupMenu1.LinksPersistInfo.AddRange(new LinkPersistInfo[2]
      {
        new LinkPersistInfo((BarItem) this.barButtonItem1),
        new LinkPersistInfo((BarItem) this.barButtonItem2)
      });
      this.popupMenu1.Manager = this.barManager1;
      this.popupMenu1.Name = "popupMenu1";
      this.barButtonItem1.Caption = "Export to clipboard";
      this.barButtonItem1.Id = 0;
      this.barButtonItem1.Name = "barButtonItem1";
      this.barButtonItem1.ShortcutKeyDisplayString = "Ctrl+S";
      this.barButtonItem1.ItemClick += new ItemClickEventHandler(this.barButtonItem1_ItemClick);
      this.barButtonItem2.Caption = "Import from clipboard";
      this.barButtonItem2.Id = 1;
      this.barButtonItem2.Name = "barButtonItem2";
      this.barButtonItem2.ShortcutKeyDisplayString = "Ctrl-V";
      this.barButtonItem2.ItemClick += new ItemClickEventHandler(this.barButtonItem2_ItemClick);
      this.barManager1.DockControls.Add(this.barDockControl1);
      this.barManager1.DockControls.Add(this.barDockControl4);
      this.barManager1.DockControls.Add(this.barDockControl3);
      this.barManager1.DockControls.Add(this.barDockControl2);
      this.barManager1.Form = (Control) this;
      this.barManager1.Items.AddRange(new BarItem[2]
      {
        (BarItem) this.barButtonItem1,
        (BarItem) this.barButtonItem2
      });
      this.barManager1.MaxItemId = 2;
      this.barDockControl1.CausesValidation = false;
      this.barDockControl1.Dock = DockStyle.Top;
      this.barDockControl1.Location = new Point(0, 0);
      this.barDockControl1.Manager = this.barManager1;
      this.barDockControl1.Size = new Size(569, 0);
      this.barDockControl4.CausesValidation = false;
      this.barDockControl4.Dock = DockStyle.Bottom;
      this.barDockControl4.Location = new Point(0, 339);
      this.barDockControl4.Manager = this.barManager1;
      this.barDockControl4.Size = new Size(569, 0);
      this.barDockControl3.CausesValidation = false;
      this.barDockControl3.Dock = DockStyle.Left;
      this.barDockControl3.Location = new Point(0, 0);
      this.barDockControl3.Manager = this.barManager1;
      this.barDockControl3.Size = new Size(0, 339);
      this.barDockControl2.CausesValidation = false;
      this.barDockControl2.Dock = DockStyle.Right;
      this.barDockControl2.Location = new Point(569, 0);
      this.barDockControl2.Manager = this.barManager1;
      this.barDockControl2.Size = new Size(0, 339);
      this.AutoScaleDimensions = new SizeF(96f, 96f);
      this.AutoScaleMode = AutoScaleMode.Dpi;
      this.Controls.Add((Control) this.panelControl2);
      this.Controls.Add((Control) this.barDockControl3);
      this.Controls.Add((Control) this.barDockControl2);
      this.Controls.Add((Control) this.barDockControl4);
      this.Controls.Add((Control) this.barDockControl1);
      this.Name = nameof (SheduledTasksForm);
      this.SettingsGroupIndex = 4;
      this.Size = new Size(569, 339);
      this.Text = "Export schedules";
      this.SetControlSettings += new ControlSettingsEventHandler(this.ModuleControl1_SetControlSettings);
      this.GetControlSettings += new ControlSettingsEventHandler(this.ModuleControl1_GetControlSettings);
      this.Load += new EventHandler(this.ModuleControl1_Load);
      ((ISupportInitialize) this.bs).EndInit();
      ((ISupportInitialize) this.panelControl1).EndInit();
      this.panelControl1.ResumeLayout(false);
      ((ISupportInitialize) this.imageCollection1).EndInit();
      ((ISupportInitialize) this.panelControl2).EndInit();
      this.panelControl2.ResumeLayout(false);
      ((ISupportInitialize) this.gridControl1).EndInit();
      ((ISupportInitialize) this.gridView1).EndInit();
      ((ISupportInitialize) this.repositoryItemCheckEdit1).EndInit();
      ((ISupportInitialize) this.panelControl3).EndInit();
      this.panelControl3.ResumeLayout(false);
      ((ISupportInitialize) this.check_EnableSheduler.Properties).EndInit();
      ((ISupportInitialize) this.popupMenu1).EndInit();
      ((ISupportInitialize) this.barManager1).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
