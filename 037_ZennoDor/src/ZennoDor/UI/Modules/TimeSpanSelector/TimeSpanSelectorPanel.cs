/*
 * A panel for choosing a report time range, either from a preset mode in a lookup box or by
 * editing separate begin and end date and time editors. A preset is applied by indexing an action
 * array with the selected mode; the action writes the editors through SetReportTimeSpan, and
 * UpdateModel then reads the editors back into the shared timeSpan. Any change restarts a WinForms
 * timer whose single tick discards the timer and tells the host's TimeSpanSelector that sources
 * depending on the time span are stale. The mode and an explicit range can be saved to and
 * restored from view settings, and copied or pasted through a context menu.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GarraTix;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using DryIoc;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList.Nodes;
using GarraTix.Classes;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using DevExpress.Data;

using DateTime = System.DateTime;
using TimeSpan = System.TimeSpan;
using ZennoDor.Modules.TimeSpanSelector;

namespace ZennoDor.UI.Modules.TimeSpanSelector
{
  public partial class TimeSpanSelectorPanel : GarraTix.UI.ModuleControl
  {                
    /// <summary>
    /// Host object used only when the refresh timer fires; it is cast to GarraTix.UI.IZennoDor to
    /// reach its TimeSpanSelector.
    /// </summary>
    internal GarraTix.IZennoDor ZennoDor;

    /// <summary>
    /// Key or format name handed to every CopyPaste call, so Copy, Paste and the format check in
    /// BeforePopup all use the same slot.
    /// </summary>
    private string copyPaste = ResourceStrings.Decrypt("", 61147);

    /// <summary>
    /// Lookup rows pairing a TimeSpanMode with its display text; the lookup binds "Value" as the
    /// edit value and "Text" as the shown column, so comboBox.EditValue holds a TimeSpanMode.
    /// </summary>
    [Translatable]
    public LookUpEditItem[] timeSpanComboBoxItems = new LookUpEditItem[]
    {
      new LookUpEditItem(TimeSpanMode.Selected, ResourceStrings.Decrypt("", 58163)),
      new LookUpEditItem(TimeSpanMode.CurrentDay, ResourceStrings.Decrypt("", 63012)),
      new LookUpEditItem(TimeSpanMode.CurrentHour, ResourceStrings.Decrypt("", 57552)),
      new LookUpEditItem(TimeSpanMode.CurrentWeek, ResourceStrings.Decrypt("", 62627)),
      new LookUpEditItem(TimeSpanMode.CurrentMonth, ResourceStrings.Decrypt("", 59478)),
      new LookUpEditItem(TimeSpanMode.LastHour, ResourceStrings.Decrypt("", 62645)),
      new LookUpEditItem(TimeSpanMode.LastDay, ResourceStrings.Decrypt("", 58478)),
      new LookUpEditItem(TimeSpanMode.LastWeek, ResourceStrings.Decrypt("", 58966)),
      new LookUpEditItem(TimeSpanMode.LastMonth, ResourceStrings.Decrypt("", 62639)),
      new LookUpEditItem(TimeSpanMode.PreviousHour, ResourceStrings.Decrypt("", 58112)),
      new LookUpEditItem(TimeSpanMode.PreviousDay, ResourceStrings.Decrypt("", 62804)),
      new LookUpEditItem(TimeSpanMode.PreviousWeek, ResourceStrings.Decrypt("", 59585)),
      new LookUpEditItem(TimeSpanMode.PreviousMonth, ResourceStrings.Decrypt("", 60359))
    };

    public TimeSpanSelectorPanel()
    {
      InitializeComponent();
      
      // The preset actions are skipped in the designer, where the panel is only laid out.
      if (DesignMode) return;

      // Indexed by (int) of the selected TimeSpanMode, in the same order as timeSpanComboBoxItems
      // (13 entries each); the first slot is null so that mode leaves the editors as they are, and
      // reordering either list breaks the mapping.
      timeSpanModeChangedActions = new Action[]
      {
        null,
        Day_Click,
        Hour_Click,
        Week_Click,
        Month_Click,
        Hour_Shift,
        Day_Shift,
        Week_Shift,
        Month_Shift,
        Hour_Shift_Back,
        Day_Shift_Back,
        Week_Shift_Back,
        Month_Shift_Back
      };      
    }

    Action[] timeSpanModeChangedActions;

    ReportTimeSpan timeSpan;

    Timer monitoringTimer;        

    /// <summary>
    /// Binds the lookup once and then unsubscribes, so a later Load does not rebind; DropDownRows
    /// equal to the item count shows all 13 modes without scrolling.
    /// </summary>
    private void Panel_Load(object sender, EventArgs e)
    {
      comboBox.Properties.DataSource = timeSpanComboBoxItems;
      comboBox.Properties.DropDownRows = timeSpanComboBoxItems.Length;
      Load -= Panel_Load;
    }

    /// <summary>
    /// Saves the current mode, and the explicit start and end only for Selected, because every
    /// other mode is recomputed from the clock when read.
    /// </summary>
    private void Panel_SetControlSettings(object sender, ControlSettingsEventArgs e)
    {      
      var settings = e.SettingsObject as ViewSettings;
      if (settings != null)
      {
        settings.mode = (TimeSpanMode)comboBox.EditValue;
        if (settings.mode == TimeSpanMode.Selected)
        {
          settings.startDateTime = timeSpan.startDateTime;
          settings.endDateTime = timeSpan.endDateTime;
        }
      }
    }

    /// <summary>
    /// Setting EditValue here raises comboBox_TimeSpanChanged, which reapplies a preset; for
    /// Selected the stored range is then written to the editors and read back by UpdateModel.
    /// </summary>
    private void Panel_GetControlSettings(object sender, ControlSettingsEventArgs e)
    {      
      var settings = e.SettingsObject as ViewSettings;
      if (settings != null)
      {
        comboBox.EditValue = settings.mode;

        if (settings.mode == TimeSpanMode.Selected)
          SetReportTimeSpan(settings.startDateTime, settings.endDateTime);

        UpdateModel();        
      }
    }  

    /// <summary>
    /// Week start comes from the culture of the locale resolved in the container's current scope,
    /// falling back to Sunday. Example: Monday-first culture on a Sunday gives offset 0 - 1 = -1,
    /// wrapped to 6, so the range runs from six days ago at midnight to tomorrow at midnight.
    /// </summary>
    private void Week_Click()
    {      
      var firstDayOfWeek = DayOfWeek.Sunday;
      var container = (IResolverContext)GlobalSettings.Container;
      var culture = StringExtenders.getCultureInfoByTwoLetter(container.WithCurrentScope(container.CurrentScope).Resolve<GarraTix.ILocale>().Locale);
      if (culture != null)
        firstDayOfWeek = culture.DateTimeFormat.FirstDayOfWeek;

      var date = DateTime.Today;
      date = new DateTime(date.Year, date.Month, date.Day, 0, 0, 0, 0);
      var offset = (int)date.DayOfWeek - (int)firstDayOfWeek;
      if (offset < 0)
        offset += 7;

      SetReportTimeSpan(date.AddDays(-offset), date.AddDays(1));
    }

    /// <summary>
    /// Day 15 gives start = today - 14 = the 1st at midnight, end = tomorrow at midnight.
    /// </summary>
    private void Month_Click()
    {
      var date = DateTime.Today;
      date = new DateTime(date.Year, date.Month, date.Day, 0, 0, 0, 0);
      SetReportTimeSpan(date.AddDays(-(date.Day - 1)), date.AddDays(1));
    }

    /// <summary>
    /// Yesterday at midnight up to today at midnight.
    /// </summary>
    private void Day_Shift_Back()
    {
      var date = DateTime.Today;
      date = new DateTime(date.Year, date.Month, date.Day, 0, 0, 0, 0);
      SetReportTimeSpan(date.AddDays(-1), date);
    }

    /// <summary>
    /// Same offset as Week_Click, shifted back seven days, so the range is the whole week before
    /// the current one and ends where the current week starts.
    /// </summary>
    private void Week_Shift_Back()
    {
      var firstDayOfWeek = DayOfWeek.Sunday;
      var container = (IResolverContext)GlobalSettings.Container;
      var culture = StringExtenders.getCultureInfoByTwoLetter(container.WithCurrentScope(container.CurrentScope).Resolve<GarraTix.ILocale>().Locale);
      if (culture != null)
        firstDayOfWeek = culture.DateTimeFormat.FirstDayOfWeek;

      var date = DateTime.Today;
      date = new DateTime(date.Year, date.Month, date.Day, 0, 0, 0, 0);
      var offset = (int)date.DayOfWeek - (int)firstDayOfWeek;
      if (offset < 0)
        offset += 7;

      SetReportTimeSpan(date.AddDays(-offset - 7), date.AddDays(-offset));
    }

    /// <summary>
    /// At 14:37 the minutes are dropped, giving 13:00 up to 14:00.
    /// </summary>
    private void Hour_Shift_Back()
    {
      var date = DateTime.Now;
      date = new DateTime(date.Year, date.Month, date.Day, date.Hour, 0, 0, 0);
      SetReportTimeSpan(date.AddHours(-1), date);
    }

    /// <summary>
    /// On 15 March the date becomes 1 March, giving 1 February up to 1 March.
    /// </summary>
    private void Month_Shift_Back()
    {
      var date = DateTime.Today;
      date = new DateTime(date.Year, date.Month, 1, 0, 0, 0, 0);
      SetReportTimeSpan(date.AddMonths(-1), date);
    }

    /// <summary>
    /// Milliseconds are dropped; at 14:37:12 the range runs from 13:37:12 to the following
    /// midnight, not to the current time.
    /// </summary>
    private void Hour_Shift()
    {
      var date = DateTime.Now;
      date = new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second, 0);
      SetReportTimeSpan(date.AddHours(-1), date.Date.AddDays(1));
    }

    /// <summary>
    /// On 15 June, AddMonths(-1) gives 15 May and AddDays(1) gives 16 May, so the range is 16 May
    /// up to 16 June at midnight.
    /// </summary>
    private void Month_Shift()
    {
      var date = DateTime.Today;
      date = new DateTime(date.Year, date.Month, date.Day, 0, 0, 0, 0);
      SetReportTimeSpan(date.AddMonths(-1).AddDays(1), date.AddDays(1));
    }

    /// <summary>
    /// Each editor's handler is detached around its write, so these programmatic values do not
    /// raise timeSpan_PropertyChanged. The date and time editors of each end receive the same
    /// DateTime; UpdateModel later takes the date from one and the time of day from the other.
    /// </summary>
    private void SetReportTimeSpan(DateTime start, DateTime stop)
    {            
      beginTime.EditValueChanged -= timeSpan_PropertyChanged;
      beginTime.EditValue = start;
      beginTime.EditValueChanged += timeSpan_PropertyChanged;
      beginDate.EditValueChanged -= timeSpan_PropertyChanged;
      beginDate.EditValue = start;
      beginDate.EditValueChanged += timeSpan_PropertyChanged;
      endTime.EditValueChanged -= timeSpan_PropertyChanged;
      endTime.EditValue = stop;            
      endTime.EditValueChanged += timeSpan_PropertyChanged;
      endDate.EditValueChanged -= timeSpan_PropertyChanged;
      endDate.EditValue = stop;
      endDate.EditValueChanged += timeSpan_PropertyChanged;
    }

    /// <summary>
    /// Rebuilds the stored range by joining the date part of each date editor with the time of day
    /// of its time editor.
    /// </summary>
    void UpdateModel()
    {
      timeSpan.startDateTime = beginDate.DateTime.Date.Add(beginTime.Time.TimeOfDay);
      timeSpan.endDateTime = endDate.DateTime.Date.Add(endTime.Time.TimeOfDay);
    }

    /// <summary>
    /// Runs the preset for the current mode, so relative modes follow the clock at the moment of
    /// the call, then reloads the model; the result is whether timeSpan compares unequal to the
    /// value captured before.
    /// </summary>
    private bool UpdateControls()
    {
      var timeSpan = this.timeSpan;
      if (comboBox.EditValue != null)
      {
        var action = timeSpanModeChangedActions[(int)comboBox.EditValue];
        if (action != null)
          action();        
      }
      UpdateModel();
      return timeSpan != this.timeSpan;
    }

    /// <summary>
    /// Reading recomputes the preset each time, and a change schedules a refresh. Writing applies
    /// an explicit range and switches the mode to Selected with the lookup handler detached, so
    /// that switch does not rerun a preset over the new range.
    /// </summary>
    internal ReportTimeSpan SelectedTimeSpan
    {
      get
      {        
        if(UpdateControls())
        {
          RestartRefreshTimer();                    
        }
        return timeSpan;
      }
      set
      {
        var oldTimeSpan = timeSpan;
        SetReportTimeSpan(value.startDateTime, value.endDateTime);
        UpdateModel();
        comboBox.EditValueChanged -= comboBox_TimeSpanChanged;
        comboBox.EditValue = TimeSpanMode.Selected;
        comboBox.EditValueChanged += comboBox_TimeSpanChanged;
        if (oldTimeSpan != timeSpan)
        {
          RestartRefreshTimer();
        }
      }
    }    

    private void comboBox_TimeSpanChanged(object sender, EventArgs e)
    {      
      if(UpdateControls())
        RestartRefreshTimer();
    }

    /// <summary>
    /// Creates the timer on first use with the given interval in milliseconds; an existing timer
    /// keeps its interval and only has its countdown reset, so repeated changes collapse into one
    /// tick.
    /// </summary>
    private void RestartRefreshTimer(int delay = 1)
    {
      var timer = monitoringTimer;
      if(timer == null)
      {
        monitoringTimer = new Timer();
        monitoringTimer.Interval = delay;
        monitoringTimer.Tick += RefreshTimer_Tick;
        monitoringTimer.Start();
        return;
      }

      monitoringTimer.Stop();
      monitoringTimer.Start();               
    }

    /// <summary>
    /// Stops the timer, unhooks the tick and drops it, so the next RestartRefreshTimer builds a new
    /// one with a new delay.
    /// </summary>
    internal void StopRefreshTimer()
    {
      var timer = monitoringTimer;
      if (timer == null)
        return;

      monitoringTimer.Stop();
      monitoringTimer.Tick -= RefreshTimer_Tick;
      monitoringTimer = null;
    }

    /// <summary>
    /// The timer is discarded before notifying, so each restart yields one InvalidSources call.
    /// </summary>
    private void RefreshTimer_Tick(object s, EventArgs a)
    {
      StopRefreshTimer();
      ((GarraTix.UI.IZennoDor)ZennoDor).TimeSpanSelector.InvalidSources(SourceChangeType.TimeSpan);
    }

    /// <summary>
    /// The Left and Right lookup buttons move the range by its own length: 10:00–12:00 becomes
    /// 12:00–14:00 to the right or 08:00–10:00 to the left. UpdateControls runs first so a relative
    /// preset is brought up to the current time before shifting, and the mode then becomes Selected
    /// so the shifted range is kept.
    /// </summary>
    private void timeSpan_ButtonClick(object s, ButtonPressedEventArgs e)
    {
      ButtonPredefines buttonKind = e.Button.Kind;
      if (buttonKind != ButtonPredefines.Left && buttonKind != ButtonPredefines.Right)
        return;

      UpdateControls();
      TimeSpan delta = timeSpan.endDateTime - timeSpan.startDateTime;
      switch(buttonKind)
      {        
        case ButtonPredefines.Right:
          SetReportTimeSpan(timeSpan.endDateTime, timeSpan.endDateTime.Add(delta));
          break;
        case ButtonPredefines.Left:
          SetReportTimeSpan(timeSpan.startDateTime.Subtract(delta), timeSpan.startDateTime);
          break;
      }      
      UpdateModel();
      comboBox.EditValueChanged -= comboBox_TimeSpanChanged;
      comboBox.EditValue = TimeSpanMode.Selected;
      comboBox.EditValueChanged += comboBox_TimeSpanChanged;
      // The 200 ms delay applies only when no timer exists yet; otherwise the running timer is
      // restarted with its own interval.
      RestartRefreshTimer(200);
    }

    #region Copy/Past

    private void ToolTipItem_ItemClick(object sender, ItemClickEventArgs e)
    {
      // Stores the mode as an int together with the current start and end.
      CopyPaste<TimeSpanSelectorCopyItem>.Copy( new TimeSpanSelectorCopyItem( (int)comboBox.EditValue, timeSpan.startDateTime, timeSpan.endDateTime), copyPaste);
    }

    private void ToolTipItem2_ItemClick(object sender, ItemClickEventArgs e)
    {
      // Setting the mode raises comboBox_TimeSpanChanged, and for Selected the pasted range is
      // then written to the editors and loaded into the model; a null result leaves everything
      // unchanged.
      var item = CopyPaste<TimeSpanSelectorCopyItem>.Paste(copyPaste);
      if (item != null)
      {
        comboBox.EditValue = (TimeSpanMode)item.TimeSpanMode;

        if (item.TimeSpanMode == (int)TimeSpanMode.Selected)
          SetReportTimeSpan(item.StartDateTime, item.EndDateTime);

        UpdateModel();
      }
    }        

    private void popupMenu1_BeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Paste is enabled only when CopyPaste reports data in the expected format.
      this.toolTipItem2.Enabled = CopyPaste<TimeSpanSelectorCopyItem>.CheckDataFormat(copyPaste);
    }
    #endregion

    /// <summary>
    /// Disposes the designer container, which owns the bar manager, popup menu and image
    /// collection.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout: a flow panel holding the mode lookup with its Combo, Left and Right
    /// buttons, then the begin and end rows of date and time editors, plus a bar manager whose
    /// popup menu gives Copy and Paste on the flow panel.
    /// </summary>
    private void InitializeComponent()
    {     
      components = new System.ComponentModel.Container();
      EditorButtonImageOptions editorButtonImageOptions1 = new EditorButtonImageOptions();
      SerializableAppearanceObject serializableAppearanceObject1 = new SerializableAppearanceObject();
      SerializableAppearanceObject serializableAppearanceObject2 = new SerializableAppearanceObject();
      SerializableAppearanceObject serializableAppearanceObject3 = new SerializableAppearanceObject();
      SerializableAppearanceObject serializableAppearanceObject4 = new SerializableAppearanceObject();
      EditorButtonImageOptions editorButtonImageOptions2 = new EditorButtonImageOptions();
      SerializableAppearanceObject serializableAppearanceObject5 = new SerializableAppearanceObject();
      SerializableAppearanceObject serializableAppearanceObject6 = new SerializableAppearanceObject();
      SerializableAppearanceObject serializableAppearanceObject7 = new SerializableAppearanceObject();
      SerializableAppearanceObject serializableAppearanceObject8 = new SerializableAppearanceObject();
      ComponentResourceManager resources = new ComponentResourceManager(typeof(TimeSpanSelectorPanel));
      flowLayoutPanel1 = new FlowLayoutPanel();
      tableLayoutPanel3 = new TableLayoutPanel();
      comboBox = new LookUpEdit();
      comboBoxLabel = new LabelControl();
      tableLayoutPanel8 = new TableLayoutPanel();
      beginDate = new DateEdit();
      beginTime = new TimeEdit();
      fromLabel = new LabelControl();
      tableLayoutPanel9 = new TableLayoutPanel();
      endDate = new DateEdit();
      endTime = new TimeEdit();
      toLabel = new LabelControl();
      barManager = new BarManager(components);
      popupMenu1 = new PopupMenu(components);
      toolTipItem = new BarButtonItem();
      toolTipItem2 = new BarButtonItem();
      barDockControlTop = new BarDockControl();
      barDockControlBottom = new BarDockControl();
      barDockControlLeft = new BarDockControl();
      barDockControlRight = new BarDockControl();
      imageCollection1 = new ImageCollection(components);
      ((ISupportInitialize)bs).BeginInit();
      flowLayoutPanel1.SuspendLayout();
      tableLayoutPanel3.SuspendLayout();
      ((ISupportInitialize)comboBox.Properties).BeginInit();
      tableLayoutPanel8.SuspendLayout();
      ((ISupportInitialize)beginDate.Properties.CalendarTimeProperties).BeginInit();
      ((ISupportInitialize)beginDate.Properties).BeginInit();
      ((ISupportInitialize)beginTime.Properties).BeginInit();
      tableLayoutPanel9.SuspendLayout();
      ((ISupportInitialize)endDate.Properties.CalendarTimeProperties).BeginInit();
      ((ISupportInitialize)endDate.Properties).BeginInit();
      ((ISupportInitialize)endTime.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
      this.SuspendLayout();

      this.flowLayoutPanel1.Controls.Add(this.tableLayoutPanel3);
      this.flowLayoutPanel1.Controls.Add(this.tableLayoutPanel8);
      this.flowLayoutPanel1.Controls.Add(this.tableLayoutPanel9);
      flowLayoutPanel1.Dock = DockStyle.Fill;
      flowLayoutPanel1.Location = new Point(5, 5);
      flowLayoutPanel1.Margin = new Padding(4, 3, 4, 3);
      flowLayoutPanel1.Name = "flowLayoutPanel1";
      barManager.SetPopupContextMenu( flowLayoutPanel1, popupMenu1);
      flowLayoutPanel1.Size = new Size(681, 194);
      flowLayoutPanel1.TabIndex = 0;

      this.tableLayoutPanel3.ColumnCount = 2;
      this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 84F));
      this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this.tableLayoutPanel3.Controls.Add(this.comboBox, 1, 0);
      this.tableLayoutPanel3.Controls.Add(this.comboBoxLabel, 0, 0);
      tableLayoutPanel3.Location = new Point(5, 5);
      tableLayoutPanel3.Margin = new Padding(5);
      tableLayoutPanel3.Name = ResourceStrings.Decrypt("", 58858);
      this.tableLayoutPanel3.RowCount = 1;
      this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      tableLayoutPanel3.Size = new Size(275, 24);
      tableLayoutPanel3.TabIndex = 0;

      comboBox.Dock = DockStyle.Fill;
      comboBox.Location = new Point(84, 0);
      comboBox.Margin = new Padding(0);
      comboBox.Name = "comboBox";      
      comboBox.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo), new EditorButton(ButtonPredefines.Left, "", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "Eval-Shift-2-Back", null, null, DevExpress.Utils.ToolTipAnchor.Default), new EditorButton(ButtonPredefines.Right, "", -1, true, true, false, editorButtonImageOptions2, new DevExpress.Utils.KeyShortcut(Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, "Eval-Shift-2", null, null, DevExpress.Utils.ToolTipAnchor.Default) });
      comboBox.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("Text", "Text", 23, FormatType.None, "", true, HorzAlignment.Default, ColumnSortOrder.None, DefaultBoolean.Default) });
      comboBox.Properties.DisplayMember = "Text";
      comboBox.Properties.NullText = "";
      comboBox.Properties.ValueMember = "Value";
      comboBox.Size = new Size(191, 20);
      comboBox.TabIndex = 1;
      comboBox.ButtonClick += timeSpan_ButtonClick;
      comboBox.EditValueChanged += comboBox_TimeSpanChanged;

      comboBoxLabel.AutoSizeMode = LabelAutoSizeMode.None;
      comboBoxLabel.Dock = DockStyle.Fill;
      comboBoxLabel.Location = new Point(0, 0);
      comboBoxLabel.Margin = new Padding(0);
      comboBoxLabel.Name = "comboBoxLabel";
      comboBoxLabel.Size = new Size(84, 24);
      comboBoxLabel.TabIndex = 0;
      comboBoxLabel.Text = ResourceStrings.Decrypt("", 63215);

      this.tableLayoutPanel8.ColumnCount = 3;
      this.tableLayoutPanel8.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 42F));
      this.tableLayoutPanel8.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 112F));
      this.tableLayoutPanel8.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this.tableLayoutPanel8.Controls.Add(this.beginDate, 2, 0);
      this.tableLayoutPanel8.Controls.Add(this.beginTime, 1, 0);
      this.tableLayoutPanel8.Controls.Add(this.fromLabel, 0, 0);
      tableLayoutPanel8.Location = new Point(290, 5);
      tableLayoutPanel8.Margin = new Padding(5);
      tableLayoutPanel8.Name = "tableLayoutPanel8";
      this.tableLayoutPanel8.RowCount = 1;
      this.tableLayoutPanel8.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      tableLayoutPanel8.Size = new Size(275, 24);
      tableLayoutPanel8.TabIndex = 1;

      beginDate.Dock = DockStyle.Fill;
      beginDate.EditValue = new DateTime(2014, 1, 1, 0, 0, 0, 0);
      beginDate.Location = new Point(154, 0);
      beginDate.Margin = new Padding(0);
      beginDate.Name = "beginDate";
      beginDate.Properties.AllowNullInput = DefaultBoolean.False;
      beginDate.Properties.Appearance.Options.UseTextOptions = true;
      beginDate.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      beginDate.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
      beginDate.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
      beginDate.Properties.DisplayFormat.FormatString = "yyyy-MM-dd";
      beginDate.Properties.DisplayFormat.FormatType = FormatType.DateTime;
      beginDate.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
      beginDate.Properties.Mask.EditMask = "yyyy-MM-dd";
      beginDate.Size = new Size(121, 20);
      beginDate.TabIndex = 2;
      beginDate.EditValueChanged += timeSpan_PropertyChanged;

      beginTime.Dock = DockStyle.Fill;
      beginTime.EditValue = new DateTime(2015, 8, 31, 0, 0, 0, 0);
      beginTime.Location = new Point(42, 0);
      beginTime.Margin = new Padding(0, 0, 5, 0);
      beginTime.Name = "beginTime";
      beginTime.Properties.Appearance.Options.UseTextOptions = true;
      beginTime.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      beginTime.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
      beginTime.Properties.Mask.UseMaskAsDisplayFormat = true;
      beginTime.Properties.TimeEditStyle = TimeEditStyle.TouchUI;
      beginTime.Size = new Size(107, 20);
      beginTime.TabIndex = 1;
      beginTime.EditValueChanged += timeSpan_PropertyChanged;

      fromLabel.AutoSizeMode = LabelAutoSizeMode.None;
      fromLabel.Dock = DockStyle.Fill;
      fromLabel.Location = new Point(0, 0);
      fromLabel.Margin = new Padding(0);
      fromLabel.Name = "fromLabel";
      fromLabel.Size = new Size(42, 24);
      fromLabel.TabIndex = 0;
      fromLabel.Text = "From:";

      this.tableLayoutPanel9.ColumnCount = 3;
      this.tableLayoutPanel9.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 42F));
      this.tableLayoutPanel9.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 112F));
      this.tableLayoutPanel9.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this.tableLayoutPanel9.Controls.Add(this.endDate, 2, 0);
      this.tableLayoutPanel9.Controls.Add(this.endTime, 1, 0);
      this.tableLayoutPanel9.Controls.Add(toLabel, 0, 0);
      tableLayoutPanel9.Location = new Point(5, 39);
      tableLayoutPanel9.Margin = new Padding(5);
      tableLayoutPanel9.Name = "tableLayoutPanel9";
      this.tableLayoutPanel9.RowCount = 1;
      this.tableLayoutPanel9.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
      tableLayoutPanel9.Size = new Size(275, 24);
      tableLayoutPanel9.TabIndex = 2;

      endDate.Dock = DockStyle.Fill;
      endDate.EditValue = new DateTime(2014, 1, 1, 0, 0, 0, 0);
      endDate.Location = new Point(154, 0);
      endDate.Margin = new Padding(0);
      endDate.Name = "endDate";
      endDate.Properties.AllowNullInput = DefaultBoolean.False;
      endDate.Properties.Appearance.Options.UseTextOptions = true;
      endDate.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      endDate.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
      endDate.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
      endDate.Properties.DisplayFormat.FormatString = "yyyy-MM-dd";
      endDate.Properties.DisplayFormat.FormatType = FormatType.DateTime;
      endDate.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
      endDate.Properties.Mask.EditMask = "yyyy-MM-dd";
      endDate.Size = new Size(121, 20);
      endDate.TabIndex = 2;
      endDate.EditValueChanged += timeSpan_PropertyChanged;

      endTime.Dock = DockStyle.Fill;
      endTime.EditValue = new DateTime(2014, 1, 1, 0, 0, 0, 0);
      endTime.Location = new Point(42, 0);
      endTime.Margin = new Padding(0, 0, 5, 0);
      endTime.Name = "endTime";
      endTime.Properties.Appearance.Options.UseTextOptions = true;
      endTime.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      endTime.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
      endTime.Properties.Mask.UseMaskAsDisplayFormat = true;
      endTime.Properties.TimeEditStyle = TimeEditStyle.TouchUI;
      endTime.Size = new Size(107, 20);
      endTime.TabIndex = 1;
      endTime.EditValueChanged += timeSpan_PropertyChanged;

      toLabel.AutoSizeMode = LabelAutoSizeMode.None;
      toLabel.Dock = DockStyle.Fill;
      toLabel.Location = new Point(0, 0);
      toLabel.Margin = new Padding(0);
      toLabel.Name = "toLabel";
      toLabel.Size = new Size(42, 24);
      toLabel.TabIndex = 0;
      toLabel.Text = "To:";

      this.barManager.DockControls.Add(this.barDockControlTop);
      this.barManager.DockControls.Add(this.barDockControlBottom);
      this.barManager.DockControls.Add(this.barDockControlLeft);
      this.barManager.DockControls.Add(this.barDockControlRight);
      barManager.Form = this;
      barManager.Images = this.imageCollection1;
      barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] { toolTipItem, toolTipItem2 });
      barManager.MaxItemId = 2;

      this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.toolTipItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.toolTipItem2)});
      this.popupMenu1.Manager = this.barManager;
      this.popupMenu1.Name = "popupMenu1";
      this.popupMenu1.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popupMenu1_BeforePopup);

      this.toolTipItem.Caption = "Copy";
      this.toolTipItem.Id = 0;
      this.toolTipItem.ImageOptions.ImageIndex = 0;
      this.toolTipItem.Name = "toolTipItem";
      this.toolTipItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToolTipItem_ItemClick);

      this.toolTipItem2.Caption = "Paste";
      this.toolTipItem2.Id = 1;
      this.toolTipItem2.ImageOptions.ImageIndex = 1;
      this.toolTipItem2.Name = "toolTipItem2";
      this.toolTipItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToolTipItem2_ItemClick);

      {
        this.barDockControlTop.CausesValidation = false;
        this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
        this.barDockControlTop.Location = new System.Drawing.Point(5, 5);
        this.barDockControlTop.Manager = this.barManager;
        this.barDockControlTop.Size = new System.Drawing.Size(681, 0);
      }

      {
        this.barDockControlBottom.CausesValidation = false;
        this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.barDockControlBottom.Location = new System.Drawing.Point(5, 199);
        this.barDockControlBottom.Manager = this.barManager;
        this.barDockControlBottom.Size = new System.Drawing.Size(681, 0);
      }

      {
        this.barDockControlLeft.CausesValidation = false;
        this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
        this.barDockControlLeft.Location = new System.Drawing.Point(5, 5);
        this.barDockControlLeft.Manager = this.barManager;
        this.barDockControlLeft.Size = new System.Drawing.Size(0, 194);
      }

      {
        this.barDockControlRight.CausesValidation = false;
        this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
        this.barDockControlRight.Location = new System.Drawing.Point(686, 5);
        this.barDockControlRight.Manager = this.barManager;
        this.barDockControlRight.Size = new System.Drawing.Size(0, 194);
      }

      this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
      this.imageCollection1.Images.SetKeyName(0, "page_copy.png");
      this.imageCollection1.Images.SetKeyName(1, "page_paste.png");

      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = AutoScaleMode.Dpi;
      this.Controls.Add(this.flowLayoutPanel1);
      this.Controls.Add(this.barDockControlLeft);
      this.Controls.Add(this.barDockControlRight);
      this.Controls.Add(this.barDockControlBottom);
      this.Controls.Add(this.barDockControlTop);
      this.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
      this.Name = "TimeSpanSelectorPanel";
      this.Padding = new System.Windows.Forms.Padding(5);
      this.Size = new System.Drawing.Size(691, 204);
      this.Text = "Text";
      this.SetControlSettings += Panel_SetControlSettings;
      this.GetControlSettings += Panel_GetControlSettings;
      this.Load += Panel_Load;
      ((ISupportInitialize)bs).EndInit();
      this.flowLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel3.ResumeLayout(false);      
      this.tableLayoutPanel3.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.comboBox.Properties)).EndInit();
      this.tableLayoutPanel8.ResumeLayout(false);
      this.tableLayoutPanel8.PerformLayout();
      ((ISupportInitialize)this.beginDate.Properties.CalendarTimeProperties).EndInit();
      ((ISupportInitialize)this.beginDate.Properties).EndInit();
      ((ISupportInitialize)this.beginTime.Properties).EndInit();
      this.tableLayoutPanel9.ResumeLayout(false);
      this.tableLayoutPanel9.PerformLayout();
      ((ISupportInitialize)this.endDate.Properties.CalendarTimeProperties).EndInit();
      ((ISupportInitialize)this.endDate.Properties).EndInit();
      ((ISupportInitialize)this.endTime.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
      this.ResumeLayout(false);

      this.PerformLayout();
    }

    private System.ComponentModel.IContainer components;
    private TableLayoutPanel tableLayoutPanel8;
    private TableLayoutPanel tableLayoutPanel9;
    /// <summary>
    /// Its EditValue selects the index into timeSpanModeChangedActions, and its Left and Right
    /// buttons shift the range.
    /// </summary>
    private LookUpEdit comboBox;
    private LabelControl comboBoxLabel;
    /// <summary>
    /// Date editors use buffered change firing and never accept null, so UpdateModel can always
    /// read a DateTime from them.
    /// </summary>
    private DateEdit endDate;
    private TimeEdit endTime;
    private LabelControl toLabel;
    private DateEdit beginDate;
    private TimeEdit beginTime;
    private LabelControl fromLabel;
    FlowLayoutPanel flowLayoutPanel1;
    private TableLayoutPanel tableLayoutPanel3;
    BarManager barManager;
    PopupMenu popupMenu1;
    BarButtonItem toolTipItem;
    BarButtonItem toolTipItem2;
    BarDockControl barDockControlTop;
    BarDockControl barDockControlBottom;
    BarDockControl barDockControlLeft;
    BarDockControl barDockControlRight;
    ImageCollection imageCollection1;
  }
}
