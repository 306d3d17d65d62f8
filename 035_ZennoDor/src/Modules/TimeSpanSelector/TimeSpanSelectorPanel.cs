/*
 * Shows a panel where the user picks a report time range, either as a preset mode in a lookup or
 * as fixed start and end dates and times. A preset runs the matching method from the actions
 * array. That method writes the four editors through setDates, and getDates reads them back into
 * currentTimeSpan. Editing any editor or stepping with the lookup's left/right buttons switches
 * the mode to Fixed. Any change to the range (re)starts a one-shot timer whose tick tells the IDE
 * the settings changed. The mode, and for Fixed also the dates, are saved to and restored from
 * ViewSettings through the settings events.
 */
using System;
using GarraTix;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using System.Windows.Forms;
using System.ComponentModel;

namespace ZennoDor.Modules.TimeSpanSelector
{
	public class TimeSpanSelectorPanel : GarraTix.ModuleControl
	{
		internal GarraTix.IZennoDor WS;

		/// <summary>
		/// Indexed by the integer value of the selected TimeSpanMode, so its order must follow that
		/// enum's numbering; the null first slot means the mode numbered 0 recomputes nothing and
		/// only re-reads the editors.
		/// </summary>
		private Action[] actions;

		/// <summary>
		/// Range last read back from the editors by getDates; callers copy it before an update and
		/// compare the copy afterwards to detect a change.
		/// </summary>
		private GarraTix.ReportTimeSpan currentTimeSpan;


		[TranslatableAttribute()]
		public GarraTix.LookUpEditItem[] timeSpanComboBoxItems = new GarraTix.LookUpEditItem[] { new GarraTix.LookUpEditItem(TimeSpanMode.Fixed, "Fixed time span"), new GarraTix.LookUpEditItem(TimeSpanMode.SinceHourStarting, "Since the current hour starting"), new GarraTix.LookUpEditItem(TimeSpanMode.SinceDayStarting, "Since the current day starting"), new GarraTix.LookUpEditItem(TimeSpanMode.SinceWeekStarting, "Since the current week starting"), new GarraTix.LookUpEditItem(TimeSpanMode.SinceMonthStarting, "Since the current month starting"), new GarraTix.LookUpEditItem(TimeSpanMode.LastHour, "Last hour"), new GarraTix.LookUpEditItem(TimeSpanMode.LastDay, "Last day"), new GarraTix.LookUpEditItem(TimeSpanMode.LastWeek, "Last week"), new GarraTix.LookUpEditItem(TimeSpanMode.LastMonth, "Last month"), new GarraTix.LookUpEditItem(TimeSpanMode.PreviousHour, "Previous hour"), new GarraTix.LookUpEditItem(TimeSpanMode.PreviousDay, "Previous day"), new GarraTix.LookUpEditItem(TimeSpanMode.PreviousWeek, "Previous week"), new GarraTix.LookUpEditItem(TimeSpanMode.PreviousMonth, "Previous month") };
		public TimeSpanSelectorPanel()
		{
			InitializeComponent();

			// In the designer the actions table stays null, so preset modes cannot be applied
			// there.
			if (DesignMode)
				return;

			actions = new Action[] { null, TimeSpanSinceHour, TimeSpanSinceDay, TimeSpanSinceWeek, TimeSpanSinceMonth, TimeSpanLastHour, TimeSpanLastDay, TimeSpanLastWeek, TimeSpanLastMonth, TimeSpanPreviousHour, TimeSpanPreviousDay, TimeSpanPreviousWeek, TimeSpanPreviousMonth };
		}

		private void TimeSpanSelectorPanel_OnInitializeTranslatableItems(object sender, EventArgs e)
		{
			uiTimeSpanMode.loadFromEnum(comboBoxEditTimeSpanMode.Properties, this.timeSpanComboBoxItems);
			uiTimeSpanMode.bindToViewStylesHelper4(comboBoxEditTimeSpanMode.Properties, this.timeSpanComboBoxItems.Length);
			// The handler unsubscribes itself, so the lookup items are loaded only once.
			this.OnInitializeTranslatableItems -= new System.EventHandler(this.TimeSpanSelectorPanel_OnInitializeTranslatableItems);
		}

