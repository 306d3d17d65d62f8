using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraLayout;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraLayout.Utils;

namespace RennoNo.Controls
{
    partial class DateTimeIntervalSelector
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The main layout control.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControl layoutControl_Main;

        /// <summary>
        /// Control for end date selection.
        /// </summary>
        private CustomDateEdit dateEdit_EndDate;

        /// <summary>
        /// Control for start date selection.
        /// </summary>
        private CustomDateEdit dateEdit_StartDate;

        /// <summary>
        /// Control for end time selection.
        /// </summary>
        private CustomTimeEdit timeEdit_EndTime;

        /// <summary>
        /// Layout item for end date selection.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_EndDate;

        /// <summary>
        /// Layout item holding the start time selector.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_EndTime;

        /// <summary>
        /// The root layout group.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;

        /// <summary>
        /// Splitter between the date selectors and the time selectors.
        /// </summary>
        public DevExpress.XtraLayout.SplitterItem splitterItem_DateTime;

        /// <summary>
        /// Control for start time selection.
        /// </summary>
        private CustomTimeEdit timeEdit_StartTime;

        /// <summary>
        /// The repository item whose settings are applied to both date selectors.
        /// </summary>
        private readonly RepositoryItemDateEdit repositoryItemDateEdit1 = new RepositoryItemDateEdit();

        /// <summary>
        /// The repository item whose settings are applied to both time selectors.
        /// </summary>
        private readonly RepositoryItemTimeEdit repositoryItemTimeEdit1 = new RepositoryItemTimeEdit();

        /// <summary>
        /// The selector for interval presets.
        /// </summary>
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_IntervalPreset;

        /// <summary>
        /// Static label for the preset combobox.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_IntervalPreset;

        /// <summary>
        /// The layout group for date selectors and time selectors.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup_DateTime;

        /// <summary>
        /// Layout item for start date selection.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_StartDate;

        /// <summary>
        /// Layout item holding the end time selector.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_StartTime;

        /// <summary>
        /// A binding list for the <see cref="lookUpEdit_IntervalPreset"/>.
        /// </summary>
        private readonly System.ComponentModel.BindingList<GarraTix.LookUpEditItem> _intervalPresets;

        /// <summary>
        /// Whether the value of <see cref="DateTimeTo"/> is exclusive.
        /// </summary>
        private bool __excludePeriodEnd = false;

        /// <summary>
        /// Whether to hide or show the time selectors.
        /// </summary>
        private bool __withTime = true;

        /// <summary>
        /// The date time kind of the stored <see cref="DateTimeFrom"/> and <see cref="DateTimeTo"/> values.
        /// </summary>
        private System.DateTimeKind __dateTimeKind = System.DateTimeKind.Utc;

        /// <summary>
        /// The start of a day, used as start time when the time selectors are hidden.
        /// </summary>
        private static System.DateTime __minTime => new System.DateTime(1, 1, 1, 0, 0, 0);

        /// <summary>
        /// The last millisecond of a day, used as end time when the time selectors are hidden.
        /// </summary>
        private static System.DateTime __maxTime => new System.DateTime(1, 1, 1, 23, 59, 59, 999);

        /// <summary>
        /// Returns the currently selected preset index of the <see cref="lookUpEdit_IntervalPreset"/> control.
        /// </summary>
        public int CurrentPresetIndex {
            get => lookUpEdit_IntervalPreset.ItemIndex;
            set => lookUpEdit_IntervalPreset.ItemIndex = value;
        }

        /// <summary>
        /// Gets or sets the date time kind of the stored <see cref="DateTimeFrom"/> and <see cref="DateTimeTo"/> values.
        /// </summary>
        /// <remarks>
        /// The default value is <see cref="System.DateTimeKind.Utc"/>.
        /// </remarks>
        public System.DateTimeKind DateTimeKind { get => __dateTimeKind; set => __dateTimeKind = value; }

