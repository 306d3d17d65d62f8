/*
 * A WinForms user control for choosing a start/end date-time interval, either by picking a preset
 * from a lookup list or by editing separate date and time editors for each end. Every edit goes
 * through one of two handlers, which keep the start before the end, clamp the length to
 * MaxIntervalLength, reset the list to index 0 and raise IntervalChanged. BreakOnIntervalChanged
 * is the shared guard: while it is set, nested edit events and the event raiser return at once, so
 * one user action yields one IntervalChanged. Values are local to TimeZone and converted to UTC by
 * the Utc properties.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarraTix;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout.Utils;
using DevExpress.Utils.Controls;

namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
	public partial class DateTimeIntervalSelector : UserControl, IXtraResizableControl
	{
		#region Поля и свойства.

		public event EventHandler IntervalChanged;

		/// <summary>
		/// Zero (the default) means no length limit; the handlers skip clamping when Ticks is 0.
		/// </summary>
		private TimeSpan _maxIntervalLength;

		private readonly BindingList<LookUpEditItem> _presetListSource;

		public TimeSpan MaxIntervalLength
		{
			get { return _maxIntervalLength; }
			set
			{
				_maxIntervalLength = value;
				// Re-runs the start handler so the current interval is clamped to the new limit,
				// keeping the start fixed and moving the end.
				CustomDateFrom_EditValueChanged(null, null);
			}

		}

		public bool PresetSelectorVisible
		{
			get { return _presetSelectorLayoutItem.Visible; }
			set
			{
				_presetSelectorLayoutItem.Visibility = CheckedAsVisible(value);
				_layoutControl.Refresh();
			}
		}

        public bool PresetSelectorEnabled
        {
            get { return _presetSelectorLayoutItem.Enabled; }
            set { _presetSelectorLayoutItem.Enabled = value; }
        }

		public bool GroupTextVisible
		{
			get { return _dateTimeLayoutGroup.TextVisible; }
			set { _dateTimeLayoutGroup.TextVisible = value; }
		}

		/// <summary>
		/// Индекс текущего пресета.
		/// </summary>
		public int CurrentPresetIndex
		{
			get { return _presetList.ItemIndex; }
			set { _presetList.ItemIndex = value; }
		}

		/// <summary>
		/// When false, the time editors are hidden and pinned to the start and end of the day.
		/// </summary>
		private bool _withTime = true;
	    private TimeZoneInfo _timeZone = TimeZoneInfo.Utc;

	    /// <summary>
	    /// Часовой пояс.
	    /// </summary>
	    /// По умолчанию всегда UTC для обратной совместимости.
	    public TimeZoneInfo TimeZone
	    {
	        get { return _timeZone; }
	        set { _timeZone = value; }
	    }

	    public bool WithTime
	    {
		    get { return _withTime; }
		    set
		    {
			    _withTime = value;
				_timeFromLayoutItem.Visibility = CheckedAsVisible(value);
				_timeToLayoutItem.Visibility = CheckedAsVisible(value);
				_timeLayoutSplitter.Visibility = CheckedAsVisible(value);
			    if (!value)
			    {
				    // Pinning From to 00:00:00.000 and To to 23:59:59.999 makes a date-only
				    // interval cover whole days.
				    _customTimeFrom.Time = CreateDefaultTimeFrom();
				    _customTimeTo.Time = CreateDefaultTimeTo();
			    }
		    }
	    }

	    /// <summary>
	    /// Reentrancy guard shared by the setters and handlers; while true, handlers, PresetChanged
	    /// and OnIntervalChanged return at once.
	    /// </summary>
	    protected bool BreakOnIntervalChanged { get; set; }

		/// <summary>
		/// Игнорировать время конца периода.
		/// </summary>
	    public bool ExcludePeriodEnd { get; set; }

		/// <summary>
		/// Дата/время начала периода.
		/// </summary>
		public DateTime DateTimeFrom
		{
			get
			{
				// Joins the date part of the date editor with the time of day of the time editor,
				// so anything below a millisecond is dropped.
				var date = _customDateFrom.DateTime;
				var time = _customTimeFrom.Time;
				return new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, time.Second, time.Millisecond);
			}
			set
			{
				// Writing an equal value returns early, so no event is raised.
				if (DateTimeFrom == value) return;
				// The flag is saved and restored rather than cleared, so a write made from inside
				// a handler stays suppressed and the handler call below returns immediately.
				var needFire = BreakOnIntervalChanged;
				BreakOnIntervalChanged = true;
				_customDateFrom.DateTime = value.Date;
                // The time editor keeps only the time of day of value; without time it is forced
                // to midnight.
                _customTimeFrom.Time = WithTime ? value : CreateDefaultTimeFrom();
				BreakOnIntervalChanged = needFire;
				CustomDateFrom_EditValueChanged(null, null);
			}
		}

		/// <summary>
		/// Дата/время конца периода.
		/// </summary>
		public DateTime DateTimeTo
		{
			get
			{
				var date = _customDateTo.DateTime;
				var time = _customTimeTo.Time;
				return new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, time.Second, time.Millisecond);
			}
			set
			{
				if (DateTimeTo == value) return;
				var needFire = BreakOnIntervalChanged;
				BreakOnIntervalChanged = true;
				_customDateTo.DateTime = value.Date;
                _customTimeTo.Time = WithTime ? value : CreateDefaultTimeTo();
				BreakOnIntervalChanged = needFire;
				CustomDateTo_EditValueChanged(null, null);
			}
		}

	    public DateTime DateTimeFromUtc
	    {
	        get { return TimeZoneInfo.ConvertTimeToUtc(DateTimeFrom, TimeZone); }
	        // The incoming UTC value is turned into TimeZone local time before it reaches the
	        // editors.
	        set { DateTimeFrom = TimeZoneInfo.ConvertTimeFromUtc(value, TimeZone); }
	    }

	    public DateTime DateTimeToUtc
	    {
	        get { return TimeZoneInfo.ConvertTimeToUtc(DateTimeTo, TimeZone); }
	        set { DateTimeTo = TimeZoneInfo.ConvertTimeFromUtc(value, TimeZone); }
	    }

	    public override Size MinimumSize
		{
			// Size limits are delegated to the inner layout control, which does the actual sizing.
			get { return _layoutControl.MinimumSize; }
			set { _layoutControl.MinimumSize = value; }
		}

		public override Size MaximumSize
		{
			get { return _layoutControl.MaximumSize; }
			set { _layoutControl.MaximumSize = value; }
		}

		#endregion
		#region Конструкторы.

		public DateTimeIntervalSelector()
		{
			// Subscribed before InitializeComponent so that later changes to the shared repository
			// items are copied onto both editors through Assign.
			PropertiesDate.PropertiesChanged += Properties_PropertiesChanged;
			PropertiesTime.PropertiesChanged += PropertiesTime_PropertiesChanged;
			InitializeComponent();
			_presetListSource = new BindingList<LookUpEditItem>();
			_presetList.Properties.DataSource = _presetListSource;
		}

		private void Properties_PropertiesChanged(object sender, EventArgs e)
		{
			_customDateFrom.Properties.Assign(PropertiesDate);
			_customDateTo.Properties.Assign(PropertiesDate);
		}

		private void PropertiesTime_PropertiesChanged(object sender, EventArgs e)
		{
			_customTimeTo.Properties.Assign(PropertiesTime);
			_customTimeFrom.Properties.Assign(PropertiesTime);
		}

		/// <summary>
		/// Обработчик изменений в списке интервалов.
		/// </summary>
		/// <param name="sender"> Объект, вызвавший событие. </param>
		/// <param name="e"> Параметры события. </param>
		private void PresetChanged(object sender, EventArgs e)
		{
			// Ignored while the interval is being written by the control itself, including when
			// ResetCurrentPreset changes the selection.
			if (BreakOnIntervalChanged) return;

			// Anything that is not a preset, such as an empty selection, leaves the interval
			// unchanged.
			var value = _presetList.EditValue as IDateTimeIntervalPreset;
            if (value == null)
                return;
            var interval = value;

            if (interval.SetDateTimeInterval(TimeZone, out var start, out var end))
            {
                // Set before writing, so the setters skip the handlers: a preset's interval is not
                // clamped to MaxIntervalLength and the selection is not reset to 0.
                BreakOnIntervalChanged = true;

                if (start <= end || (ExcludePeriodEnd && start != end))
                {
                    DateTimeFrom = start;
                    // For an inclusive end, one millisecond is taken off; a preset of 00:00 to the
                    // next day's 00:00 becomes 00:00 to 23:59:59.999.
                    DateTimeTo = ExcludePeriodEnd ? end : end.AddMilliseconds(-1.0d);
                }
                else
                {
                    throw new InvalidOperationException("Ошибка разбора диапазона дат (" +
                        (ExcludePeriodEnd ? string.Empty : "строгое или нестрогое неравенство") + "): "
                        + "Received");
                }

                BreakOnIntervalChanged = false;
                OnIntervalChanged();
            }
		}

		/// <summary>
		/// Обработчик изменений в дате/времени начала диапазона.
		/// </summary>
		/// <param name="sender"> Объект вызвавший событие. </param>
		/// <param name="e"> Аргументы события. </param>
		private void CustomDateFrom_EditValueChanged(object sender, EventArgs e)
		{
			// Also wired to the start time editor, and called directly by the setters with null
			// arguments.
			if (BreakOnIntervalChanged) return;
			BreakOnIntervalChanged = true;
			if (TimeZone.IsInvalidTime(DateTimeFrom))
            {
                // A time skipped by a clock change is moved forward to the next whole hour, e.g.
                // 02:30 becomes 03:00 on the same date.
                DateTimeFrom = DateTimeFrom.Date.AddHours(DateTimeFrom.Hour + 1);
            }
			if (DateTimeFrom > DateTimeTo || (ExcludePeriodEnd && DateTimeFrom == DateTimeTo))
			{
				// The end follows the start: inclusive ends become equal, exclusive ends are
				// placed 1 ms later.
				DateTimeTo = ExcludePeriodEnd ? DateTimeFrom.AddMilliseconds(1.0d) : DateTimeFrom;
			}
			else
			{
				if (MaxIntervalLength.Ticks != 0)
				{
					if (DateTimeTo - DateTimeFrom > MaxIntervalLength)
					{
						// Example with a one-day limit, inclusive end: start 1st 10:00 and end 3rd
						// give an end of 2nd 09:59:59.999.
						DateTimeTo = ExcludePeriodEnd ? 
							DateTimeFrom + MaxIntervalLength : 
							(DateTimeFrom + MaxIntervalLength).AddMilliseconds(-1.0d);
					}
				}
			}
			// Runs while the guard is still set, so the resulting selection change does not
			// re-apply a preset.
			ResetCurrentPreset();
			BreakOnIntervalChanged = false;
			// Генерируем событие.
			OnIntervalChanged();
		}

		/// <summary>
		/// Mirror of the start handler, also wired to the end time editor; here the start is moved
		/// to fit the end.
		/// </summary>
		private void CustomDateTo_EditValueChanged(object sender, EventArgs e)
		{
			if (BreakOnIntervalChanged) return;
			BreakOnIntervalChanged = true;
            if (TimeZone.IsInvalidTime(DateTimeTo))
            {
                DateTimeTo = DateTimeTo.Date.AddHours(DateTimeTo.Hour + 1);
            }
            if (DateTimeFrom > DateTimeTo || (ExcludePeriodEnd && DateTimeFrom == DateTimeTo))
			{
				DateTimeFrom = ExcludePeriodEnd ? DateTimeTo.AddMilliseconds(-1.0d) : DateTimeTo;
			}
			else
			{
				if (MaxIntervalLength.Ticks != 0)
				{
					if (DateTimeTo - DateTimeFrom > MaxIntervalLength)
					{
						// Example with a one-day limit, inclusive end: end 3rd 10:00 gives a start
						// of 2nd 10:00:00.001.
						DateTimeFrom = ExcludePeriodEnd ? 
							DateTimeTo - MaxIntervalLength : 
							(DateTimeTo - MaxIntervalLength).AddMilliseconds(1.0d);
					}
				}
			}
			ResetCurrentPreset();
			BreakOnIntervalChanged = false;
			// Генерируем событие.
			OnIntervalChanged();
		}

		/// <summary>
		/// Генерирует событие при изменении диапазона.
		/// </summary>
		protected virtual void OnIntervalChanged()
		{
			if (BreakOnIntervalChanged) return;
			// Copied to a local so a handler removed between the check and the call cannot cause a
			// null invocation.
			var handler = IntervalChanged;
			if (handler == null) return;
			handler.Invoke(this, EventArgs.Empty);
		}

		#endregion
		#region Методы.

		public void AddPreset(string displayValue, IDateTimeIntervalPreset dateTimeIntervalPreset)
		{
			// Presets are listed in the order they are added; the first one sits at index 0, which
			// ResetCurrentPreset selects after every manual edit.
			_presetListSource.Add(new LookUpEditItem(dateTimeIntervalPreset, displayValue));
		}

		/// <summary>
		/// Сбрасывает текущий диапазон дат на вручную заданный.
		/// </summary>
		protected void ResetCurrentPreset()
		{
			// Index 0 stands for the manually set interval, so the first preset added should be
			// that entry.
			CurrentPresetIndex = 0;
		}

		/// <summary>
		/// Преобразует признак видимости в значение видимости элемента раскладки.
		/// </summary>
		/// <param name="visibility"> Признак видимости. </param>
		/// <returns> <c>Always</c> если элемент видим, <c>Never</c> иначе. </returns>
		private static LayoutVisibility CheckedAsVisible(bool visibility)
		{
			return visibility ? LayoutVisibility.Always : LayoutVisibility.Never;
		}

		private static DateTime CreateDefaultTimeFrom()
		{
            // Only the time of day is read by the getters; the date part 0001-01-01 is ignored.
            return new DateTime(1, 1, 1, 0, 0, 0);
		}

		private static DateTime CreateDefaultTimeTo()
		{
            return new DateTime(1, 1, 1, 23, 59, 59, 999);
        }

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Disposes the designer container, then lets the base class dispose the child
				// controls.
				if (components != null) components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