		private void TimeSpanSelectorPanel_TranslatableControlModuleSettingsRequested(object sender, GarraTix.ControlSettingsEventArgs e)
		{
			ViewSettings viewSettings;

			viewSettings = e.moduleSettings as ViewSettings;
			if (viewSettings == null) return;

			viewSettings.timeSpanMode = (TimeSpanMode)comboBoxEditTimeSpanMode.EditValue;

			// Only a Fixed range stores its dates; preset modes are recomputed from the clock when
			// restored.
			if (viewSettings.timeSpanMode == TimeSpanMode.Fixed)
			{
				viewSettings.fixedTimeSpanStartDate = currentTimeSpan.startDateTime;
				viewSettings.fixedTimeSpanEndDate = currentTimeSpan.endDateTime;
			}
		}

		private void TimeSpanSelectorPanel_TranslatableControlSettingsApply(object sender, GarraTix.ControlSettingsEventArgs e)
		{
			var viewSettings = e.moduleSettings as ViewSettings;
			if (viewSettings == null)
				return;

			// When the value differs, the lookup raises EditValueChanged, which reapplies the
			// preset through updateLabel before the Fixed dates are written below.
			comboBoxEditTimeSpanMode.EditValue = viewSettings.timeSpanMode;

			if (viewSettings.timeSpanMode == TimeSpanMode.Fixed)
			{
				setDates(viewSettings.fixedTimeSpanStartDate, viewSettings.fixedTimeSpanEndDate);
			}
			getDates();
		}

		/// <summary>
		/// From the top of the current hour to the next midnight: at 14:37 on the 5th this gives
		/// 14:00 on the 5th to 00:00 on the 6th.
		/// </summary>
		private void TimeSpanSinceHour()
		{
			DateTime start = DateTime.Now;
			start = new DateTime(start.Year, start.Month, start.Day, start.Hour, 0, 0, 0);
			DateTime end = start.Date.AddDays(1);
			setDates(start, end);
		}


		private void TimeSpanSinceDay()
		{
			DateTime start = DateTime.Today;
			start = new DateTime(start.Year, start.Month, start.Day, 0, 0, 0, 0);
			DateTime end = start.AddDays(1);
			setDates(start, end);
		}


		/// <summary>
		/// Starts on the culture's first weekday, or on Sunday when no culture is found, and ends
		/// at the next midnight.
		/// </summary>
		private void TimeSpanSinceWeek()
		{
			System.DayOfWeek firstWeekDay = System.DayOfWeek.Sunday;
			System.Globalization.CultureInfo culture = CultureCache.getCultureInfo(G.eAGSettings.current.lang);
			if (culture != null)
				firstWeekDay = culture.DateTimeFormat.FirstDayOfWeek;

			DateTime start = DateTime.Today;
			start = new DateTime(start.Year, start.Month, start.Day, 0, 0, 0, 0);
			// Days since the week began: Wednesday (3) with a Monday start (1) gives 2; Sunday (0)
			// with a Monday start gives -1, which is wrapped to 6.
			int subDays = (int)start.DayOfWeek - (int)firstWeekDay;
			if (subDays < 0)
				subDays += 7;
			DateTime end = start.AddDays(1);
			setDates(start.AddDays(-subDays), end);
		}


		private void TimeSpanSinceMonth()
		{
			DateTime start = DateTime.Today;
			start = new DateTime(start.Year, start.Month, start.Day, 0, 0, 0, 0);
			DateTime end = start.AddDays(1);
			// Subtracting Day-1 lands on the 1st: on the 17th it steps back 16 days.
			setDates(start.AddDays(-start.Day + 1), end);
		}


		private void TimeSpanLastHour()
		{
			DateTime start = DateTime.Now;
			// Keeps second precision; the range runs from one hour before now to the next
			// midnight.
			start = new DateTime(start.Year, start.Month, start.Day, start.Hour, start.Minute, start.Second, 0); // this is needed to set ms to 0
			DateTime end = start.Date.AddDays(1);
			setDates(start.AddHours(-1), end);
		}