        /// <summary>
        /// Gets or sets whether the value of <see cref="DateTimeTo"/> is exclusive.
        /// </summary>
        /// <remarks>
        /// The default value is <c>False</c>.
        /// </remarks>
        public bool ExcludePeriodEnd { get => __excludePeriodEnd; set => __excludePeriodEnd = value; }

        /// <summary>
        /// Gets or sets the starting <see cref="System.DateTime"/> of the interval.
        /// </summary>
        public System.DateTime DateTimeFrom
        {
            get {
                var d = this.dateEdit_StartDate.DateTime.Date;
                var t = this.timeEdit_StartTime.Time;
                return new System.DateTime(d.Year, d.Month, d.Day, t.Hour, t.Minute, t.Second, t.Millisecond, this.__dateTimeKind);
            }
            set {
                dateEdit_StartDate.DateTime = value.Date;
                timeEdit_StartTime.Time = this.WithTime ? value : __minTime;
            }
        }

        /// <summary>
        /// Gets or sets the ending <see cref="System.DateTime"/> of the interval.
        /// </summary>
        public System.DateTime DateTimeTo
        {
            get {
                var d = this.dateEdit_EndDate.DateTime.Date;
                var t = this.timeEdit_EndTime.Time;
                var date = new System.DateTime(d.Year, d.Month, d.Day, t.Hour, t.Minute, t.Second, t.Millisecond, this.__dateTimeKind);

                // the stored value already reflects whether DateTimeTo is exclusive, return as is
                return date;
            }
            set {
                dateEdit_EndDate.DateTime = value.Date;
                timeEdit_EndTime.Time = this.WithTime ? value : __maxTime;
            }
        }

        /// <summary>
        /// Gets or sets whether the preset selector is visible.
        /// </summary>
        public bool PresetSelectorVisible {
            get => this.layoutControlItem_IntervalPreset.Visible;
            set {
                this.layoutControlItem_IntervalPreset.Visibility = GetVisibility(value);
                this.layoutControl_Main.Refresh();
            }
        }

        /// <summary>
        /// Gets or sets whether the preset selector is enabled.
        /// </summary>
        public bool PresetSelectorEnabled {
            get => this.layoutControlItem_IntervalPreset.Enabled;
            set => this.layoutControlItem_IntervalPreset.Enabled = value;
        }

        /// <summary>
        /// Gets or sets whether the caption of the date and time layout group is shown.
        /// </summary>
        public bool GroupTextVisible { get => this.layoutControlGroup_DateTime.TextVisible; set => this.layoutControlGroup_DateTime.TextVisible = value; }

        /// <summary>
        /// Gets or sets whether the time selectors are shown.
        /// </summary>
        /// <remarks>
        /// When the time selectors are hidden, the interval spans whole days.
        /// </remarks>
        public bool WithTime {
            get => this.__withTime;
            set {
                this.__withTime = value;
                var visibility = GetVisibility(value);
                this.layoutControlItem_StartTime.Visibility = visibility;
                this.layoutControlItem_EndTime.Visibility = visibility;
                this.splitterItem_DateTime.Visibility = visibility;

                if (value == false) {
                    this.timeEdit_StartTime.Time = __minTime;
                    this.timeEdit_EndTime.Time = __maxTime;
                }
            }
        }

        /// <summary>
        /// Gets or sets the minimum size of the main layout control.
        /// </summary>
        public override System.Drawing.Size MinimumSize {
            get => this.layoutControl_Main.MinimumSize;
            set => this.layoutControl_Main.MinimumSize = value;
        }

        /// <summary>
        /// Gets or sets the maximum size of the main layout control.
        /// </summary>
        public override System.Drawing.Size MaximumSize {
            get => this.layoutControl_Main.MaximumSize;
            set => this.layoutControl_Main.MaximumSize = value;
        }

        /// <summary>
        /// Converts a visibility flag to a layout item visibility.
        /// </summary>
        private static LayoutVisibility GetVisibility(bool val)
            => val ? LayoutVisibility.Always : LayoutVisibility.Never;

