/*
 * A WinForms user control for picking a date-time interval, built from a date editor and a time
 * editor for each end plus a dropdown of presets, all placed by a DevExpress LayoutControl. Each
 * end is read by merging its date editor's day with its time editor's time of day. An edit to
 * either end runs a handler that moves times invalid in TimeZone, keeps From before To, clamps the
 * span to MaxIntervalLength, resets the dropdown and raises IntervalChanged. Picking a preset asks
 * it for both ends in TimeZone and writes them together. The shared BreakOnIntervalChanged flag
 * stops these handlers from re-entering each other while the code writes the editors itself.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarraTix;
using DevExpress.Utils;
using DevExpress.Utils.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

#endregion

namespace ZennoDor.Modules.PropertiesRegistry.Controls
{
    public class DateTimeIntervalSelector : UserControl, IXtraResizableControl
    {
        /// <summary>
        /// Zero ticks means no limit; the handlers only clamp when Ticks is non-zero.
        /// </summary>
        private TimeSpan m_maxIntervalLength;
        readonly BindingList<LookUpEditItem> m_presets;
        private EventHandler m_intervalChanged;
        /// <summary>
        /// Re-entrancy guard: while true, every value-changed handler returns at once and
        /// OnIntervalChanged raises nothing.
        /// </summary>
        private bool breakOnIntervalChanged;
        /// <summary>
        /// When true, To is treated as exclusive, so the handlers keep From strictly below To (at
        /// least 1 ms apart) instead of allowing From == To.
        /// </summary>
        private bool excludePeriodEnd;

        private bool m_withTime = true;
        private TimeZoneInfo m_timeZoneInfo = Extensions.DisplayTimeZone;

        /// <summary>
        /// Template settings copied into both date editors (and the time template below into both
        /// time editors) on PropertiesChanged and on Load.
        /// </summary>
        readonly RepositoryItemDateEdit m_propertiesDate = new RepositoryItemDateEdit();
        readonly RepositoryItemTimeEdit m_propertiesTime = new RepositoryItemTimeEdit();

        private IContainer components;
        private LayoutControl layoutControl;
        private LookUpEdit comboBoxEdit;
        private LayoutControlGroup layoutControlGroupRoot;
        private LayoutControlItem layoutItemTimeStart;
        private LayoutControlItem layoutItemTimeEnd;
        private LayoutControlItem comboBoxGroup;
        private LayoutControlItem layoutItemEndDate;
        private LayoutControlItem layoutItemStartDate;
        private LayoutControlGroup layoutControlGroupInner;
        private SplitterItem splitterItem;
        private CustomDateEdit dateEditEndDate;
        private CustomDateEdit dateEditStartDate;
        private CustomTimeEdit timeEditEnd;
        private CustomTimeEdit timeEditStart;

        /// <summary>
        /// The lookup is bound to m_presets, so presets added later through AddPreset appear in the
        /// dropdown without rebinding.
        /// </summary>
        public DateTimeIntervalSelector()
        {
            PropertiesDate.PropertiesChanged += new EventHandler(PropertiesDate_PropertiesChanged);
            PropertiesTime.PropertiesChanged += new EventHandler(PropertiesTime_PropertiesChanged);
            InitializeComponent();
            m_presets = new BindingList<LookUpEditItem>();
            comboBoxEdit.Properties.DataSource = m_presets;
        }

        /// <summary>
        /// Lock-free add/remove: the combined delegate is swapped in only if the field still holds
        /// the value read; otherwise the loop retries with the newer value.
        /// </summary>
        public event EventHandler IntervalChanged
        {
            add
            {
                var eventHandler = m_intervalChanged;
                EventHandler comparand;
                do
                {
                    comparand = eventHandler;
                    EventHandler value2 = (EventHandler) Delegate.Combine(comparand, value);
                    eventHandler =
                        System.Threading.Interlocked.CompareExchange(ref m_intervalChanged, value2, comparand);
                } while (!ReferenceEquals(eventHandler, comparand));
            }
            remove
            {
                var eventHandler = m_intervalChanged;
                EventHandler comparand;
                do
                {
                    comparand = eventHandler;
                    EventHandler value2 = (EventHandler) Delegate.Remove(comparand, value);
                    eventHandler =
                        System.Threading.Interlocked.CompareExchange(ref m_intervalChanged, value2, comparand);
                } while (!ReferenceEquals(eventHandler, comparand));
            }
        }

        /// <summary>
        /// Running the start handler right away re-clamps To against the new limit and raises
        /// IntervalChanged, unless the guard is already on.
        /// </summary>
        public TimeSpan MaxIntervalLength
        {
            get { return m_maxIntervalLength; }
            set
            {
                m_maxIntervalLength = value;
                dateEditStartDate_ValueChanged(null, null);
            }
        }

        /// <summary>
        /// BestFit recomputes the layout so the control grows or shrinks with the dropdown row.
        /// </summary>
        public bool PresetSelectorVisible
        {
            get { return comboBoxGroup.Visible; }
            set
            {
                comboBoxGroup.Visibility = GetBoolToVisibility(value);
                layoutControl.BestFit();
            }
        }

        public bool PresetSelectorEnabled
        {
            get { return comboBoxGroup.Enabled; }
            set { comboBoxGroup.Enabled = value; }
        }

        public bool GroupTextVisible
        {
            get { return layoutControlGroupInner.TextVisible; }
            set { layoutControlGroupInner.TextVisible = value; }
        }

        public int CurrentPresetIndex
        {
            get { return comboBoxEdit.ItemIndex; }
            set { comboBoxEdit.ItemIndex = value; }
        }

        public TimeZoneInfo TimeZone
        {
            get { return m_timeZoneInfo; }
            set { m_timeZoneInfo = value; }
        }

        /// <summary>
        /// Turning time off forces the ends to 00:00:00.000 and 23:59:59.999, so the interval spans
        /// whole days.
        /// </summary>
        public bool WithTime
        {
            get { return m_withTime; }
            set
            {
                m_withTime = value;
                LayoutVisibility withTimeVisibility = GetBoolToVisibility(value);
                layoutItemTimeStart.Visibility = withTimeVisibility;
                layoutItemTimeEnd.Visibility = withTimeVisibility;
                splitterItem.Visibility = withTimeVisibility;

                if (!value)
                {
                    timeEditStart.Time = MinTime;
                    timeEditEnd.Time = MaxTime;
                }
            }
        }

        protected bool BreakOnIntervalChanged
        {
            get { return breakOnIntervalChanged; }
            set { breakOnIntervalChanged = value; }
        }

        public bool ExcludePeriodEnd
        {
            get { return excludePeriodEnd; }
            set { excludePeriodEnd = value; }
        }

        /// <summary>
        /// Takes the day from the date editor and only the time of day from the time editor. For
        /// example, a date value of day D 13:00 with a time value of 08:30 gives day D 08:30. The
        /// result has DateTimeKind.Unspecified.
        /// </summary>
        public DateTime DateTimeFrom
        {
            get
            {
                DateTime date = dateEditStartDate.DateTime.Date;
                DateTime time = timeEditStart.Time;
                return new DateTime(date.Year, date.Month, date.Day,
                    time.Hour, time.Minute, time.Second, time.Millisecond);
            }
            // Both editor writes run with the guard on, so their EditValueChanged handlers return
            // early. The prior flag is restored, not cleared, so a call from inside a handler
            // keeps the guard on, and the final validation call then does nothing.
            set
            {
                if (DateTimeFrom == value)
                    return;
                bool breakOnIntervalChanged = BreakOnIntervalChanged;
                BreakOnIntervalChanged = true;
                dateEditStartDate.DateTime = value.Date;
                // Without time, the caller's time of day is dropped and replaced by midnight.
                timeEditStart.Time = WithTime ? value : MinTime;
                BreakOnIntervalChanged = breakOnIntervalChanged;
                dateEditStartDate_ValueChanged(null, null);
            }
        }

        public DateTime DateTimeTo
        {
            get
            {
                DateTime date = dateEditEndDate.DateTime.Date;
                DateTime time = timeEditEnd.Time;
                return new DateTime(date.Year, date.Month, date.Day,
                    time.Hour, time.Minute, time.Second, time.Millisecond);
            }
            set
            {
                if (DateTimeTo == value)
                    return;
                bool breakOnIntervalChanged = BreakOnIntervalChanged;
                BreakOnIntervalChanged = true;
                dateEditEndDate.DateTime = value.Date;
                // Without time, the end always becomes the last millisecond of its day.
                timeEditEnd.Time = WithTime ? value : MaxTime;
                BreakOnIntervalChanged = breakOnIntervalChanged;
                dateEditEndDate_ValueChanged(null, null);
            }
        }

        /// <summary>
        /// Reads From as a local time in TimeZone and converts it to UTC; the setter passes the
        /// value through ApplyTimeZone with the same zone before storing it.
        /// </summary>
        public DateTime DateTimeFromUtc
        {
            get { return TimeZoneInfo.ConvertTimeToUtc(DateTimeFrom, TimeZone); }
            set { DateTimeFrom = value.ApplyTimeZone(TimeZone); }
        }

        public DateTime DateTimeToUtc
        {
            get { return TimeZoneInfo.ConvertTimeToUtc(DateTimeTo, TimeZone); }
            set { DateTimeTo = value.ApplyTimeZone(TimeZone); }
        }

        public override Size MinimumSize
        {
            get { return layoutControl.MinimumSize; }
            set { layoutControl.MinimumSize = value; }
        }

        public override Size MaximumSize
        {
            get { return layoutControl.MaximumSize; }
            set { layoutControl.MaximumSize = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        DevExpress.XtraEditors.DXCategory("Properties"),
        DevExpress.Utils.Design.SmartTagSearchNestedProperties]
        public RepositoryItemDateEdit PropertiesDate
        {
            get { return m_propertiesDate; }
        }

        [DevExpress.XtraEditors.DXCategory("Properties"),
        DevExpress.Utils.Design.SmartTagSearchNestedProperties,
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItemTimeEdit PropertiesTime
        {
            get { return m_propertiesTime; }
        }

        /// <summary>
        /// The layout root's minimum width plus 3 pixels, with its height unchanged.
        /// </summary>
        public Size MinSize
        {
            get
            {
                var minSize = layoutControl.Root.MinSize;
                return new Size(minSize.Width + 3, minSize.Height);
            }
        }

        /// <summary>
        /// Width comes from MaximumSize, which is the layout control's own; height comes from the
        /// layout control's resizable maximum.
        /// </summary>
        public Size MaxSize
        {
            get
            {
                var maxSize = MaximumSize;
                return new Size(maxSize.Width,
                    ((IXtraResizableControl) layoutControl).MaxSize.Height);
            }
        }

        public bool IsCaptionVisible
        {
            get { return false; }
        }

        /// <summary>
        /// Subscribers are attached directly to the layout control's Changed event, so they see its
        /// layout notifications.
        /// </summary>
        new public event EventHandler Changed
        {
            add { ((IXtraResizableControl) layoutControl).Changed += value; }
            remove { ((IXtraResizableControl) layoutControl).Changed -= value; }
        }

        #region Event handlers

        /// <summary>
        /// Templates are copied here as well as on PropertiesChanged. Selecting item 0 goes through
        /// comboBoxEdit_EditValueChanged, so the first added preset is applied when the control
        /// loads.
        /// </summary>
        private void DateTimeIntervalSelector_Load(object sender, EventArgs e)
        {
            PropertiesDate_PropertiesChanged(null, null);
            PropertiesTime_PropertiesChanged(null, null);
            comboBoxEdit.ItemIndex = 0;
        }

        private void PropertiesDate_PropertiesChanged(object sender, EventArgs e)
        {
            dateEditStartDate.Properties.Assign(PropertiesDate);
            dateEditEndDate.Properties.Assign(PropertiesDate);
        }

        private void PropertiesTime_PropertiesChanged(object sender, EventArgs e)
        {
            timeEditStart.Properties.Assign(PropertiesTime);
            timeEditEnd.Properties.Assign(PropertiesTime);
        }

        /// <summary>
        /// EditValue is the preset object itself, because ValueMember is "Value". A preset that
        /// returns false leaves both ends untouched.
        /// </summary>
        private void comboBoxEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (BreakOnIntervalChanged)
                return;
            var preset = comboBoxEdit.EditValue as IDateTimeIntervalPreset;
            if (preset == null)
                return;

            DateTime startDate;
            DateTime endDate;
            if (preset.SetDateTimeInterval(TimeZone, out startDate, out endDate))
            {
                BreakOnIntervalChanged = true;
                // A reversed range raises ArgumentException when ExcludePeriodEnd is off; the
                // message wording depends on the flag.
                if (startDate > endDate)
                {
                    if (!ExcludePeriodEnd || startDate == endDate)
                    {
                        throw new ArgumentException(string.Concat("startDate must be less than ",
                            !ExcludePeriodEnd ? "or equal to " : string.Empty, "endDate"));
                    }
                }

                // The guard is on, so these setters skip their own clamping and the preset's
                // values are stored as given, apart from the WithTime override.
                DateTimeFrom = startDate;
                // When ExcludePeriodEnd is off, the preset's end is made inclusive by stepping
                // back 1 ms. For example, an end of 10:00:00.000 is stored as 09:59:59.999.
                DateTimeTo = ExcludePeriodEnd ? endDate : endDate.AddMilliseconds(-1);
                BreakOnIntervalChanged = false;
                OnIntervalChanged();
            }
        }

        /// <summary>
        /// Wired to both the start date editor and the start time editor. It fixes From first, then
        /// moves To to fit From, so the field the user just edited wins.
        /// </summary>
        private void dateEditStartDate_ValueChanged(object sender, EventArgs e)
        {
            if (BreakOnIntervalChanged)
                return;
            BreakOnIntervalChanged = true;

            // A time skipped by a daylight-saving jump moves to the next whole hour. For example,
            // 02:30 in a zone that jumps from 02:00 to 03:00 becomes 03:00.
            if (TimeZone.IsInvalidTime(DateTimeFrom))
            {
                DateTimeFrom = DateTimeFrom.Date.AddHours(DateTimeFrom.Hour + 1);
            }

            // With an exclusive end and From == 10:00, To becomes 10:00:00.001. Without time, the
            // To setter still forces 23:59:59.999.
            if (DateTimeFrom > DateTimeTo || ExcludePeriodEnd && DateTimeFrom == DateTimeTo)
                DateTimeTo = ExcludePeriodEnd ? DateTimeFrom.AddMilliseconds(1) : DateTimeFrom;
            else if (MaxIntervalLength.Ticks != 0
                     && DateTimeTo - DateTimeFrom > MaxIntervalLength)
            {
                // For example, with a 1-day limit, an inclusive end and From at day D 00:00, To
                // becomes day D 23:59:59.999.
                DateTimeTo = ExcludePeriodEnd ? DateTimeFrom + MaxIntervalLength
                    : (DateTimeFrom + MaxIntervalLength).AddMilliseconds(-1);
            }

            // Any manual edit deselects the preset. The guard is still on here, so the combo's
            // handler does not apply the preset at index 0.
            ResetCurrentPreset();
            BreakOnIntervalChanged = false;
            OnIntervalChanged();
        }

        /// <summary>
        /// Mirrors the start handler for the end editors: To is kept and From is moved, by −1 ms
        /// when exclusive, or to To minus the limit (+1 ms when inclusive).
        /// </summary>
        private void dateEditEndDate_ValueChanged(object sender, EventArgs e)
        {
            if (BreakOnIntervalChanged)
                return;
            BreakOnIntervalChanged = true;

            if (TimeZone.IsInvalidTime(DateTimeTo))
            {
                DateTimeTo = DateTimeTo.Date.AddHours(DateTimeTo.Hour + 1);
            }

            if (DateTimeFrom > DateTimeTo || ExcludePeriodEnd && DateTimeFrom == DateTimeTo)
                DateTimeFrom = ExcludePeriodEnd ? DateTimeTo.AddMilliseconds(-1) : DateTimeTo;
            else if (MaxIntervalLength.Ticks != 0
                     && DateTimeTo - DateTimeFrom > MaxIntervalLength)
            {
                DateTimeFrom = ExcludePeriodEnd ? DateTimeTo - MaxIntervalLength
                    : (DateTimeTo - MaxIntervalLength).AddMilliseconds(1);
            }

            ResetCurrentPreset();
            BreakOnIntervalChanged = false;
            OnIntervalChanged();
        }
        #endregion Event handlers

        /// <summary>
        /// The handler is copied to a local first, so a concurrent remove between the null check
        /// and the call cannot null it.
        /// </summary>
        protected virtual void OnIntervalChanged()
        {
            if (BreakOnIntervalChanged )
                return;
            var handler = m_intervalChanged;
            if (handler == null)
                return;
            handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Each entry pairs the preset, read back through ValueMember "Value", with its dropdown
        /// text, shown through DisplayMember "DisplayValue".
        /// </summary>
        public void AddPreset(string displayValue, IDateTimeIntervalPreset dateTimeIntervalPreset)
        {
            m_presets.Add(new LookUpEditItem(dateTimeIntervalPreset, displayValue));
        }

        /// <summary>
        /// Selects the first added preset; callers do this with the guard on so the preset is not
        /// applied.
        /// </summary>
        protected void ResetCurrentPreset()
        {
            CurrentPresetIndex = 0;
        }

        static LayoutVisibility GetBoolToVisibility(bool visible)
        {
            return visible ? LayoutVisibility.Always : LayoutVisibility.Never;
        }

        /// <summary>
        /// Only the time-of-day part is used, because the DateTimeFrom/DateTimeTo getters read just
        /// Hour through Millisecond.
        /// </summary>
        static DateTime MinTime
        {
            get { return new DateTime(1, 1, 1, 0, 0, 0); }
        }

        static DateTime MaxTime
        {
            get { return new DateTime(1, 1, 1, 23, 59, 59, 999); }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both start editors feed dateEditStartDate_ValueChanged and both end editors feed
        /// dateEditEndDate_ValueChanged. BeginInit/EndInit batch the setup so the layout is
        /// computed once.
        /// </summary>
        private void InitializeComponent()
        {
            layoutControl = new LayoutControl();
            timeEditEnd = new CustomTimeEdit();
            timeEditStart = new CustomTimeEdit();
            dateEditEndDate = new CustomDateEdit();
            dateEditStartDate = new CustomDateEdit();
            comboBoxEdit = new LookUpEdit();
            layoutControlGroupRoot = new LayoutControlGroup();
            comboBoxGroup = new LayoutControlItem();
            layoutControlGroupInner = new LayoutControlGroup();
            layoutItemEndDate = new LayoutControlItem();
            layoutItemStartDate = new LayoutControlItem();
            layoutItemTimeStart = new LayoutControlItem();
            layoutItemTimeEnd = new LayoutControlItem();
            splitterItem = new SplitterItem();
            ((ISupportInitialize) layoutControl).BeginInit();
            layoutControl.SuspendLayout();
            ((ISupportInitialize) timeEditEnd.Properties).BeginInit();
            ((ISupportInitialize) timeEditStart.Properties).BeginInit();
            ((ISupportInitialize) dateEditEndDate.Properties.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize) dateEditEndDate.Properties).BeginInit();
            ((ISupportInitialize) dateEditStartDate.Properties.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize) dateEditStartDate.Properties).BeginInit();
            ((ISupportInitialize) comboBoxEdit.Properties).BeginInit();
            ((ISupportInitialize) layoutControlGroupRoot).BeginInit();
            ((ISupportInitialize) comboBoxGroup).BeginInit();
            ((ISupportInitialize) layoutControlGroupInner).BeginInit();
            ((ISupportInitialize) layoutItemEndDate).BeginInit();
            ((ISupportInitialize) layoutItemStartDate).BeginInit();
            ((ISupportInitialize) layoutItemTimeStart).BeginInit();
            ((ISupportInitialize) layoutItemTimeEnd).BeginInit();
            ((ISupportInitialize) splitterItem).BeginInit();
            SuspendLayout();
            // 
            // layoutControl
            // 
            layoutControl.AllowCustomizationMenu = false;
            layoutControl.AutoSize = true;
            layoutControl.Controls.Add(timeEditEnd);
            layoutControl.Controls.Add(timeEditStart);
            layoutControl.Controls.Add(dateEditEndDate);
            layoutControl.Controls.Add(dateEditStartDate);
            layoutControl.Controls.Add(comboBoxEdit);
            layoutControl.Dock = DockStyle.Top;
            layoutControl.Location = new Point(0, 0);
            layoutControl.Margin = new System.Windows.Forms.Padding(0);
            layoutControl.Name = "layoutControl";
            layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize =
                new Rectangle(835, 311, 250, 350);
            layoutControl.Root = layoutControlGroupRoot;
            layoutControl.Size = new Size(271, 96);
            layoutControl.TabIndex = 9;
            layoutControl.Text = "";
            // 
            // timeEditEnd
            // 
            timeEditEnd.EditValue = new DateTime(2017, 6, 21, 0, 0, 0, 0);
            timeEditEnd.Location = new Point(166, 71);
            timeEditEnd.Name = "timeEditEnd";
            timeEditEnd.Properties.Buttons.AddRange(new EditorButton[]
            {
                new EditorButton(ButtonPredefines.Combo)
            });
            timeEditEnd.Size = new Size(100, 20);
            timeEditEnd.StyleController = layoutControl;
            timeEditEnd.TabIndex = 8;
            timeEditEnd.EditValueChanged += new EventHandler(dateEditEndDate_ValueChanged);
            // 
            // timeEditStart
            // 
            timeEditStart.EditValue = new DateTime(2017, 6, 21, 0, 0, 0, 0);
            timeEditStart.Location = new Point(166, 47);
            timeEditStart.Name = "timeEditStart";
            timeEditStart.Properties.Buttons.AddRange(new EditorButton[]
            {
                new EditorButton(ButtonPredefines.Combo)
            });
            timeEditStart.Size = new Size(100, 20);
            timeEditStart.StyleController = layoutControl;
            timeEditStart.TabIndex = 7;
            timeEditStart.EditValueChanged += new EventHandler(dateEditStartDate_ValueChanged);
            // 
            // dateEditEndDate
            // 
            dateEditEndDate.EditValue = new DateTime(2010, 12, 31, 13, 0, 0, 0);
            dateEditEndDate.Location = new Point(36, 71);
            dateEditEndDate.Name = "dateEditEndDate";
            dateEditEndDate.Properties.Buttons.AddRange(new EditorButton[]
            {
                new EditorButton(ButtonPredefines.Combo)
            });
            dateEditEndDate.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[]
            {
                new EditorButton(ButtonPredefines.Combo)
            });
            dateEditEndDate.Size = new Size(121, 20);
            dateEditEndDate.StyleController = layoutControl;
            dateEditEndDate.TabIndex = 2;
            dateEditEndDate.EditValueChanged += new EventHandler(dateEditEndDate_ValueChanged);
            // 
            // dateEditStartDate
            // 
            dateEditStartDate.EditValue = new DateTime(2000, 1, 1, 13, 0, 0, 0);
            dateEditStartDate.Location = new Point(36, 47);
            dateEditStartDate.Name = "dateEditStartDate";
            dateEditStartDate.Properties.Buttons.AddRange(new EditorButton[]
            {
                new EditorButton(ButtonPredefines.Combo)
            });
            dateEditStartDate.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[]
            {
                new EditorButton(ButtonPredefines.Combo)
            });
            dateEditStartDate.Size = new Size(121, 20);
            dateEditStartDate.StyleController = layoutControl;
            dateEditStartDate.TabIndex = 2;
            dateEditStartDate.EditValueChanged += new EventHandler(dateEditStartDate_ValueChanged);
            // 
            // comboBoxEdit
            // 
            comboBoxEdit.Location = new Point(47, 2);
            comboBoxEdit.Name = "comboBoxEdit";
            comboBoxEdit.Properties.AllowNullInput = DefaultBoolean.False;
            comboBoxEdit.Properties.Buttons.AddRange(new EditorButton[]
            {
                new EditorButton(ButtonPredefines.Combo)
            });
            comboBoxEdit.Properties.Columns.AddRange(new LookUpColumnInfo[]
            {
                new LookUpColumnInfo("DisplayValue", "")
            });
            comboBoxEdit.Properties.DisplayMember = "DisplayValue";
            comboBoxEdit.Properties.ShowFooter = false;
            comboBoxEdit.Properties.ShowHeader = false;
            comboBoxEdit.Properties.ShowLines = false;
            comboBoxEdit.Properties.ValueMember = "Value";
            comboBoxEdit.Size = new Size(224, 20);
            comboBoxEdit.StyleController = layoutControl;
            comboBoxEdit.TabIndex = 6;
            comboBoxEdit.EditValueChanged += new EventHandler(comboBoxEdit_EditValueChanged);
            // 
            // layoutControlGroupRoot
            // 
            layoutControlGroupRoot.EnableIndentsWithoutBorders = DefaultBoolean.True;
            layoutControlGroupRoot.GroupBordersVisible = false;
            layoutControlGroupRoot.Items.AddRange(new BaseLayoutItem[]
            {
                comboBoxGroup,
                layoutControlGroupInner
            });
            layoutControlGroupRoot.Location = new Point(0, 0);
            layoutControlGroupRoot.Name = "Root";
            layoutControlGroupRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroupRoot.Size = new Size(271, 96);
            layoutControlGroupRoot.TextVisible = false;
            // 
            // comboBoxGroup
            // 
            comboBoxGroup.Control = comboBoxEdit;
            comboBoxGroup.Location = new Point(0, 0);
            comboBoxGroup.Name = "comboBoxGroup";
            comboBoxGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 2, 2);
            comboBoxGroup.Size = new Size(271, 24);
            comboBoxGroup.Text = "Period:";
            comboBoxGroup.TextAlignMode = TextAlignModeItem.AutoSize;
            comboBoxGroup.TextSize = new Size(42, 13);
            comboBoxGroup.TextToControlDistance = 5;
            // 
            // layoutControlGroupInner
            // 
            layoutControlGroupInner.Items.AddRange(new BaseLayoutItem[]
            {
                layoutItemEndDate,
                layoutItemStartDate,
                layoutItemTimeStart,
                layoutItemTimeEnd,
                splitterItem
            });
            layoutControlGroupInner.Location = new Point(0, 24);
            layoutControlGroupInner.Name = "layoutControlGroupInner";
            layoutControlGroupInner.OptionsItemText.TextAlignMode = TextAlignModeGroup.AlignLocal;
            layoutControlGroupInner.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            layoutControlGroupInner.Size = new Size(271, 72);
            layoutControlGroupInner.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroupInner.Text = "Interval";
            // 
            // layoutItemEndDate
            // 
            layoutItemEndDate.Control = dateEditEndDate;
            layoutItemEndDate.Location = new Point(0, 24);
            layoutItemEndDate.Name = "layoutItemEndDate";
            layoutItemEndDate.Size = new Size(156, 24);
            layoutItemEndDate.Text = "To";
            layoutItemEndDate.TextSize = new Size(28, 13);
            // 
            // layoutItemStartDate
            // 
            layoutItemStartDate.Control = dateEditStartDate;
            layoutItemStartDate.Location = new Point(0, 0);
            layoutItemStartDate.Name = "layoutItemStartDate";
            layoutItemStartDate.Size = new Size(156, 24);
            layoutItemStartDate.Text = "From";
            layoutItemStartDate.TextSize = new Size(28, 13);
            // 
            // layoutItemTimeStart
            // 
            layoutItemTimeStart.Control = timeEditStart;
            layoutItemTimeStart.Location = new Point(161, 0);
            layoutItemTimeStart.Name = "layoutItemTimeStart";
            layoutItemTimeStart.Size = new Size(104, 24);
            layoutItemTimeStart.Text = "";
            layoutItemTimeStart.TextSize = new Size(0, 0);
            layoutItemTimeStart.TextVisible = false;
            // 
            // layoutItemTimeEnd
            // 
            layoutItemTimeEnd.Control = timeEditEnd;
            layoutItemTimeEnd.Location = new Point(161, 24);
            layoutItemTimeEnd.Name = "layoutItemTimeEnd";
            layoutItemTimeEnd.Size = new Size(104, 24);
            layoutItemTimeEnd.Text = "";
            layoutItemTimeEnd.TextSize = new Size(0, 0);
            layoutItemTimeEnd.TextVisible = false;
            // 
            // splitterItem
            // 
            splitterItem.AllowHotTrack = true;
            splitterItem.Location = new Point(156, 0);
            splitterItem.Name = "splitterItem";
            splitterItem.Size = new Size(5, 48);
            // 
            // DateTimeIntervalSelector
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(layoutControl);
            Name = "DateTimeIntervalSelector";
            Size = new Size(271, 182);
            Load += new EventHandler(DateTimeIntervalSelector_Load);
            ((ISupportInitialize) layoutControl).EndInit();
            layoutControl.ResumeLayout(false);
            ((ISupportInitialize) timeEditEnd.Properties).EndInit();
            ((ISupportInitialize) timeEditStart.Properties).EndInit();
            ((ISupportInitialize) dateEditEndDate.Properties.CalendarTimeProperties).EndInit();
            ((ISupportInitialize) dateEditEndDate.Properties).EndInit();
            ((ISupportInitialize) dateEditStartDate.Properties.CalendarTimeProperties).EndInit();
            ((ISupportInitialize) dateEditStartDate.Properties).EndInit();
            ((ISupportInitialize) comboBoxEdit.Properties).EndInit();
            ((ISupportInitialize) layoutControlGroupRoot).EndInit();
            ((ISupportInitialize) comboBoxGroup).EndInit();
            ((ISupportInitialize) layoutControlGroupInner).EndInit();
            ((ISupportInitialize) layoutItemEndDate).EndInit();
            ((ISupportInitialize) layoutItemStartDate).EndInit();
            ((ISupportInitialize) layoutItemTimeStart).EndInit();
            ((ISupportInitialize) layoutItemTimeEnd).EndInit();
            ((ISupportInitialize) splitterItem).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Reports the editor's best-fit size as its layout minimum, so the layout cannot shrink it
        /// below its content.
        /// </summary>
        public class CustomDateEdit: DevExpress.XtraEditors.DateEdit, IXtraResizableControl
        {
            System.Drawing.Size IXtraResizableControl.MinSize
            {
                get { return CalcBestSize(); }
            }
        }

        public class CustomTimeEdit : DevExpress.XtraEditors.TimeEdit, IXtraResizableControl
        {
            System.Drawing.Size IXtraResizableControl.MinSize
            {
                get { return CalcBestSize(); }
            }
        }
    }
}