		private void TimeSpanLastDay()
		{
			DateTime start = DateTime.Now;
			start = new DateTime(start.Year, start.Month, start.Day, start.Hour, start.Minute, start.Second, 0); // this is needed to set ms to 0
			DateTime end = start.Date.AddDays(1);
			setDates(start.AddDays(-1), end);
		}


		private void TimeSpanLastWeek()
		{
			DateTime start = DateTime.Today;
			start = new DateTime(start.Year, start.Month, start.Day, 0, 0, 0, 0);
			DateTime end = start.AddDays(1);
			// Today minus 6 days through the next midnight covers seven calendar days, today
			// included.
			setDates(start.AddDays(-6), end);
		}


		private void TimeSpanLastMonth()
		{
			DateTime start = DateTime.Today;
			start = new DateTime(start.Year, start.Month, start.Day, 0, 0, 0, 0);
			DateTime end = start.AddDays(1);
			// On 15 March this gives 16 Feb to 16 March 00:00. On 31 March, AddMonths clamps to
			// the last day of February, and adding one day gives 1 March.
			setDates(start.AddMonths(-1).AddDays(1), end);
		}


		private void TimeSpanPreviousHour()
		{
			DateTime start = DateTime.Now;
			start = new DateTime(start.Year, start.Month, start.Day, start.Hour, 0, 0, 0);
			// The whole clock hour before the current one; at 14:37 this is 13:00 to 14:00.
			setDates(start.AddHours(-1), start);
		}


		private void TimeSpanPreviousDay()
		{
			DateTime start = DateTime.Today;
			start = new DateTime(start.Year, start.Month, start.Day, 0, 0, 0, 0);
			setDates(start.AddDays(-1), start);
		}


		private void TimeSpanPreviousWeek()
		{
			System.DayOfWeek firstWeekDay = System.DayOfWeek.Sunday;
			System.Globalization.CultureInfo culture = CultureCache.getCultureInfo(G.eAGSettings.current.lang);
			if (culture != null)
				firstWeekDay = culture.DateTimeFormat.FirstDayOfWeek;

			DateTime start = DateTime.Today;
			start = new DateTime(start.Year, start.Month, start.Day, 0, 0, 0, 0);
			int subDays = (int)start.DayOfWeek - (int)firstWeekDay;
			if (subDays < 0)
				subDays += 7;
			// The full week before the current week's first day, ending exactly where the current
			// week starts.
			setDates(start.AddDays(-subDays - 7), start.AddDays(-subDays));
		}


		private void TimeSpanPreviousMonth()
		{
			DateTime start = DateTime.Today;
			start = new DateTime(start.Year, start.Month, 1, 0, 0, 0, 0);
			// From the 1st of last month up to, and excluding, the 1st of this month.
			setDates(start.AddMonths(-1), start);
		}

		/// <summary>
		/// Each handler is detached around its write, so programmatic updates do not flip the mode
		/// to Fixed and re-enter updateLabel. All four editors get the full DateTime, and getDates
		/// later takes only the date part or the time part from each.
		/// </summary>
		private void setDates(DateTime start, DateTime end)
		{
			uiTimeEditStart.EditValueChanged -= uiDateEditStart_DateChanged;
			uiTimeEditStart.EditValue = start;
			uiTimeEditStart.EditValueChanged += uiDateEditStart_DateChanged;

			uiDateEditStart.EditValueChanged -= uiDateEditStart_DateChanged;
			uiDateEditStart.EditValue = start;
			uiDateEditStart.EditValueChanged += uiDateEditStart_DateChanged;

			uiTimeEditEnd.EditValueChanged -= uiDateEditStart_DateChanged;
			uiTimeEditEnd.EditValue = end;
			uiTimeEditEnd.EditValueChanged += uiDateEditStart_DateChanged;

			uiDateEditEnd.EditValueChanged -= uiDateEditStart_DateChanged;
			uiDateEditEnd.EditValue = end;
			uiDateEditEnd.EditValueChanged += uiDateEditStart_DateChanged;
		}