        /// <summary>
        /// Applies the editor settings and resets the preset selection when the control is loaded.
        /// </summary>
        private void CheckTimeValues(object sender, EventArgs e) {
            this.CheckDateTime(null, null);
            this.CheckTime(null, null);
            this.lookUpEdit_IntervalPreset.ItemIndex = 0;
        }

        /// <summary>
        /// Synchronize the date options between the date edits.
        /// </summary>
        private void CheckDateTime(object sender, EventArgs e) {
            this.dateEdit_StartDate.Properties.Assign(this.repositoryItemDateEdit1);
            this.dateEdit_EndDate.Properties.Assign(this.repositoryItemDateEdit1);
        }

        /// <summary>
        /// Synchronize the time options between the time edits.
        /// </summary>
        private void CheckTime(object sender, EventArgs e) {
            this.timeEdit_StartTime.Properties.Assign(this.repositoryItemTimeEdit1);
            this.timeEdit_EndTime.Properties.Assign(this.repositoryItemTimeEdit1);
        }

        /// <summary>
        /// Adjust the interval times according to the provided <see cref="IDateTimeIntervalPreset"/>.
        /// </summary>
        private void ApplyPreset(object sender, EventArgs e) {
            if (!(this.lookUpEdit_IntervalPreset.EditValue is IDateTimeIntervalPreset preset)) return;

            if (preset.SetDateTimeInterval(this.DateTimeKind, out var start, out var end)) {
                this.DateTimeFrom = start;
                this.DateTimeTo = this.ExcludePeriodEnd ? end : end.AddMilliseconds(-1);
            }
        }

        /// <summary>
        /// Ensure that the end date is not earlier than the start date, otherwise the end date is shifted to the start date.
        /// </summary>
        private void FixDateTo(object sender, EventArgs e) {
            if (this.dateEdit_StartDate.DateTime > this.dateEdit_EndDate.DateTime)
                this.dateEdit_EndDate.DateTime = this.dateEdit_StartDate.DateTime;

            if (this.dateEdit_StartDate.Focused || this.dateEdit_StartDate.ContainsFocus)
                this.lookUpEdit_IntervalPreset.ItemIndex = 0;
        }

        /// <summary>
        /// Ensure that the start date is not later than the end date, otherwise the start date is shifted to the end date.
        /// </summary>
        private void FixDateFrom(object sender, EventArgs e) {
            if (this.dateEdit_EndDate.DateTime < this.dateEdit_StartDate.DateTime)
                this.dateEdit_StartDate.DateTime = this.dateEdit_EndDate.DateTime;

            if (this.dateEdit_EndDate.Focused || this.dateEdit_EndDate.ContainsFocus)
                this.lookUpEdit_IntervalPreset.ItemIndex = 0;
        }

        /// <summary>
        /// Add a time interval preset to the internal selector.
        /// </summary>
        /// <param name="displayValue">The text label for the interval option that will be displayed.</param>
        /// <param name="dateTimeIntervalPreset">The backing object which contains the underlying begin/end time information,</param>
        public void AddPreset(string displayValue, IDateTimeIntervalPreset dateTimeIntervalPreset)
            => this._intervalPresets.Add(new GarraTix.LookUpEditItem(dateTimeIntervalPreset, displayValue));

        /// <summary>
        /// Gets the minimum size of the layout root.
        /// </summary>
        public Size MinSize => this.layoutControl_Main.Root.MinSize;

        /// <summary>
        /// Gets the maximum size, limited to the current height of the layout control.
        /// </summary>
        public Size MaxSize => new Size(this.MaximumSize.Width, this.layoutControl_Main.Size.Height);

        /// <summary>
        /// Gets whether a caption is shown for this control in a layout.
        /// </summary>
        public bool IsCaptionVisible
        {
            get => false;
        }

        /// <summary>
        /// Raised when the layout within the control has changed.
        /// </summary>
        public event System.EventHandler Changed {
            add => this.layoutControl_Main.Changed += value;
            remove => this.layoutControl_Main.Changed -= value;
        }

