/*
 * A user control for picking a start and end date-time, either from a lookup of named presets or
 * through two date editors and two time editors placed by a layout control. AddPreset fills a
 * binding list that the lookup shows. Choosing a preset asks it for an interval and writes the
 * result through DateTimeFrom and DateTimeTo. Those setters split each value between a date editor
 * and a time editor, and the getters join the two parts again. Settings from PropertiesDate and
 * PropertiesTime are copied into both editors of each pair when they change and again at Load.
 */
namespace RennoNo.UI.Controls
{
  using DevExpress.Utils.Controls;
  using DevExpress.XtraEditors;
  using DevExpress.XtraEditors.Controls;
  using DevExpress.XtraEditors.Repository;
  using DevExpress.XtraLayout;
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;

  /// <summary>
  /// Selects a <see cref="DateTime"/> interval.
  /// </summary>
  public class DateTimeIntervalSelector : UserControl, IXtraResizableControl
  {
    /// <summary>
    /// Each item pairs a preset with its display text. The list is bound as the lookup's data
    /// source in the constructor, so presets added later through AddPreset still appear.
    /// </summary>
    private readonly BindingList<GarraTix.LookUpEditItem> presetSelectorDataSource = new BindingList<GarraTix.LookUpEditItem>();
    private bool withTime = true;

    private IContainer components;
    private LayoutControl layoutControl;
    private LookUpEdit presetSelector;
    private LayoutControlGroup rootGroup;
    private LayoutControlItem timeFromItem;
    private LayoutControlItem timeToItem;
    private LayoutControlItem presetSelectorItem;
    private LayoutControlItem dateToItem;
    private LayoutControlItem dateFromItem;
    private LayoutControlGroup group;
    public SplitterItem splitterItem_DateTime;
    private CustomDateEdit dateTo;
    private CustomDateEdit dateFrom;
    /// <summary>
    /// timeEdit3 holds the start time of day and timeEdit4 holds the end time of day, as the
    /// DateTimeFrom and DateTimeTo accessors read them.
    /// </summary>
    private CustomTimeEdit timeEdit4;
    private CustomTimeEdit timeEdit3;

