/*
 * Edits a date-time interval using separate date and time editors for the start and the end, plus
 * a dropdown of presets. Each editor change runs TimeFromChanged or TimeToChanged. These keep the
 * start from passing the end and keep the span within MaxIntervalLength by moving the opposite
 * end. They then select the first preset again and raise IntervalChanged. The
 * BreakOnIntervalChanged flag is the shared state that stops these handlers from running again
 * while the control writes to its own editors. Choosing a preset asks it for bounds in TimeZone
 * and writes them through the DateTimeFrom and DateTimeTo setters.
 */
using System;
using ZennoDor.Modules.PropertiesRegistry.Controls;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GarraTix;

using DevExpress.Utils.Controls;
using DevExpress.Utils.Design;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout.Utils;

namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    public partial class DateTimeIntervalSelector : UserControl, IXtraResizableControl
    {
        /// <summary>
        /// Raised through OnIntervalChanged once per validated edit or applied preset, and only
        /// while BreakOnIntervalChanged is false.
        /// </summary>
        public event EventHandler IntervalChanged;

        /// <summary>
        /// A length of zero ticks means no limit. Setting it runs TimeFromChanged again, which
        /// trims the end. For example, with From 10:00, To 18:00, a 4 h limit and ExcludePeriodEnd
        /// false, To becomes 13:59:59.999.
        /// </summary>
        public TimeSpan MaxIntervalLength
        {
            get => _maxIntervalLength;
            set
            {
                _maxIntervalLength = value;
                TimeFromChanged(null, null);
            }
        }
        public bool PresetSelectorVisible
        {
            get => PresetItem.Visible;
            set
            {
                // Visibility is set as a LayoutVisibility, while the getter reads Visible; Refresh
                // makes the layout show the change.
                PresetItem.Visibility = visible(value);
                Layout.Refresh();
            }
        }
        public bool PresetSelectorEnabled
        {
            get => PresetItem.Enabled;
            set 
            {
                PresetItem.Enabled = value;
            }
        }
        public bool GroupTextVisible
        {
            get => LayoutGroup.TextVisible;
            set => LayoutGroup.TextVisible = value;
        }
        /// <summary>
        /// ResetCurrentPreset sets this to 0 after every manual edit, so the first added preset
        /// becomes the selection again.
        /// </summary>
        public int CurrentPresetIndex
        {
            get => PresetsLookUpEdit.ItemIndex; 
            set
            {
                PresetsLookUpEdit.ItemIndex = value;
            }
        } 
        /// <summary>
        /// Used for the UTC conversions, for the invalid-time checks and when a preset computes its
        /// bounds. The field initializer makes it default to UTC.
        /// </summary>
        public TimeZoneInfo TimeZone
        {
            get => m_timeZone;
            set => m_timeZone = value;
        }

        /// <summary>
        /// When false, the time editors and the splitter are hidden. The times are then forced to
        /// 00:00:00.000 and 23:59:59.999, so the interval covers whole days; these writes go
        /// through the editors' change handlers.
        /// </summary>
        public bool WithTime
        {
            get => _withTime;
            set
            {
                _withTime = value;

                var layoutVisibility = visible(value);
                DelimiterLabel.Visibility = layoutVisibility;
                DateTimeToItem.Visibility = layoutVisibility;
                DelimiterItem.Visibility = layoutVisibility;

                if (!value)
                {
                    DateTimeFromTimeEdit.Time = defaultDateTimeFrom();
                    DateTimeToEdit.Time = defaultDateTimeTo();
                }
            }
        }

        /// <summary>
        /// Guard against running again. While it is true, the editor and preset change handlers
        /// return at once and OnIntervalChanged raises nothing.
        /// </summary>
        protected bool BreakOnIntervalChanged
        {
            get => _breakOnIntervalChanged;
            set => _breakOnIntervalChanged = value;
        }
        public bool ExcludePeriodEnd { get; set; }

        /// <summary>
        /// Takes the day from the start date editor and the hour down to the millisecond from the
        /// start time editor; the date part of the time editor is ignored.
        /// </summary>
        public DateTime DateTimeFrom
        {
            get
            {
                var date = DateTimeFromEdit.DateTime;
                var time = DateTimeFromTimeEdit.Time;
                return new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, time.Second, time.Millisecond);
            }
            set
            {
                // An unchanged value skips validation and raises no event.
                if (DateTimeFrom == value)
                    return;

                // Holds the guard so that the two editor writes below do not each run
                // TimeFromChanged on a half-updated value. The setter restores the earlier state
                // rather than false, so a caller that already holds the guard, such as the preset
                // handler, keeps it, and the final TimeFromChanged call then returns at once.
                var breakOnIntervalChanged = BreakOnIntervalChanged;
                BreakOnIntervalChanged = true;

                DateTimeFromEdit.DateTime = value.Date;
                // Without time, the time of day in the value is dropped and replaced by midnight.
                DateTimeFromTimeEdit.Time = (WithTime)
                    ? value
                    : defaultDateTimeFrom();

                BreakOnIntervalChanged = breakOnIntervalChanged;
                TimeFromChanged(null, null);
            }
        }

        public DateTime DateTimeTo
        {
            get
            {
                var date = DateTimeToDateEdit.DateTime;
                var time = DateTimeToEdit.Time;
                return new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, time.Second, time.Millisecond);
            }
            set
            {
                if (DateTimeTo == value)
                    return;

                var breakOnIntervalChanged = BreakOnIntervalChanged;
                BreakOnIntervalChanged = true;

                DateTimeToDateEdit.DateTime = value.Date;
                // Without time, the end time of day becomes 23:59:59.999.
                DateTimeToEdit.Time = (WithTime)
                    ? value
                    : defaultDateTimeTo();

                BreakOnIntervalChanged = breakOnIntervalChanged;
                TimeToChanged(null, null);
            }
        }

        /// <summary>
        /// Treats DateTimeFrom as a local time in TimeZone; ConvertTimeToUtc throws for a time that
        /// the zone skips.
        /// </summary>
        public DateTime DateTimeFromUtc
        {
            get => TimeZoneInfo.ConvertTimeToUtc(DateTimeFrom, TimeZone);
            set => DateTimeFrom = TimeZoneInfo.ConvertTimeFromUtc(value, TimeZone);
        }

        public DateTime DateTimeToUtc
        {
            get => TimeZoneInfo.ConvertTimeToUtc(DateTimeTo, TimeZone);
            set => DateTimeTo = TimeZoneInfo.ConvertTimeFromUtc(value, TimeZone);
        }

        /// <summary>
        /// Size limits are read from and written to the inner layout control, not to this
        /// UserControl.
        /// </summary>
        public override Size MinimumSize
        {
            get => Layout.MinimumSize;
            set => Layout.MinimumSize = value;
        }

        public override Size MaximumSize
        {
            get => Layout.MaximumSize;
            set => Layout.MaximumSize = value;
        }

        /// <summary>
        /// Template settings edited at design time. Each PropertiesChanged copies them into both
        /// date editors, and TimeEditsPropertiesChanged does the same for the time template.
        /// </summary>
        [DXCategory("Properties"),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
         SmartTagSearchNestedProperties]
        public RepositoryItemDateEdit PropertiesDate => _propertiesDate;

        [DXCategory("Properties"),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
         SmartTagSearchNestedProperties]
        public RepositoryItemTimeEdit PropertiesTime => _propertiesTime;

        TimeSpan _maxIntervalLength;
        bool _breakOnIntervalChanged;
        bool _withTime = true;
        private TimeZoneInfo m_timeZone = TimeZoneInfo.Utc;
        readonly RepositoryItemDateEdit _propertiesDate = new RepositoryItemDateEdit();
        readonly RepositoryItemTimeEdit _propertiesTime = new RepositoryItemTimeEdit();
        /// <summary>
        /// Data source of the preset lookup; its selected EditValue is read back as an
        /// IDateTimeIntervalPreset.
        /// </summary>
        private readonly BindingList<LookUpEditItem> presets;

        /// <summary>
        /// The template handlers are attached before InitializeComponent. The preset list is bound
        /// only after the lookup editor exists.
        /// </summary>
        public DateTimeIntervalSelector()
        {
            _propertiesDate.PropertiesChanged += DateEditPropertiesChanged;
            _propertiesTime.PropertiesChanged += TimeEditsPropertiesChanged;
            InitializeComponent();
            presets = new BindingList<LookUpEditItem>();
            PresetsLookUpEdit.Properties.DataSource = presets;
        }


        /// <summary>
        /// At load, the current templates are copied into the editors and the first preset is
        /// selected, which applies it when the selection raises EditValueChanged.
        /// </summary>
        private void DateTimeIntervalSelector_Load(object sender, EventArgs e)
        {
            DateEditPropertiesChanged(null, null);
            TimeEditsPropertiesChanged(null, null);
            PresetsLookUpEdit.ItemIndex = 0;
        }
        

        private void TimeEditsPropertiesChanged(object sender, EventArgs e)
        {
            // Assign copies every setting of the template, so changes made directly on one
            // editor's Properties are overwritten.
            DateTimeToEdit.Properties.Assign(PropertiesTime);
            DateTimeFromTimeEdit.Properties.Assign(PropertiesTime);
        }

        private void DateEditPropertiesChanged(object sender, EventArgs e)
        {
            DateTimeToDateEdit.Properties.Assign(PropertiesDate);
            DateTimeFromEdit.Properties.Assign(PropertiesDate);
        }

        private void PresetsLookUp_EditValueChanged(object sender, EventArgs e)
        {
            // Ignored while the guard is held, for example when ResetCurrentPreset runs inside
            // TimeFromChanged.
            if (BreakOnIntervalChanged)
                return;

            if (!((PresetsLookUpEdit.EditValue is IDateTimeIntervalPreset preset)))
                return;
            
            if ((preset == null))
                return;

            // A false return leaves the current interval unchanged.
            if (preset.SetDateTimeInterval(TimeZone, out var begin, out var end))
            {
                BreakOnIntervalChanged = true;

                // Throws when begin is after end while ExcludePeriodEnd is false.
                if (begin > end && (ExcludePeriodEnd == false || begin == end))
                    throw new InvalidOperationException($"{begin}:{end}{ (ExcludePeriodEnd != false ? "" : " (ExcludePeriodEnd=true)")}. Время начала и время конца интервала совпадают.");

                DateTimeFrom = begin;
                // The preset end is used as given when ExcludePeriodEnd is true; otherwise it is
                // moved back 1 ms to make it inclusive, so an end at midnight becomes 23:59:59.999
                // of the day before.
                DateTimeTo = ExcludePeriodEnd ? end : end.AddMilliseconds(-1);

                // The guard is cleared directly so that a single IntervalChanged covers both
                // writes.
                BreakOnIntervalChanged = false;
                OnIntervalChanged();
            }
        }

        private void TimeFromChanged(object sender, EventArgs e)
        {
            if (BreakOnIntervalChanged == true)
                return;
            else
            {
                BreakOnIntervalChanged = true;

                var start = default(DateTime);
                // An invalid time is one skipped by a daylight-saving jump, and it is moved to the
                // next whole hour. For example, 02:30 in a zone that skips 02:00–03:00 becomes
                // 03:00, and its minutes are dropped.
                if ((TimeZone.IsInvalidTime(DateTimeFrom)))
                {
                    start = DateTimeFrom;
                    DateTimeFrom = start.Date.AddHours(DateTimeFrom.Hour + 1);
                }

                // If the start passes the end, the end is moved to the start, or to the start plus
                // 1 ms when the end is exclusive. For example, with ExcludePeriodEnd true, From =
                // To = 10:00 gives To 10:00:00.001. Otherwise, a nonzero MaxIntervalLength that is
                // exceeded pulls the end in.
                if (DateTimeFrom > DateTimeTo || (ExcludePeriodEnd && DateTimeFrom == DateTimeTo))
                    DateTimeTo = ExcludePeriodEnd ? DateTimeFrom.AddMilliseconds(1) : DateTimeFrom;
                else if ((MaxIntervalLength.Ticks != 0) && ((DateTimeTo - DateTimeFrom) > (MaxIntervalLength)))
                    DateTimeTo = ExcludePeriodEnd ? DateTimeFrom + MaxIntervalLength : (DateTimeFrom + MaxIntervalLength).AddMilliseconds(-1);
                // Runs while the guard is held, so the preset change it causes is ignored.
                ResetCurrentPreset();

                BreakOnIntervalChanged = false;
                OnIntervalChanged();
            }
        }

        private void TimeToChanged(object sender, EventArgs e)
        {
            if (BreakOnIntervalChanged == true)
                return;
            else
            {
                BreakOnIntervalChanged = true;

                var start = default(DateTime);
                if ((TimeZone.IsInvalidTime(DateTimeTo)))
                {
                    start = DateTimeTo;
                    DateTimeTo = start.Date.AddHours(DateTimeTo.Hour + 1);
                }

                // This mirrors TimeFromChanged, but the start is moved instead. For example, with
                // To 12:00, a 2 h limit and an inclusive end, From becomes 10:00:00.001.
                if (DateTimeFrom > DateTimeTo || (ExcludePeriodEnd && DateTimeFrom == DateTimeTo))
                    DateTimeFrom = ExcludePeriodEnd ? DateTimeTo.AddMilliseconds(-1) : DateTimeTo;
                else if ((MaxIntervalLength.Ticks != 0) && ((DateTimeTo - DateTimeFrom) > (MaxIntervalLength)))
                    DateTimeFrom = ExcludePeriodEnd ? DateTimeTo - MaxIntervalLength : (DateTimeTo - MaxIntervalLength).AddMilliseconds(1);
                ResetCurrentPreset();

                BreakOnIntervalChanged = false;
                OnIntervalChanged();
            }
        }
       
        /// <summary>
        /// Nested setter calls made while the guard is held emit nothing.
        /// </summary>
        protected virtual void OnIntervalChanged()
        {
            if (!BreakOnIntervalChanged)
                IntervalChanged?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>
        /// Presets are listed in the order they are added, and the BindingList updates the lookup's
        /// list.
        /// </summary>
        public void AddPreset(string displayValue, IDateTimeIntervalPreset dateTimeIntervalPreset)
        {
            presets.Add(new LookUpEditItem(dateTimeIntervalPreset, displayValue));
        }
        protected void ResetCurrentPreset() => CurrentPresetIndex = 0;
        #region Static methods
        private static LayoutVisibility visible(bool value)
        {
            return ((value) ? LayoutVisibility.Always : LayoutVisibility.Never);
        }
        /// <summary>
        /// Only the time of day of these values is used.
        /// </summary>
        private static DateTime defaultDateTimeFrom() => new DateTime(1, 1, 1, 00, 00, 00);

        private static DateTime defaultDateTimeTo() => new DateTime(1, 1, 1, 23, 59, 59, 999);

        #endregion
        #region IXtraResizableControl
        /// <summary>
        /// Reports the layout root's minimum size with 3 pixels added to its width.
        /// </summary>
        public Size MinSize
        {
            get
            {
                var layoutRootSize = Layout.Root.MinSize;
                return new Size(layoutRootSize.Width + 3, layoutRootSize.Height);
            }
        }

        /// <summary>
        /// The width comes from the layout's MaximumSize and the height is fixed to the layout's
        /// current height.
        /// </summary>
        public Size MaxSize => new Size(MaximumSize.Width, Layout.Size.Height);

        public bool IsCaptionVisible => false;

        /// <summary>
        /// Subscriptions are passed on to the inner layout control's Changed event.
        /// </summary>
        public event EventHandler Changed
        {
            add => Layout.Changed += value;
            remove => Layout.Changed -= value;
        }
        #endregion
    }
}