        /// <summary>
        /// Gets the settings applied to both date selectors.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [DevExpress.Utils.Design.SmartTagSearchNestedProperties]
        [DevExpress.XtraEditors.DXCategory("Properties")]
        public RepositoryItemDateEdit PropertiesDate => this.repositoryItemDateEdit1;

        /// <summary>
        /// Gets the settings applied to both time selectors.
        /// </summary>
        [DevExpress.XtraEditors.DXCategory("Properties")]
        [DevExpress.Utils.Design.SmartTagSearchNestedProperties]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItemTimeEdit PropertiesTime => this.repositoryItemTimeEdit1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the child controls and sets their initial states.
        /// </summary>
        private void InitializeComponent() {
            this.layoutControl_Main = new DevExpress.XtraLayout.LayoutControl();
            this.timeEdit_EndTime = new CustomTimeEdit();
            this.timeEdit_StartTime = new CustomTimeEdit();
            this.dateEdit_EndDate = new CustomDateEdit();
            this.dateEdit_StartDate = new CustomDateEdit();
            this.lookUpEdit_IntervalPreset = new DevExpress.XtraEditors.LookUpEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem_IntervalPreset = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup_DateTime = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem_EndDate = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem_StartDate = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem_EndTime = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem_StartTime = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem_DateTime = new DevExpress.XtraLayout.SplitterItem();

            ((System.ComponentModel.ISupportInitialize)(this.layoutControl_Main)).BeginInit();
            this.layoutControl_Main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeEdit_EndTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeEdit_StartTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_EndDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_EndDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_StartDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_StartDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_IntervalPreset.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_IntervalPreset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup_DateTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_EndDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_StartDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_EndTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_StartTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem_DateTime)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl_Main
            // 
            this.layoutControl_Main.AllowCustomization = false;
            this.layoutControl_Main.AutoSize = true;
            this.layoutControl_Main.Controls.Add(this.timeEdit_EndTime);
            this.layoutControl_Main.Controls.Add(this.timeEdit_StartTime);
            this.layoutControl_Main.Controls.Add(this.dateEdit_EndDate);
            this.layoutControl_Main.Controls.Add(this.dateEdit_StartDate);
            this.layoutControl_Main.Controls.Add(this.lookUpEdit_IntervalPreset);
            this.layoutControl_Main.Dock = System.Windows.Forms.DockStyle.Top;
            this.layoutControl_Main.Location = new System.Drawing.Point(0, 0);
            this.layoutControl_Main.Name = "layoutControl_Main";
            this.layoutControl_Main.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(835, 311, 250, 350);
            this.layoutControl_Main.Root = this.layoutControlGroup1;
            this.layoutControl_Main.Size = new System.Drawing.Size(271, 96);
            this.layoutControl_Main.TabIndex = 9;
            this.layoutControl_Main.Text = "layoutControl1";
            // 
            // timeEdit_EndTime
            // 
            this.timeEdit_EndTime.EditValue = new System.DateTime(2019, 1, 1, 0, 0, 0, 0);
            this.timeEdit_EndTime.Location = new System.Drawing.Point(167, 71);
            this.timeEdit_EndTime.Name = "timeEdit_EndTime";
            this.timeEdit_EndTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.timeEdit_EndTime.Size = new System.Drawing.Size(99, 20);
            this.timeEdit_EndTime.StyleController = this.layoutControl_Main;
            this.timeEdit_EndTime.TabIndex = 8;
            // 
            // timeEdit_StartTime
            // 
            this.timeEdit_StartTime.EditValue = new System.DateTime(2019, 1, 1, 0, 0, 0, 0);
            this.timeEdit_StartTime.Location = new System.Drawing.Point(167, 47);
            this.timeEdit_StartTime.Name = "timeEdit_StartTime";
            this.timeEdit_StartTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.timeEdit_StartTime.Size = new System.Drawing.Size(99, 20);
            this.timeEdit_StartTime.StyleController = this.layoutControl_Main;
            this.timeEdit_StartTime.TabIndex = 7;
            // 
            // dateEdit_EndDate
            // 
            this.dateEdit_EndDate.EditValue = new System.DateTime(2010, 12, 31, 13, 0, 0, 0);
            this.dateEdit_EndDate.Location = new System.Drawing.Point(36, 71);
            this.dateEdit_EndDate.Name = "dateEdit_EndDate";
            this.dateEdit_EndDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEdit_EndDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEdit_EndDate.Size = new System.Drawing.Size(122, 20);
            this.dateEdit_EndDate.StyleController = this.layoutControl_Main;
            this.dateEdit_EndDate.TabIndex = 2;
            this.dateEdit_EndDate.DateTimeChanged += new System.EventHandler(this.FixDateFrom);
            // 
            // dateEdit_StartDate
            // 
            this.dateEdit_StartDate.EditValue = new System.DateTime(2000, 1, 1, 13, 0, 0, 0);
            this.dateEdit_StartDate.Location = new System.Drawing.Point(36, 47);
            this.dateEdit_StartDate.Name = "dateEdit_StartDate";
            this.dateEdit_StartDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEdit_StartDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEdit_StartDate.Size = new System.Drawing.Size(122, 20);
            this.dateEdit_StartDate.StyleController = this.layoutControl_Main;
            this.dateEdit_StartDate.TabIndex = 2;
            this.dateEdit_StartDate.DateTimeChanged += new System.EventHandler(this.FixDateTo);
            // 
            // lookUpEdit_IntervalPreset
            // 
            this.lookUpEdit_IntervalPreset.Location = new System.Drawing.Point(47, 2);
            this.lookUpEdit_IntervalPreset.Name = "lookUpEdit_IntervalPreset";
            this.lookUpEdit_IntervalPreset.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.lookUpEdit_IntervalPreset.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEdit_IntervalPreset.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("field_display", "Display")});
            this.lookUpEdit_IntervalPreset.Properties.DisplayMember = "field_display";
            this.lookUpEdit_IntervalPreset.Properties.ShowFooter = false;
            this.lookUpEdit_IntervalPreset.Properties.ShowHeader = false;
            this.lookUpEdit_IntervalPreset.Properties.ShowLines = false;
            this.lookUpEdit_IntervalPreset.Properties.ValueMember = "field_value";
            this.lookUpEdit_IntervalPreset.Size = new System.Drawing.Size(224, 20);
            this.lookUpEdit_IntervalPreset.StyleController = this.layoutControl_Main;
            this.lookUpEdit_IntervalPreset.TabIndex = 6;
            this.lookUpEdit_IntervalPreset.EditValueChanged += new System.EventHandler(this.ApplyPreset);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.layoutControlItem_IntervalPreset, this.layoutControlGroup_DateTime });
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(271, 96);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem_IntervalPreset
            // 
            this.layoutControlItem_IntervalPreset.Control = this.lookUpEdit_IntervalPreset;
            this.layoutControlItem_IntervalPreset.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem_IntervalPreset.Name = "layoutControlItem_IntervalPreset";
            this.layoutControlItem_IntervalPreset.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 2, 2);
            this.layoutControlItem_IntervalPreset.Size = new System.Drawing.Size(271, 24);
            this.layoutControlItem_IntervalPreset.Text = "Preset:";
            this.layoutControlItem_IntervalPreset.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem_IntervalPreset.TextSize = new System.Drawing.Size(42, 13);
            this.layoutControlItem_IntervalPreset.TextToControlDistance = 5;
            // 
            // layoutControlGroup_DateTime
            // 
            this.layoutControlGroup_DateTime.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.layoutControlItem_EndDate, this.layoutControlItem_StartDate, this.layoutControlItem_EndTime, this.layoutControlItem_StartTime, this.splitterItem_DateTime });
            this.layoutControlGroup_DateTime.Location = new System.Drawing.Point(0, 24);
            this.layoutControlGroup_DateTime.Name = "layoutControlGroup2";
            this.layoutControlGroup_DateTime.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AlignLocal;
            this.layoutControlGroup_DateTime.Padding = new DevExpress.XtraLayout.Utils.Padding(2);
            this.layoutControlGroup_DateTime.Size = new System.Drawing.Size(271, 72);
            this.layoutControlGroup_DateTime.Spacing = new DevExpress.XtraLayout.Utils.Padding(0);
            this.layoutControlGroup_DateTime.Text = "Interval:";
            // 
            // layoutControlItem_EndDate
            // 
            this.layoutControlItem_EndDate.Control = this.dateEdit_EndDate;
            this.layoutControlItem_EndDate.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem_EndDate.Name = "layoutControlItem_EndDate";
            this.layoutControlItem_EndDate.Size = new System.Drawing.Size(157, 24);
            this.layoutControlItem_EndDate.Text = "End:";
            this.layoutControlItem_EndDate.TextSize = new System.Drawing.Size(28, 13);
            // 
            // layoutControlItem_StartDate
            // 
            this.layoutControlItem_StartDate.Control = this.dateEdit_StartDate;
            this.layoutControlItem_StartDate.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem_StartDate.Name = "layoutControlItem_StartDate";
            this.layoutControlItem_StartDate.Size = new System.Drawing.Size(157, 24);
            this.layoutControlItem_StartDate.Text = "Start:";
            this.layoutControlItem_StartDate.TextSize = new System.Drawing.Size(28, 13);
            // 
            // layoutControlItem_EndTime
            // 
            this.layoutControlItem_EndTime.Control = this.timeEdit_StartTime;
            this.layoutControlItem_EndTime.Location = new System.Drawing.Point(162, 0);
            this.layoutControlItem_EndTime.Name = "layoutControlItem_EndTime";
            this.layoutControlItem_EndTime.Size = new System.Drawing.Size(103, 24);
            this.layoutControlItem_EndTime.Text = "layoutControlItem5";
            this.layoutControlItem_EndTime.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem_EndTime.TextVisible = false;
            // 
            // layoutControlItem_StartTime
            // 
            this.layoutControlItem_StartTime.Control = this.timeEdit_EndTime;
            this.layoutControlItem_StartTime.Location = new System.Drawing.Point(162, 24);
            this.layoutControlItem_StartTime.Name = "layoutControlItem_StartTime";
            this.layoutControlItem_StartTime.Size = new System.Drawing.Size(103, 24);
            this.layoutControlItem_StartTime.Text = "layoutControlItem6";
            this.layoutControlItem_StartTime.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem_StartTime.TextVisible = false;
            // 
            // splitterItem_DateTime
            // 
            this.splitterItem_DateTime.AllowHotTrack = true;
            this.splitterItem_DateTime.Location = new System.Drawing.Point(155, 0);
            this.splitterItem_DateTime.Name = "splitterItem_DateTime";
            this.splitterItem_DateTime.Size = new System.Drawing.Size(5, 48);
            // 
            // DateTimeIntervalSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl_Main);
            this.Name = "DateTimeIntervalSelector";
            this.Size = new System.Drawing.Size(271, 182);
            this.Load += new System.EventHandler(this.CheckTimeValues);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl_Main)).EndInit();
            this.layoutControl_Main.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.timeEdit_EndTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeEdit_StartTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_EndDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_EndDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_StartDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit_StartDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_IntervalPreset.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_IntervalPreset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup_DateTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_EndDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_StartDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_EndTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_StartTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem_DateTime)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// A time editor that reports its best size as its minimum layout size.
        /// </summary>
        protected class CustomTimeEdit : DevExpress.XtraEditors.TimeEdit, DevExpress.Utils.Controls.IXtraResizableControl
        {
            Size DevExpress.Utils.Controls.IXtraResizableControl.MinSize => this.CalcBestSize();
        }

        /// <summary>
        /// A date editor that reports its best size as its minimum layout size.
        /// </summary>
        protected class CustomDateEdit : DevExpress.XtraEditors.DateEdit, DevExpress.Utils.Controls.IXtraResizableControl
        {
            Size DevExpress.Utils.Controls.IXtraResizableControl.MinSize => this.CalcBestSize();
        }
    }
}