    /// <summary>
    /// Gets or sets a value indicating whether the selector is visible.
    /// </summary>
    public bool PresetSelectorVisible
    {
      get => this.presetSelectorItem.Visible;
      set
      {
        // The getter reads the item's Visible state, while the setter drives Visibility, where
        // Never takes the item out of the layout.
        this.presetSelectorItem.Visibility = !value ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
        this.layoutControl.Refresh();
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the selector is enabled.
    /// </summary>
    public bool PresetSelectorEnabled
    {
      get => this.presetSelectorItem.Enabled;
      set => this.presetSelectorItem.Enabled = value;
    }

    /// <summary>
    /// Gets or sets a value indicating whether the group title is visible.
    /// </summary>
    public bool GroupTextVisible
    {
      get => this.group.TextVisible;
      set => this.group.TextVisible = value;
    }

    /// <summary>
    /// Gets or sets a value indicating the index of the selected preset.
    /// </summary>
    public int CurrentPresetIndex
    {
      // Manual date edits and Load both select index 0. Changing the index can raise
      // EditValueChanged, which applies the newly selected preset.
      get => this.presetSelector.ItemIndex;
      set => this.presetSelector.ItemIndex = value;
    }

    /// <summary>
    /// Gets or sets a value indicating whether the hours control is visible.
    /// </summary>
    public bool WithTime
    {
      get => this.withTime;
      set
      {
        var visibility = !value ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
        this.withTime = value;
        this.timeFromItem.Visibility = visibility;
        this.timeToItem.Visibility = visibility;
        this.splitterItem_DateTime.Visibility = visibility;
        // With the time editors hidden, they are pinned to whole-day bounds. A range from day 5 to
        // day 7 then reads back as day 5 at 00:00:00.000 through day 7 at 23:59:59.999.
        if (!value)
        {
          this.timeEdit3.Time = GetDayStartTime();
          this.timeEdit4.Time = GetDayEndTime();
        }
      }
    }

    /// <summary>
    /// Gets or sets a value determining whether the end of a preset interval is used as is instead of one millisecond earlier.
    /// </summary>
    public bool ExcludePeriodEnd { get; set; }

    /// <summary>
    /// Sets the initial value of the <see cref="DateTime"/> interval. Values of this property can be set through code only.
    /// </summary>
    public DateTime DateTimeFrom
    {
      // the date of the date editor at the time of the time editor (the download dialog reads the period so)
      get => this.dateFrom.DateTime.Date + this.timeEdit3.Time.TimeOfDay;
      // The date editor gets only the date part. The time editor gets the whole value, but the
      // getter keeps only its time of day; without time editing, the start of the day is used
      // instead.
      set
      {
        this.dateFrom.DateTime = value.Date;
        this.timeEdit3.Time = this.WithTime ? value : GetDayStartTime();
      }
    }

    /// <summary>
    /// Sets the initial value of the <see cref="DateTime"/> interval. Values of this property can be set through code only.
    /// </summary>
    public DateTime DateTimeTo
    {
      // Joins the end date's date part with timeEdit4's time of day, in the same way as the start
      // getter.
      get => this.dateTo.DateTime.Date + this.timeEdit4.Time.TimeOfDay;
      set
      {
        this.dateTo.DateTime = value.Date;
        this.timeEdit4.Time = this.WithTime ? value : GetDayEndTime();
      }
    }

    /// <summary>
    /// Minimum and maximum sizes are forwarded to the inner layout control rather than kept on this
    /// control.
    /// </summary>
    public override System.Drawing.Size MinimumSize
    {
      get => this.layoutControl.MinimumSize;
      set => this.layoutControl.MinimumSize = value;
    }

    public override System.Drawing.Size MaximumSize
    {
      get => this.layoutControl.MaximumSize;
      set => this.layoutControl.MaximumSize = value;
    }

    /// <summary>
    /// Gets or sets a <see cref="DateTimeKind"/> value for the returned <see cref="DateTime"/> objects.
    /// </summary>
    public DateTimeKind DateTimeKind { get; set; } = DateTimeKind.Utc;

    /// <summary>
    /// Works as a template: its settings are copied into both date editors whenever it raises
    /// PropertiesChanged.
    /// </summary>
    [DXCategory("Properties"), DevExpress.Utils.Design.SmartTagSearchNestedProperties, DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public RepositoryItemDateEdit PropertiesDate { get; } = new RepositoryItemDateEdit();

    [DXCategory("Properties"), DevExpress.Utils.Design.SmartTagSearchNestedProperties, DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public RepositoryItemTimeEdit PropertiesTime { get; } = new RepositoryItemTimeEdit();

    public DateTimeIntervalSelector()
    {
      this.PropertiesDate.PropertiesChanged += this.PropertiesChanged_Handler;
      this.InitializeComponent();

      // Binding happens here because presetSelector exists only after InitializeComponent has run.
      this.presetSelector.Properties.DataSource = this.presetSelectorDataSource;
      this.PropertiesTime.PropertiesChanged += this.PropertiesTimeChanged_Handler;
    }

    #region IXtraResizableControl

    public System.Drawing.Size MinSize => this.layoutControl.Root.MinSize;

    /// <summary>
    /// Keeps the forwarded maximum width, but caps the height at the layout control's current
    /// height.
    /// </summary>
    public System.Drawing.Size MaxSize => new System.Drawing.Size(this.MaximumSize.Width, this.layoutControl.Size.Height);

    public bool IsCaptionVisible => false;

    /// <inheritdoc/>
    public event EventHandler Changed
    {
      // Subscribers are attached directly to the inner layout control's Changed event.
      add => this.layoutControl.Changed += value;
      remove => this.layoutControl.Changed -= value;
    }

    #endregion

    /// <summary>
    /// Only the time of day is used; the getters drop the year-1 date part through TimeOfDay.
    /// </summary>
    private static DateTime GetDayStartTime()
    {
      return new DateTime(1, 1, 1, 0, 0, 0);
    }

    private static DateTime GetDayEndTime()
    {
      // This is the last millisecond of a day. It matches a preset end of the next midnight minus
      // one millisecond.
      return new DateTime(1, 1, 1, 23, 59, 59, 999);
    }

    /// <summary>
    /// Copies both templates again, so settings made before Load reach the editors, then selects
    /// the first entry.
    /// </summary>
    private void UserControl_Load_Handler(object sender, System.EventArgs e)
    {
      this.PropertiesChanged_Handler(null, null);
      this.PropertiesTimeChanged_Handler(null, null);
      this.presetSelector.ItemIndex = 0;
    }

    private void PropertiesChanged_Handler(object sender, System.EventArgs e)
    {
      this.dateFrom.Properties.Assign(this.PropertiesDate);
      this.dateTo.Properties.Assign(this.PropertiesDate);
    }

    private void PropertiesTimeChanged_Handler(object sender, System.EventArgs e)
    {
      this.timeEdit3.Properties.Assign(this.PropertiesTime);
      this.timeEdit4.Properties.Assign(this.PropertiesTime);
    }

    /// <summary>
    /// Returns without change when the selection is not a preset or when the preset reports that it
    /// gave no interval.
    /// </summary>
    private void PresetSelectorEditValueChanged_Handler(object sender, System.EventArgs e)
    {
      var dateTimeIntervalPreset = this.presetSelector.EditValue as IDateTimeIntervalPreset;
      if (dateTimeIntervalPreset is null)
      {
        return;
      }

      if (!dateTimeIntervalPreset.SetDateTimeInterval(this.DateTimeKind, out var dateTimeFrom, out var dateTimeTo))
      {
        return;
      }

      // The start is written first. If the old end is earlier, dateFrom's handler pulls dateTo up,
      // and the next line then overwrites it.
      this.DateTimeFrom = dateTimeFrom;
      // Example: a preset from midnight of day 1 to midnight of day 2 with ExcludePeriodEnd false
      // ends at 23:59:59.999 of day 1, so the end editor shows day 1.
      this.DateTimeTo = this.ExcludePeriodEnd ? dateTimeTo : dateTimeTo.AddMilliseconds(-1);
    }

    private void DateFrom_DateTimeChanged_Handler(object sender, System.EventArgs e)
    {
      // If the start moves past the end, the end is moved to match, which keeps the start no later
      // than the end.
      var differentDateAndTime = this.dateFrom.DateTime > this.dateTo.DateTime;
      if (differentDateAndTime)
      {
        this.dateTo.DateTime = this.dateFrom.DateTime;
      }

      // Only a change made while this editor holds focus resets the lookup to index 0. Dates
      // written when a preset is applied therefore leave the chosen preset selected.
      if (this.dateFrom.Focused || this.dateFrom.ContainsFocus)
      {
        this.CurrentPresetIndex = 0;
      }
    }

    /// <summary>
    /// Presets take indices in the order they are added, and the first one added is index 0.
    /// </summary>
    public void AddPreset(string displayValue, IDateTimeIntervalPreset dateTimeIntervalPreset)
    {
      this.presetSelectorDataSource.Add(new GarraTix.LookUpEditItem(dateTimeIntervalPreset, displayValue));
    }

    private void DateTo_DateTimeChanged_Handler(object sender, System.EventArgs e)
    {
      // Mirrors the start handler: an end set before the start pulls the start back to match.
      var differentDateAndTime = this.dateTo.DateTime < this.dateFrom.DateTime;
      if (differentDateAndTime)
      {
        this.dateFrom.DateTime = this.dateTo.DateTime;
      }

      if (this.dateTo.Focused || this.dateTo.ContainsFocus)
      {
        this.CurrentPresetIndex = 0;
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Places the preset lookup on top, with a group below holding the date editors on the left,
    /// the time editors on the right and a splitter between them. BeginInit and EndInit calls
    /// bracket the whole setup.
    /// </summary>
    private void InitializeComponent()
    {
      this.layoutControl = new LayoutControl();
      this.timeEdit4 = new CustomTimeEdit();
      this.timeEdit3 = new CustomTimeEdit();
      this.dateTo = new CustomDateEdit();
      this.dateFrom = new CustomDateEdit();
      this.presetSelector = new LookUpEdit();
      this.rootGroup = new LayoutControlGroup();
      this.presetSelectorItem = new LayoutControlItem();
      this.group = new LayoutControlGroup();
      this.dateToItem = new LayoutControlItem();
      this.dateFromItem = new LayoutControlItem();
      this.timeFromItem = new LayoutControlItem();
      this.timeToItem = new LayoutControlItem();
      this.splitterItem_DateTime = new SplitterItem();
      ((ISupportInitialize)this.layoutControl).BeginInit();
      this.layoutControl.SuspendLayout();
      ((ISupportInitialize)this.timeEdit4.Properties).BeginInit();
      ((ISupportInitialize)this.timeEdit3.Properties).BeginInit();
      ((ISupportInitialize)this.dateTo.Properties.CalendarTimeProperties).BeginInit();
      ((ISupportInitialize)this.dateTo.Properties).BeginInit();
      ((ISupportInitialize)this.dateFrom.Properties.CalendarTimeProperties).BeginInit();
      ((ISupportInitialize)this.dateFrom.Properties).BeginInit();
      ((ISupportInitialize)this.presetSelector.Properties).BeginInit();
      ((ISupportInitialize)this.rootGroup).BeginInit();
      ((ISupportInitialize)this.presetSelectorItem).BeginInit();
      ((ISupportInitialize)this.group).BeginInit();
      ((ISupportInitialize)this.dateToItem).BeginInit();
      ((ISupportInitialize)this.dateFromItem).BeginInit();
      ((ISupportInitialize)this.timeFromItem).BeginInit();
      ((ISupportInitialize)this.timeToItem).BeginInit();
      ((ISupportInitialize)this.splitterItem_DateTime).BeginInit();
      this.SuspendLayout();

      // layoutControl
      this.layoutControl.AllowCustomization = false;
      this.layoutControl.AutoSize = true;
      this.layoutControl.Controls.Add(this.timeEdit4);
      this.layoutControl.Controls.Add(this.timeEdit3);
      this.layoutControl.Controls.Add(this.dateTo);
      this.layoutControl.Controls.Add(this.dateFrom);
      this.layoutControl.Controls.Add(this.presetSelector);
      this.layoutControl.Dock = DockStyle.Fill;
      this.layoutControl.Location = new Point(0, 0);
      this.layoutControl.Name = ResourceStrings.GetString(49772);
      this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(835, 311, 250, 350);
      this.layoutControl.Root = this.rootGroup;
      this.layoutControl.Size = new System.Drawing.Size(271, 96);
      this.layoutControl.TabIndex = 9;
      this.layoutControl.Text = ResourceStrings.GetString(50104);

      // timeEdit4
      this.timeEdit4.EditValue = new DateTime(2019, 1, 1, 0, 0, 0, 0);
      this.timeEdit4.Location = new Point(167, 71);
      this.timeEdit4.Name = ResourceStrings.GetString(49718);
      this.timeEdit4.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
      this.timeEdit4.Size = new System.Drawing.Size(99, 20);
      this.timeEdit4.StyleController = this.layoutControl;
      this.timeEdit4.TabIndex = 8;

      // timeEdit3
      this.timeEdit3.EditValue = new DateTime(2019, 1, 1, 0, 0, 0, 0);
      this.timeEdit3.Location = new Point(167, 47);
      this.timeEdit3.Name = ResourceStrings.GetString(49902);
      this.timeEdit3.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
      this.timeEdit3.Size = new System.Drawing.Size(99, 20);
      this.timeEdit3.StyleController = this.layoutControl;
      this.timeEdit3.TabIndex = 7;

      // dateTo
      this.dateTo.EditValue = new DateTime(2010, 12, 31, 13, 0, 0, 0);
      this.dateTo.Location = new Point(36, 71);
      this.dateTo.Name = ResourceStrings.GetString(49777);
      this.dateTo.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
      this.dateTo.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
      this.dateTo.Size = new System.Drawing.Size(122, 20);
      this.dateTo.StyleController = this.layoutControl;
      this.dateTo.TabIndex = 2;
      this.dateTo.DateTimeChanged += this.DateTo_DateTimeChanged_Handler;

      // dateFrom
      this.dateFrom.EditValue = new DateTime(2000, 1, 1, 13, 0, 0, 0);
      this.dateFrom.Location = new Point(36, 47);
      this.dateFrom.Name = ResourceStrings.GetString(49825);
      this.dateFrom.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
      this.dateFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
      this.dateFrom.Size = new System.Drawing.Size(122, 20);
      this.dateFrom.StyleController = this.layoutControl;
      this.dateFrom.TabIndex = 2;
      this.dateFrom.DateTimeChanged += this.DateFrom_DateTimeChanged_Handler;

      // presetSelector
      this.presetSelector.Location = new Point(47, 2);
      this.presetSelector.Name = ResourceStrings.GetString(49861);
      this.presetSelector.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      this.presetSelector.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
      this.presetSelector.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo(ResourceStrings.GetString(49833), ResourceStrings.GetString(50104)) });
      this.presetSelector.Properties.DisplayMember = ResourceStrings.GetString(49833);
      this.presetSelector.Properties.ShowFooter = false;
      this.presetSelector.Properties.ShowHeader = false;
      this.presetSelector.Properties.ShowLines = false;
      this.presetSelector.Properties.ValueMember = ResourceStrings.GetString(49666);
      this.presetSelector.Size = new System.Drawing.Size(224, 20);
      this.presetSelector.StyleController = this.layoutControl;
      this.presetSelector.TabIndex = 6;
      this.presetSelector.EditValueChanged += this.PresetSelectorEditValueChanged_Handler;

      // rootGroup
      this.rootGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
      this.rootGroup.GroupBordersVisible = false;
      this.rootGroup.Items.AddRange(new BaseLayoutItem[] { this.presetSelectorItem, this.group });
      this.rootGroup.Location = new Point(0, 0);
      this.rootGroup.Name = ResourceStrings.GetString(50118);
      this.rootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.rootGroup.Size = new System.Drawing.Size(271, 96);
      this.rootGroup.TextVisible = false;

      // presetSelectorItem
      this.presetSelectorItem.Control = this.presetSelector;
      this.presetSelectorItem.Location = new Point(0, 0);
      this.presetSelectorItem.Name = ResourceStrings.GetString(49912);
      this.presetSelectorItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 2, 2);
      this.presetSelectorItem.Size = new System.Drawing.Size(271, 24);
      this.presetSelectorItem.Text = ResourceStrings.GetString(49741);
      this.presetSelectorItem.TextAlignMode = TextAlignModeItem.AutoSize;
      this.presetSelectorItem.TextSize = new System.Drawing.Size(42, 13);
      this.presetSelectorItem.TextToControlDistance = 5;

      // group
      this.group.Items.AddRange(new BaseLayoutItem[] { this.dateToItem, this.dateFromItem, this.timeFromItem, this.timeToItem, this.splitterItem_DateTime });
      this.group.Location = new Point(0, 24);
      this.group.Name = ResourceStrings.GetString(49755);
      this.group.OptionsItemText.TextAlignMode = TextAlignModeGroup.AlignLocal;
      this.group.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
      this.group.Size = new System.Drawing.Size(271, 72);
      this.group.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.group.Text = ResourceStrings.GetString(49697);

      // dateToItem
      this.dateToItem.Control = this.dateTo;
      this.dateToItem.Location = new Point(0, 24);
      this.dateToItem.Name = ResourceStrings.GetString(49950);
      this.dateToItem.Size = new System.Drawing.Size(157, 24);
      this.dateToItem.Text = ResourceStrings.GetString(50149);
      this.dateToItem.TextSize = new System.Drawing.Size(28, 13);

      // dateFromItem
      this.dateFromItem.Control = this.dateFrom;
      this.dateFromItem.Location = new Point(0, 0);
      this.dateFromItem.Name = ResourceStrings.GetString(50169);
      this.dateFromItem.Size = new System.Drawing.Size(157, 24);
      this.dateFromItem.Text = ResourceStrings.GetString(50137);
      this.dateFromItem.TextSize = new System.Drawing.Size(28, 13);

      // timeFromItem
      this.timeFromItem.Control = this.timeEdit3;
      this.timeFromItem.Location = new Point(162, 0);
      this.timeFromItem.Name = ResourceStrings.GetString(50131);
      this.timeFromItem.Size = new System.Drawing.Size(103, 24);
      this.timeFromItem.Text = ResourceStrings.GetString(50104);
      this.timeFromItem.TextSize = new System.Drawing.Size(0, 0);
      this.timeFromItem.TextVisible = false;

      // timeToItem
      this.timeToItem.Control = this.timeEdit4;
      this.timeToItem.Location = new Point(162, 24);
      this.timeToItem.Name = ResourceStrings.GetString(50110);
      this.timeToItem.Size = new System.Drawing.Size(103, 24);
      this.timeToItem.Text = ResourceStrings.GetString(50104);
      this.timeToItem.TextSize = new System.Drawing.Size(0, 0);
      this.timeToItem.TextVisible = false;

      // splitterItem_DateTime
      this.splitterItem_DateTime.AllowHotTrack = true;
      this.splitterItem_DateTime.Location = new Point(155, 0);
      this.splitterItem_DateTime.Name = ResourceStrings.GetString(49668);
      this.splitterItem_DateTime.Size = new System.Drawing.Size(5, 48);

      // DateTimeIntervalSelector
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.layoutControl);
      this.Name = ResourceStrings.GetString(50053);
      this.Size = new System.Drawing.Size(271, 182);
      this.Load += this.UserControl_Load_Handler;
      ((ISupportInitialize)this.layoutControl).EndInit();
      this.layoutControl.ResumeLayout(false);
      ((ISupportInitialize)this.timeEdit4.Properties).EndInit();
      ((ISupportInitialize)this.timeEdit3.Properties).EndInit();
      ((ISupportInitialize)this.dateTo.Properties.CalendarTimeProperties).EndInit();
      ((ISupportInitialize)this.dateTo.Properties).EndInit();
      ((ISupportInitialize)this.dateFrom.Properties.CalendarTimeProperties).EndInit();
      ((ISupportInitialize)this.dateFrom.Properties).EndInit();
      ((ISupportInitialize)this.presetSelector.Properties).EndInit();
      ((ISupportInitialize)this.rootGroup).EndInit();
      ((ISupportInitialize)this.presetSelectorItem).EndInit();
      ((ISupportInitialize)this.group).EndInit();
      ((ISupportInitialize)this.dateToItem).EndInit();
      ((ISupportInitialize)this.dateFromItem).EndInit();
      ((ISupportInitialize)this.timeFromItem).EndInit();
      ((ISupportInitialize)this.timeToItem).EndInit();
      ((ISupportInitialize)this.splitterItem_DateTime).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    /// <summary>
    /// Reports the editor's best size as its minimum, so the layout does not shrink it below what
    /// it needs to show its content.
    /// </summary>
    protected class CustomDateEdit : DateEdit, DevExpress.Utils.Controls.IXtraResizableControl
    {
      System.Drawing.Size DevExpress.Utils.Controls.IXtraResizableControl.MinSize => this.CalcBestSize();
    }

    /// <summary>
    /// Same as the date editor: the time editor's minimum size is its best size.
    /// </summary>
    protected class CustomTimeEdit : TimeEdit, DevExpress.Utils.Controls.IXtraResizableControl
    {
      System.Drawing.Size DevExpress.Utils.Controls.IXtraResizableControl.MinSize => this.CalcBestSize();
    }
  }
}
