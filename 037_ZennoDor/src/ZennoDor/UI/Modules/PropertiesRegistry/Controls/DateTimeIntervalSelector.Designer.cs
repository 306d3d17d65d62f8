namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    using DevExpress.XtraEditors;

    partial class DateTimeIntervalSelector
	{
		private System.ComponentModel.IContainer components = null;

		private DevExpress.XtraLayout.LayoutControl _layoutControl;
		private LookUpEdit _presetList;

		private DevExpress.XtraLayout.LayoutControlGroup _rootLayoutGroup;
		private DevExpress.XtraLayout.LayoutControlItem _presetSelectorLayoutItem;
		private DevExpress.XtraLayout.LayoutControlItem _timeToLayoutItem;
		private DevExpress.XtraLayout.LayoutControlItem _timeFromLayoutItem;
		private DevExpress.XtraLayout.LayoutControlItem _dateToLayoutItem;
		private DevExpress.XtraLayout.LayoutControlItem _dateFromLayoutItem;
		private DevExpress.XtraLayout.LayoutControlGroup _dateTimeLayoutGroup;
		private DevExpress.XtraLayout.SplitterItem _timeLayoutSplitter;
		private CustomDateEdit _customDateFrom;
		private CustomDateEdit _customDateTo;
		private CustomTimeEdit _customTimeTo;
		private CustomTimeEdit _customTimeFrom;

		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[DevExpress.Utils.Design.SmartTagSearchNestedProperties]
		[DevExpress.XtraEditors.DXCategory("Properties")]
		public DevExpress.XtraEditors.Repository.RepositoryItemDateEdit PropertiesDate { get; } = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();

		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[DevExpress.Utils.Design.SmartTagSearchNestedProperties]
		[DevExpress.XtraEditors.DXCategory("Properties")]
		public DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit PropertiesTime { get; } = new DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit();

		public System.Drawing.Size MinSize => _rootLayoutGroup.MinSize + new System.Drawing.Size(3,0);
		public System.Drawing.Size MaxSize => new System.Drawing.Size(MaximumSize.Width, _layoutControl.Size.Height);
		public bool IsCaptionVisible => false;

		public event System.EventHandler Changed
		{
			add { _layoutControl.Changed += value; }
			remove { _layoutControl.Changed -= value; }
		}

		private void InitializeComponent()
		{
			_layoutControl = new DevExpress.XtraLayout.LayoutControl();
			_customTimeTo = new CustomTimeEdit();
			_customTimeFrom = new CustomTimeEdit();
			_customDateTo = new CustomDateEdit();
			_customDateFrom = new CustomDateEdit();
			_presetList = new DevExpress.XtraEditors.LookUpEdit();
			_rootLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			_presetSelectorLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			_dateTimeLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			_dateFromLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			_dateToLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			_timeFromLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			_timeToLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			_timeLayoutSplitter = new DevExpress.XtraLayout.SplitterItem();
			((System.ComponentModel.ISupportInitialize)(_layoutControl)).BeginInit();
			_layoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(_customTimeTo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(_customTimeFrom.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(_customDateTo.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(_customDateTo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(_customDateFrom.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(_customDateFrom.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(_presetList.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(_rootLayoutGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(_presetSelectorLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(_dateTimeLayoutGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(_dateFromLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(_dateToLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(_timeFromLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(_timeToLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(_timeLayoutSplitter)).BeginInit();
			this.SuspendLayout();
			// 
			// _layoutControl
			// 
			_layoutControl.AllowCustomization = false;
			_layoutControl.AutoSize = true;
			_layoutControl.Controls.Add(_customTimeTo);
			_layoutControl.Controls.Add(_customTimeFrom);
			_layoutControl.Controls.Add(_customDateTo);
			_layoutControl.Controls.Add(_customDateFrom);
			_layoutControl.Controls.Add(_presetList);
			_layoutControl.Dock = System.Windows.Forms.DockStyle.Top;
			_layoutControl.Location = new System.Drawing.Point(0, 0);
			_layoutControl.Margin = new System.Windows.Forms.Padding(0);
			_layoutControl.Name = "_layoutControl";
			_layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(835, 311, 250, 350);
			_layoutControl.Root = _rootLayoutGroup;
			_layoutControl.Size = new System.Drawing.Size(271, 99);
			_layoutControl.TabIndex = 9;
			_layoutControl.Text = "_layoutControl";
			// 
			// _customTimeTo
			// 
			_customTimeTo.EditValue = new System.DateTime(2017, 6, 21, 0, 0, 0, 0);
			_customTimeTo.Location = new System.Drawing.Point(171, 74);
			_customTimeTo.Name = "_customTimeTo";
			_customTimeTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			_customTimeTo.Size = new System.Drawing.Size(95, 20);
			_customTimeTo.StyleController = _layoutControl;
			_customTimeTo.TabIndex = 8;
			_customTimeTo.EditValueChanged += CustomDateTo_EditValueChanged;
			// 
			// _customTimeFrom
			// 
			_customTimeFrom.EditValue = new System.DateTime(2017, 6, 21, 0, 0, 0, 0);
			_customTimeFrom.Location = new System.Drawing.Point(171, 50);
			_customTimeFrom.Name = "_customTimeFrom";
			_customTimeFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			_customTimeFrom.Size = new System.Drawing.Size(95, 20);
			_customTimeFrom.StyleController = _layoutControl;
			_customTimeFrom.TabIndex = 7;
			_customTimeFrom.EditValueChanged += CustomDateFrom_EditValueChanged;
			// 
			// _customDateTo
			// 
			_customDateTo.EditValue = new System.DateTime(2010, 12, 31, 13, 0, 0, 0);
			_customDateTo.Location = new System.Drawing.Point(45, 74);
			_customDateTo.Name = "_customDateTo";
			_customDateTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			_customDateTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			_customDateTo.Size = new System.Drawing.Size(112, 20);
			_customDateTo.StyleController = _layoutControl;
			_customDateTo.TabIndex = 2;
			_customDateTo.EditValueChanged += CustomDateTo_EditValueChanged;
			// 
			// _customDateFrom
			// 
			_customDateFrom.EditValue = new System.DateTime(2000, 1, 1, 13, 0, 0, 0);
			_customDateFrom.Location = new System.Drawing.Point(45, 50);
			_customDateFrom.Name = "_customDateFrom";
			_customDateFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			_customDateFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			_customDateFrom.Size = new System.Drawing.Size(112, 20);
			_customDateFrom.StyleController = _layoutControl;
			_customDateFrom.TabIndex = 2;
			_customDateFrom.EditValueChanged += CustomDateFrom_EditValueChanged;
			// 
			// _presetList
			// 
			_presetList.Location = new System.Drawing.Point(47, 2);
			_presetList.Name = "_presetList";
			_presetList.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			_presetList.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			_presetList.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayValue", "Создание шаблонов")}) ;
			_presetList.Properties.DisplayMember = "DisplayValue";
			_presetList.Properties.ShowFooter = false;
			_presetList.Properties.ShowHeader = false;
			_presetList.Properties.ShowLines = false;
			_presetList.Properties.ValueMember = "Tag";
			_presetList.Size = new System.Drawing.Size(224, 20);
			_presetList.StyleController = _layoutControl;
			_presetList.TabIndex = 6;
			_presetList.EditValueChanged += PresetChanged;
			// 
			// _rootLayoutGroup
			// 
			_rootLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			_rootLayoutGroup.GroupBordersVisible = false;
			_rootLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			_presetSelectorLayoutItem,
			_dateTimeLayoutGroup});
			_rootLayoutGroup.Name = "Root";
			_rootLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0);
			_rootLayoutGroup.Size = new System.Drawing.Size(271, 99);
			_rootLayoutGroup.TextVisible = false;
			// 
			// _presetSelectorLayoutItem
			// 
			_presetSelectorLayoutItem.Control = _presetList;
			_presetSelectorLayoutItem.Location = new System.Drawing.Point(0, 0);
			_presetSelectorLayoutItem.Name = "_presetSelectorLayoutItem";
			_presetSelectorLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 2, 2);
			_presetSelectorLayoutItem.Size = new System.Drawing.Size(271, 24);
			_presetSelectorLayoutItem.Text = "Выбор:";
			_presetSelectorLayoutItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
			_presetSelectorLayoutItem.TextSize = new System.Drawing.Size(42, 13);
			_presetSelectorLayoutItem.TextToControlDistance = 5;
			// 
			// _dateTimeLayoutGroup
			// 
			_dateTimeLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			_dateToLayoutItem,
			_dateFromLayoutItem,
			_timeFromLayoutItem,
			_timeToLayoutItem,
			_timeLayoutSplitter});
			_dateTimeLayoutGroup.Location = new System.Drawing.Point(0, 24);
			_dateTimeLayoutGroup.Name = "ControlsLayoutGroup";
			_dateTimeLayoutGroup.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AlignLocal;
			_dateTimeLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(2);
			_dateTimeLayoutGroup.Size = new System.Drawing.Size(271, 75);
			_dateTimeLayoutGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0);
			_dateTimeLayoutGroup.Text = "Интервал:";
			// 
			// _dateFromLayoutItem
			// 
			_dateFromLayoutItem.Control = _customDateFrom;
			_dateFromLayoutItem.Location = new System.Drawing.Point(0, 0);
			_dateFromLayoutItem.Name = "_timeFromLayoutItem";
			_dateFromLayoutItem.Size = new System.Drawing.Size(156, 24);
			_dateFromLayoutItem.Text = "От:";
			_dateFromLayoutItem.TextSize = new System.Drawing.Size(28, 13);
			// 
			// _dateToLayoutItem
			// 
			_dateToLayoutItem.Control = _customDateTo;
			_dateToLayoutItem.Location = new System.Drawing.Point(0, 24);
			_dateToLayoutItem.Name = "_dateFromLayoutItem";
			_dateToLayoutItem.Size = new System.Drawing.Size(156, 24);
			_dateToLayoutItem.Text = "По:";
			_dateToLayoutItem.TextSize = new System.Drawing.Size(28, 13);
			// 
			// _timeFromLayoutItem
			// 
			_timeFromLayoutItem.Control = _customTimeFrom;
			_timeFromLayoutItem.Location = new System.Drawing.Point(166, 0);
			_timeFromLayoutItem.Name = "_timeToLayoutItem";
			_timeFromLayoutItem.Size = new System.Drawing.Size(99, 24);
			_timeFromLayoutItem.Text = "Время:";
			_timeFromLayoutItem.TextSize = new System.Drawing.Size(0, 0);
			_timeFromLayoutItem.TextVisible = false;
			// 
			// _timeToLayoutItem
			// 
			_timeToLayoutItem.Control = _customTimeTo;
			_timeToLayoutItem.Location = new System.Drawing.Point(166, 24);
			_timeToLayoutItem.Name = "_timeFromLayoutItem";
			_timeToLayoutItem.Size = new System.Drawing.Size(99, 24);
			_timeToLayoutItem.Text = "Время:";
			_timeToLayoutItem.TextSize = new System.Drawing.Size(0, 0);
			_timeToLayoutItem.TextVisible = false;
			// 
			// _timeLayoutSplitter
			// 
			_timeLayoutSplitter.AllowHotTrack = true;
			_timeLayoutSplitter.Location = new System.Drawing.Point(156, 0);
			_timeLayoutSplitter.Name = "timeLayoutSplitter";
			_timeLayoutSplitter.Size = new System.Drawing.Size(10, 48);
			// 
			// DateTimeIntervalSelector
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(_layoutControl);
			this.Name = "DateTimeIntervalSelector";
			this.Size = new System.Drawing.Size(271, 182);
			this.Load += new System.EventHandler(this.DateTimeIntervalSelector_Load);
			((System.ComponentModel.ISupportInitialize)(_layoutControl)).EndInit();
			_layoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(_customTimeTo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(_customTimeFrom.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(_customDateTo.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(_customDateTo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(_customDateFrom.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(_customDateFrom.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(_presetList.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(_rootLayoutGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(_presetSelectorLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(_dateTimeLayoutGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(_dateFromLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(_dateToLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(_timeFromLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(_timeToLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(_timeLayoutSplitter)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Расширенная версия <see cref="DevExpress.XtraEditors.DateEdit"/>, минимальный размер которой равен оптимальному.
		/// </summary>
		protected class CustomDateEdit : DateEdit, DevExpress.Utils.Controls.IXtraResizableControl
		{
			System.Drawing.Size DevExpress.Utils.Controls.IXtraResizableControl.MinSize
			{
				get
				{
					return CalcBestSize();
				}
			}
		}

		/// <summary>
		/// Расширенная версия <see cref="DevExpress.XtraEditors.TimeEdit"/>, минимальный размер которой равен оптимальному.
		/// </summary>
		protected class CustomTimeEdit : TimeEdit, DevExpress.Utils.Controls.IXtraResizableControl
		{
			System.Drawing.Size DevExpress.Utils.Controls.IXtraResizableControl.MinSize
			{
				get
				{
					return CalcBestSize();
				}
			}
		}
	}
}