		private void getDates()
		{
			// Joins the date part of the date editor with the time of day of the time editor.
			currentTimeSpan.startDateTime = uiDateEditStart.DateTime.Date + uiTimeEditStart.Time.TimeOfDay;
			currentTimeSpan.endDateTime = uiDateEditEnd.DateTime.Date + uiTimeEditEnd.Time.TimeOfDay;
		}

		/// <summary>
		/// Re-running the preset against the current clock lets a relative mode move forward each
		/// time the range is read.
		/// </summary>
		private bool updateLabel()
		{
			var oldTimeSpan = currentTimeSpan;

			if (comboBoxEditTimeSpanMode.EditValue != null)
			{
				var a = actions[(int)comboBoxEditTimeSpanMode.EditValue];
				if (a != null)
					a();
			}
			getDates();
			
			// Returns true when the range differs before and after re-applying the preset;
			// callers start the refresh timer only when this is true.
			return !RMisc.eReportTimeSpans.areEqual(oldTimeSpan, currentTimeSpan);
		}

		internal GarraTix.ReportTimeSpan ReportTimeSpan
		{
			get
			{
				// Reading the range can move a relative preset forward and schedule a refresh as a
				// side effect.
				if (updateLabel())
					startTimer();
				return currentTimeSpan;
			}
			set
			{
				var old = currentTimeSpan;

				// The given range is written and read back first. The mode is then forced to Fixed
				// with its handler detached, so no preset overwrites that range.
				setDates(value.startDateTime, value.endDateTime);
				getDates();

				// To prevent event loop, remove handlers before setting mode
				comboBoxEditTimeSpanMode.EditValueChanged -= comboBoxEditTimeSpanMode_EditValueChanged;
				comboBoxEditTimeSpanMode.EditValue = TimeSpanMode.Fixed;
				comboBoxEditTimeSpanMode.EditValueChanged += comboBoxEditTimeSpanMode_EditValueChanged;

				if (!RMisc.eReportTimeSpans.areEqual(old, currentTimeSpan))
					startTimer();
			}
		}

		private void comboBoxEditTimeSpanMode_EditValueChanged(object sender, System.EventArgs e)
		{
			if (updateLabel())
				startTimer();
		}


		// event occurs when the user changes the current time span
		private void uiDateEditStart_DateChanged(object sender, System.EventArgs e)
		{
			// To prevent event loop, remove handlers before setting mode
			comboBoxEditTimeSpanMode.EditValueChanged -= comboBoxEditTimeSpanMode_EditValueChanged;
			// A manual edit always turns the range into a Fixed one; updateLabel then only
			// re-reads the editors, unless the Fixed value maps to a non-null action slot.
			comboBoxEditTimeSpanMode.EditValue = TimeSpanMode.Fixed;
			comboBoxEditTimeSpanMode.EditValueChanged += comboBoxEditTimeSpanMode_EditValueChanged;

			if (updateLabel())
				startTimer();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Besides layout, this wires the EditValueChanged event of all four editors to
		/// uiDateEditStart_DateChanged and gives the lookup Left and Right step buttons.
		/// </summary>
		private void InitializeComponent()
		{
         DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject105 = new DevExpress.Utils.SerializableAppearanceObject();
         DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject106 = new DevExpress.Utils.SerializableAppearanceObject();
         this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
         this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
         this.comboBoxEditTimeSpanMode = new DevExpress.XtraEditors.LookUpEdit();
         this.label6 = new DevExpress.XtraEditors.LabelControl();
         this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
         this.uiDateEditStart = new DevExpress.XtraEditors.DateEdit();
         this.uiTimeEditStart = new DevExpress.XtraEditors.TimeEdit();
         this.label4 = new DevExpress.XtraEditors.LabelControl();
         this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
         this.uiDateEditEnd = new DevExpress.XtraEditors.DateEdit();
         this.uiTimeEditEnd = new DevExpress.XtraEditors.TimeEdit();
         this.label5 = new DevExpress.XtraEditors.LabelControl();
         ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
         this.flowLayoutPanel1.SuspendLayout();
         this.tableLayoutPanel3.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditTimeSpanMode.Properties)).BeginInit();
         this.tableLayoutPanel1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.uiDateEditStart.Properties.CalendarTimeProperties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.uiDateEditStart.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.uiTimeEditStart.Properties)).BeginInit();
         this.tableLayoutPanel2.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.uiDateEditEnd.Properties.CalendarTimeProperties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.uiDateEditEnd.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.uiTimeEditEnd.Properties)).BeginInit();
         this.SuspendLayout();
         // 
         // flowLayoutPanel1
         // 
         this.flowLayoutPanel1.Controls.Add(this.tableLayoutPanel3);
         this.flowLayoutPanel1.Controls.Add(this.tableLayoutPanel1);
         this.flowLayoutPanel1.Controls.Add(this.tableLayoutPanel2);
         this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
         this.flowLayoutPanel1.Location = new System.Drawing.Point(4, 4);
         this.flowLayoutPanel1.Name = "flowLayoutPanel1";
         this.flowLayoutPanel1.Size = new System.Drawing.Size(584, 169);
         this.flowLayoutPanel1.TabIndex = 0;
         // 
         // tableLayoutPanel3
         // 
         this.tableLayoutPanel3.ColumnCount = 2;
         this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
         this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.tableLayoutPanel3.Controls.Add(this.comboBoxEditTimeSpanMode, 1, 0);
         this.tableLayoutPanel3.Controls.Add(this.label6, 0, 0);
         this.tableLayoutPanel3.Location = new System.Drawing.Point(4, 4);
         this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(4);
         this.tableLayoutPanel3.Name = "tableLayoutPanel3";
         this.tableLayoutPanel3.RowCount = 1;
         this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.tableLayoutPanel3.Size = new System.Drawing.Size(224, 21);
         this.tableLayoutPanel3.TabIndex = 0;
         // 
         // comboBoxEditTimeSpanMode
         // 
         this.comboBoxEditTimeSpanMode.Dock = System.Windows.Forms.DockStyle.Fill;
         this.comboBoxEditTimeSpanMode.Location = new System.Drawing.Point(72, 0);
         this.comboBoxEditTimeSpanMode.Margin = new System.Windows.Forms.Padding(0);
         this.comboBoxEditTimeSpanMode.Name = "comboBoxEditTimeSpanMode";
         this.comboBoxEditTimeSpanMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Left, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject105, "", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Right, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject106, "", null, null, true)});
         this.comboBoxEditTimeSpanMode.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("label", "")});
         this.comboBoxEditTimeSpanMode.Properties.DisplayMember = "label";
         this.comboBoxEditTimeSpanMode.Properties.NullText = "";
         this.comboBoxEditTimeSpanMode.Properties.ValueMember = "value";
         this.comboBoxEditTimeSpanMode.Size = new System.Drawing.Size(152, 20);
         this.comboBoxEditTimeSpanMode.TabIndex = 1;
         this.comboBoxEditTimeSpanMode.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.comboBoxEditTimeSpanMode_ButtonClick);
         this.comboBoxEditTimeSpanMode.EditValueChanged += new System.EventHandler(this.comboBoxEditTimeSpanMode_EditValueChanged);
         // 
         // label6
         // 
         this.label6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
         this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
         this.label6.Location = new System.Drawing.Point(0, 0);
         this.label6.Margin = new System.Windows.Forms.Padding(0);
         this.label6.Name = "label6";
         this.label6.Size = new System.Drawing.Size(72, 21);
         this.label6.TabIndex = 0;
         this.label6.Text = "Mode";
         // 
         // tableLayoutPanel1
         // 
         this.tableLayoutPanel1.ColumnCount = 3;
         this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
         this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 88F));
         this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.tableLayoutPanel1.Controls.Add(this.uiDateEditStart, 2, 0);
         this.tableLayoutPanel1.Controls.Add(this.uiTimeEditStart, 1, 0);
         this.tableLayoutPanel1.Controls.Add(this.label4, 0, 0);
         this.tableLayoutPanel1.Location = new System.Drawing.Point(236, 4);
         this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(4);
         this.tableLayoutPanel1.Name = "tableLayoutPanel1";
         this.tableLayoutPanel1.RowCount = 1;
         this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.tableLayoutPanel1.Size = new System.Drawing.Size(224, 21);
         this.tableLayoutPanel1.TabIndex = 1;
         // 
         // uiDateEditStart
         // 
         this.uiDateEditStart.Dock = System.Windows.Forms.DockStyle.Fill;
         this.uiDateEditStart.EditValue = new System.DateTime(2014, 1, 1, 0, 0, 0, 0);
         this.uiDateEditStart.Location = new System.Drawing.Point(124, 0);
         this.uiDateEditStart.Margin = new System.Windows.Forms.Padding(0);
         this.uiDateEditStart.Name = "uiDateEditStart";
         this.uiDateEditStart.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
         this.uiDateEditStart.Properties.AppearanceDropDown.Options.UseTextOptions = true;
         this.uiDateEditStart.Properties.AppearanceDropDown.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
         this.uiDateEditStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.uiDateEditStart.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
         this.uiDateEditStart.Properties.DisplayFormat.FormatString = "";
         this.uiDateEditStart.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
         this.uiDateEditStart.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
         this.uiDateEditStart.Properties.Mask.EditMask = "";
         this.uiDateEditStart.Size = new System.Drawing.Size(100, 20);
         this.uiDateEditStart.TabIndex = 2;
         this.uiDateEditStart.EditValueChanged += new System.EventHandler(this.uiDateEditStart_DateChanged);
         // 
         // uiTimeEditStart
         // 
         this.uiTimeEditStart.Dock = System.Windows.Forms.DockStyle.Fill;
         this.uiTimeEditStart.EditValue = new System.DateTime(2015, 8, 31, 0, 0, 0, 0);
         this.uiTimeEditStart.Location = new System.Drawing.Point(36, 0);
         this.uiTimeEditStart.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
         this.uiTimeEditStart.Name = "uiTimeEditStart";
         this.uiTimeEditStart.Properties.AppearanceDropDown.Options.UseTextOptions = true;
         this.uiTimeEditStart.Properties.AppearanceDropDown.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
         this.uiTimeEditStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.uiTimeEditStart.Properties.Mask.UseMaskAsDisplayFormat = true;
         this.uiTimeEditStart.Properties.TimeEditStyle = DevExpress.XtraEditors.Repository.TimeEditStyle.TouchUI;
         this.uiTimeEditStart.Size = new System.Drawing.Size(84, 20);
         this.uiTimeEditStart.TabIndex = 1;
         this.uiTimeEditStart.EditValueChanged += new System.EventHandler(this.uiDateEditStart_DateChanged);
         // 
         // label4
         // 
         this.label4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
         this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
         this.label4.Location = new System.Drawing.Point(0, 0);
         this.label4.Margin = new System.Windows.Forms.Padding(0);
         this.label4.Name = "label4";
         this.label4.Size = new System.Drawing.Size(36, 21);
         this.label4.TabIndex = 0;
         this.label4.Text = "from";
         // 
         // tableLayoutPanel2
         // 
         this.tableLayoutPanel2.ColumnCount = 3;
         this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
         this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 88F));
         this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.tableLayoutPanel2.Controls.Add(this.uiDateEditEnd, 2, 0);
         this.tableLayoutPanel2.Controls.Add(this.uiTimeEditEnd, 1, 0);
         this.tableLayoutPanel2.Controls.Add(this.label5, 0, 0);
         this.tableLayoutPanel2.Location = new System.Drawing.Point(4, 33);
         this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(4);
         this.tableLayoutPanel2.Name = "tableLayoutPanel2";
         this.tableLayoutPanel2.RowCount = 1;
         this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.tableLayoutPanel2.Size = new System.Drawing.Size(224, 21);
         this.tableLayoutPanel2.TabIndex = 2;
         // 
         // uiDateEditEnd
         // 
         this.uiDateEditEnd.Dock = System.Windows.Forms.DockStyle.Fill;
         this.uiDateEditEnd.EditValue = new System.DateTime(2014, 1, 1, 0, 0, 0, 0);
         this.uiDateEditEnd.Location = new System.Drawing.Point(124, 0);
         this.uiDateEditEnd.Margin = new System.Windows.Forms.Padding(0);
         this.uiDateEditEnd.Name = "uiDateEditEnd";
         this.uiDateEditEnd.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
         this.uiDateEditEnd.Properties.AppearanceDropDown.Options.UseTextOptions = true;
         this.uiDateEditEnd.Properties.AppearanceDropDown.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
         this.uiDateEditEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.uiDateEditEnd.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
         this.uiDateEditEnd.Properties.DisplayFormat.FormatString = "";
         this.uiDateEditEnd.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
         this.uiDateEditEnd.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
         this.uiDateEditEnd.Properties.Mask.EditMask = "";
         this.uiDateEditEnd.Size = new System.Drawing.Size(100, 20);
         this.uiDateEditEnd.TabIndex = 2;
         this.uiDateEditEnd.EditValueChanged += new System.EventHandler(this.uiDateEditStart_DateChanged);
         // 
         // uiTimeEditEnd
         // 
         this.uiTimeEditEnd.Dock = System.Windows.Forms.DockStyle.Fill;
         this.uiTimeEditEnd.EditValue = new System.DateTime(2014, 1, 1, 0, 0, 0, 0);
         this.uiTimeEditEnd.Location = new System.Drawing.Point(36, 0);
         this.uiTimeEditEnd.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
         this.uiTimeEditEnd.Name = "uiTimeEditEnd";
         this.uiTimeEditEnd.Properties.AppearanceDropDown.Options.UseTextOptions = true;
         this.uiTimeEditEnd.Properties.AppearanceDropDown.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
         this.uiTimeEditEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.uiTimeEditEnd.Properties.Mask.UseMaskAsDisplayFormat = true;
         this.uiTimeEditEnd.Properties.TimeEditStyle = DevExpress.XtraEditors.Repository.TimeEditStyle.TouchUI;
         this.uiTimeEditEnd.Size = new System.Drawing.Size(84, 20);
         this.uiTimeEditEnd.TabIndex = 1;
         this.uiTimeEditEnd.EditValueChanged += new System.EventHandler(this.uiDateEditStart_DateChanged);
         // 
         // label5
         // 
         this.label5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
         this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
         this.label5.Location = new System.Drawing.Point(0, 0);
         this.label5.Margin = new System.Windows.Forms.Padding(0);
         this.label5.Name = "label5";
         this.label5.Size = new System.Drawing.Size(36, 21);
         this.label5.TabIndex = 0;
         this.label5.Text = "to";
         // 
         // TimeSpanSelectorPanel
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.Controls.Add(this.flowLayoutPanel1);
         this.Name = "TimeSpanSelectorPanel";
         this.Padding = new System.Windows.Forms.Padding(4);
         this.Size = new System.Drawing.Size(592, 177);
         this.Text = "Time Span";
         this.TranslatableControlModuleSettingsRequested += new GarraTix.ControlSettingsEventHandler(this.TimeSpanSelectorPanel_TranslatableControlModuleSettingsRequested);
         this.TranslatableControlSettingsApply += new GarraTix.ControlSettingsEventHandler(this.TimeSpanSelectorPanel_TranslatableControlSettingsApply);
         this.OnInitializeTranslatableItems += new System.EventHandler(this.TimeSpanSelectorPanel_OnInitializeTranslatableItems);
         ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
         this.flowLayoutPanel1.ResumeLayout(false);
         this.tableLayoutPanel3.ResumeLayout(false);
         this.tableLayoutPanel3.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditTimeSpanMode.Properties)).EndInit();
         this.tableLayoutPanel1.ResumeLayout(false);
         this.tableLayoutPanel1.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.uiDateEditStart.Properties.CalendarTimeProperties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.uiDateEditStart.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.uiTimeEditStart.Properties)).EndInit();
         this.tableLayoutPanel2.ResumeLayout(false);
         this.tableLayoutPanel2.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.uiDateEditEnd.Properties.CalendarTimeProperties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.uiDateEditEnd.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.uiTimeEditEnd.Properties)).EndInit();
         this.ResumeLayout(false);

		}

		/// <summary>
		/// Exists only while a refresh is pending; null means none is scheduled.
		/// </summary>
		private System.Windows.Forms.Timer refreshTimer;

		// start or restart the refresh timer
		private void startTimer(int time = 1)
		{
			// The interval is set only when the timer is created, so a restart keeps the first
			// interval: startTimer(200) followed by startTimer() still waits 200 ms. Each restart
			// pushes the tick later, so quick changes are coalesced.
			if (refreshTimer == null)
			{
				refreshTimer = new System.Windows.Forms.Timer();
				refreshTimer.Interval = time;
				refreshTimer.Tick += refreshTimer_Tick;
				refreshTimer.Start();
			}
			else
			{
				refreshTimer.Stop();
				refreshTimer.Start();
			}
		}

		internal void refreshNow()
		{
			// Stops and drops any pending timer without sending the notification itself.
			if (refreshTimer == null) return;

			refreshTimer.Stop();
			refreshTimer.Tick -= refreshTimer_Tick;
			refreshTimer = null;
		}

		private void refreshTimer_Tick(object sender, EventArgs e)
		{
			// The timer is torn down before notifying, so each scheduled refresh fires only once.
			refreshNow();
			G.eIDE.receiveSourceChangedEvent(G.eIDE.getProxyProject(WS), GarraTix.SourceChangeType.SettingsChanged);
		}

		private void comboBoxEditTimeSpanMode_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
         DevExpress.XtraEditors.Controls.ButtonPredefines kind;
         kind = e.Button.Kind;
         if ((kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Right) || 
				 (kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Left))
			{
				// The preset is reapplied first so the step starts from the current values.
				bool updateChanged = updateLabel();
				// Stepping keeps the range's length: 10:00–12:00 becomes 12:00–14:00 with Right,
				// or 08:00–10:00 with Left.
				TimeSpan span = currentTimeSpan.endDateTime - currentTimeSpan.startDateTime;
            kind = e.Button.Kind;
            if (kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Right)
				{
					setDates(currentTimeSpan.endDateTime, currentTimeSpan.endDateTime + span);
				}
            else
            if (kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Left)
				{
					setDates(currentTimeSpan.startDateTime - span, currentTimeSpan.startDateTime);
				}
				getDates();
				// To prevent event loop, remove handlers before setting mode
				comboBoxEditTimeSpanMode.EditValueChanged -= comboBoxEditTimeSpanMode_EditValueChanged;
				comboBoxEditTimeSpanMode.EditValue = TimeSpanMode.Fixed;
				comboBoxEditTimeSpanMode.EditValueChanged += comboBoxEditTimeSpanMode_EditValueChanged;

				// The 200 ms delay lets repeated clicks collapse into a single refresh.
				startTimer(200);
			}
		}

		#region Fields

		private DevExpress.XtraEditors.LookUpEdit comboBoxEditTimeSpanMode;
		private DevExpress.XtraEditors.DateEdit uiDateEditEnd;
		private DevExpress.XtraEditors.DateEdit uiDateEditStart;
		private DevExpress.XtraEditors.LabelControl label4;
		private DevExpress.XtraEditors.LabelControl label5;
		private DevExpress.XtraEditors.TimeEdit uiTimeEditEnd;
		private DevExpress.XtraEditors.TimeEdit uiTimeEditStart;
		private DevExpress.XtraEditors.LabelControl label6;
		private IContainer components;
		private FlowLayoutPanel flowLayoutPanel1;
		private TableLayoutPanel tableLayoutPanel3;
		private TableLayoutPanel tableLayoutPanel1;
		private TableLayoutPanel tableLayoutPanel2;
		#endregion Fields 
	}
}
