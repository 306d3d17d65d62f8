/*
 * A dialog for recording an inspection. The user picks a wall-clock date and time in a given time
 * zone, a name and a comment, and gets a grid of device parameters with their computed values and
 * an editable new value for each. On load, and again whenever the date or time changes, a
 * caller-supplied function fetches mileages on a background task. A UI-thread continuation then
 * rebuilds the bound list, keeping only parameters that have an initial value. OK stays enabled
 * only while every row passes CanClose. After the dialog closes, the caller reads
 * InspectionDateTime (in UTC), PrmMileages and Corrections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarraTix;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;

namespace ZennoDor.Modules.TechControl
{
	public class InspectionForm : XtraForm
	{
		#region Fields

		private readonly TimeZoneInfo timeZone;
		private readonly Func<DateTime, CancellationToken, PrmMileage[]> getPrmMileagesFunc;
		private readonly Dictionary<string, double> initialValues;
		private readonly DevPrmInfo[] devPrmInfos;
		private readonly BindingList<ParameterValue> parameters = new BindingList<ParameterValue>();
		private CancellationTokenSource cts;

		private IContainer components;
		private MemoEdit memoEditComment;
		private LayoutControl layoutControl1;
		private LayoutControlGroup layoutControlGroup1;
		private LayoutControlItem layoutControlItemComment;
		private SimpleButton simpleButton1;
		private SimpleButton simpleButton2;
		private LayoutControlItem layoutControlItemOk;
		private LayoutControlItem layoutControlItemCancel;
		private EmptySpaceItem emptySpaceItemButtons;
		private TimeEdit timeEdit;
		private DateEdit dateEdit;
		private LayoutControlItem layoutControlItemDate;
		private LayoutControlItem layoutControlItemTime;
		private EmptySpaceItem emptySpaceItemPeriod;
		private SimpleLabelItem simpleLabelItemPeriod;
		private GridControl gridControl;
		private GridView gridView1;
		private GridColumn colDeviceParameter;
		private GridColumn colValue;
		private RepositoryItemSpinEdit spinEdit1;
		private LayoutControlItem layoutControlItem13;
		private RepositoryItemButtonEdit repositoryItemButtonEditValue;
		private GridColumn colCustomValue;
		private TextEdit textEditOmName;
		private LayoutControlItem layoutControlItemName;
		private MemoEdit memoEditObjects;
		private LayoutControlItem layoutControlItemObjects;
		
		[Translatable]
		public string NoDataStr = "Нет данных";

		#endregion *Fields*

		#region Constructor

		/// <summary>
		/// Calling this constructor is a compile error because of the attribute. It runs only
		/// InitializeComponent, so the time zone, the initial values and the fetch function stay
		/// null.
		/// </summary>
		[Obsolete("Use constructor with parameters", true)]
		public InspectionForm()
		{
			InitializeComponent();
		}

		public InspectionForm(TimeZoneInfo timeZone, Dictionary<string, double> initialValues, DevPrmInfo[] devPrmInfos, string[] inspectionObjects, Func<DateTime, CancellationToken, PrmMileage[]> getPrmMileagesFunc)
		{
			InitializeComponent();
			this.timeZone = timeZone;
			this.initialValues = initialValues;
			this.devPrmInfos = devPrmInfos;
			this.getPrmMileagesFunc = getPrmMileagesFunc;

			// Limits new values to zero or more, so a user cannot enter a negative correction
			// target.
			spinEdit1.MaxValue = decimal.MaxValue;
			spinEdit1.MinValue = 0;

			// заполнить
			memoEditObjects.Text = inspectionObjects != null && inspectionObjects.Any()
				? inspectionObjects.Aggregate((a, e) => a + ", " + e)
				: null;
			
			// With no initial values no rows can ever be produced, so the grid is disabled. A null
			// dictionary would throw here.
			layoutControlItem13.Enabled = initialValues.Any();
		}

		private void InspectionForm_Load(object sender, EventArgs e)
		{
			// Converts the machine's current time into the dialog's time zone, so the editors
			// start at "now" as seen in that zone.
			var t = TimeZoneInfo.ConvertTime(DateTime.Now, timeZone);
			dateEdit.EditValue = t.Date;
			timeEdit.EditValue = t;

			if (initialValues.Any())
			{
				LoadDataToGrid();
				// Subscribes only after the editors have been given their initial values, so
				// setting them does not start a second load.
				dateEdit.EditValueChanged += PeriodChanged;
				timeEdit.EditValueChanged += PeriodChanged;
			}
			
			gridControl.DataSource = parameters;

			layoutControl1.ActiveControl = simpleButton2;
		}

		private void LoadDataToGrid()
		{
			// сброс
			simpleButton2.Enabled = false;
			// OK is disabled until the new fetch completes and CanClose is checked again.
			gridView1.ClearSelection();

			if (cts != null)
			{
				// Cancels the previous fetch, so its continuation does not overwrite the rows for
				// the newly chosen time.
				cts.Cancel();
			}
			cts = new CancellationTokenSource();
			var ct = cts.Token;

			// The fetch runs on the thread pool, and the continuation is scheduled on the UI
			// context so it can touch the binding list and the button.
			var t = Task.Factory.StartNew(() => this.getPrmMileagesFunc(this.InspectionDateTime, ct), ct)
				.ContinueWith(t1 =>
					{
						// Because of OnlyOnRanToCompletion this runs only after a successful
						// fetch. A faulted or cancelled fetch leaves the old rows in place and OK
						// disabled.
						var prmMileages = t1.Result;

						parameters.Clear();
						if (prmMileages != null)
						{
							foreach (var prmMileage in prmMileages)
							{
								double value;
								// Drops mileages whose parameter has no initial value, so every
								// row has an offset to add.
								if (initialValues.TryGetValue(prmMileage.DeviceParameterName, out value))
								{
									parameters.Add(new ParameterValue(prmMileage, this.InspectionDateTime, value));
								}
							}
						}
						simpleButton2.Enabled = this.CanClose();
					}, ct, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());
		}

		public DateTime InspectionDateTime
		{
			get
			{
				// Seconds are discarded: a time of 14:37:50 gives 14:37 on the chosen date.
				var t = dateEdit.DateTime.AddHours(timeEdit.Time.Hour).AddMinutes(timeEdit.Time.Minute);
				// The value is treated as wall-clock time in the dialog's zone. With a zone at
				// UTC+3, 14:37 becomes 11:37 UTC.
				return TimeZoneInfo.ConvertTimeToUtc(new DateTime(t.Ticks, DateTimeKind.Unspecified), this.timeZone);
			}
		}

		public string InspectionName { get { return textEditOmName.Text; } }

		public string Comment { get { return memoEditComment.Text; } }

		public PrmMileage[] PrmMileages
		{
			get { return this.parameters.Select(_ => _.ToPrmMileage()).ToArray(); }
		}

		public Dictionary<string, double> Corrections
		{
			get
			{
				// Keyed by parameter name, so two rows with the same name would make ToDictionary
				// throw.
				return this.parameters
					.ToDictionary(_ => _.Name, _ => _.Correction);
			}
		}

		#endregion *Constructor*

		#region Grid

		// описанние
		private void View1_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
		{
			if (e.Column == colDeviceParameter)
			{
				var dp = (string)e.Value;

				// Replaces the raw parameter name with its caption and, when present, its unit.
				// Unknown names keep the default text.
				var pi = this.devPrmInfos.FirstOrDefault(_ => _.name == dp);
				if (pi == null)
				{
					return;
				}
				string text = ((DevPrmsGroupInfo)pi).caption;
				if (!String.IsNullOrEmpty(pi.unit))
				{
					text = text + ", " + pi.unit;
				}
				e.DisplayText = text;
			}
			else if (e.Column == colValue)
			{
				// A row without a fetched mileage has a null Value and shows the placeholder text.
				if (e.Value == null)
				{
					e.DisplayText = NoDataStr;
					return;
				}
				// ListSourceRowIndex indexes the bound list directly, so it stays correct under
				// sorting.
				var deviceParameter = parameters[e.ListSourceRowIndex].Name;

				var pi = this.devPrmInfos.FirstOrDefault(_ => _.name == deviceParameter);
				if (pi != null && pi.format != null)
				{
					e.DisplayText = Microsoft.VisualBasic.Strings.Format(e.Value, pi.format);
				}
			}
		}

		private void View1_RowCellStyle(object sender, RowCellStyleEventArgs e)
		{
			if (e.Column != colDeviceParameter)
			{
				return;
			}
			var dp = (string)e.CellValue;

			var pi = this.devPrmInfos.FirstOrDefault(_ => _.name == dp);
			if (pi == null)
			{
				return;
			}

			// Required parameters are drawn bold and designer ones italic. A parameter that is
			// both gets both styles.
			var fs = FontStyle.Regular;
			if (pi.required)
			{
				fs |= FontStyle.Bold;
			}
			if (pi.byDesigner)
			{
				fs |= FontStyle.Italic;
			}
			e.Appearance.Font = new Font(e.Appearance.GetFont(), fs);
		}

		#endregion *Grid*

		#region Events

		private void ParameterValueView_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			simpleButton2.Enabled = this.CanClose();
		}

		private void PeriodChanged(Object sender, EventArgs e)
		{
			LoadDataToGrid();
		}

		private void InspectionForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Null when the form closes before any load has started.
			if (cts == null)
			{
				return;
			}
			cts.Cancel();
			cts.Dispose();
		}

		#endregion *Events*

		#region Support for closing

		private bool CanClose()
		{
			// A row passes if it has a computed value or a new value of zero or more. A null new
			// value compares as false. An empty list passes.
			return parameters.All(_ => _.Value.HasValue || _.CustomValue >= 0);
		}

		#endregion

		#region Designer

		private void InitializeComponent()
		{
			this.memoEditComment = new MemoEdit();
			this.layoutControl1 = new LayoutControl();
			this.memoEditObjects = new MemoEdit();
			this.textEditOmName = new TextEdit();
			this.gridControl = new GridControl();
			this.gridView1 = new GridView();
			this.colDeviceParameter = new GridColumn();
			this.colValue = new GridColumn();
			this.repositoryItemButtonEditValue = new RepositoryItemButtonEdit();
			this.colCustomValue = new GridColumn();
			this.spinEdit1 = new RepositoryItemSpinEdit();
			this.timeEdit = new TimeEdit();
			this.dateEdit = new DateEdit();
			this.simpleButton1 = new SimpleButton();
			this.simpleButton2 = new SimpleButton();
			this.layoutControlGroup1 = new LayoutControlGroup();
			this.layoutControlItemComment = new LayoutControlItem();
			this.layoutControlItemOk = new LayoutControlItem();
			this.layoutControlItemCancel = new LayoutControlItem();
			this.emptySpaceItemButtons = new EmptySpaceItem();
			this.layoutControlItemDate = new LayoutControlItem();
			this.layoutControlItemTime = new LayoutControlItem();
			this.emptySpaceItemPeriod = new EmptySpaceItem();
			this.simpleLabelItemPeriod = new SimpleLabelItem();
			this.layoutControlItem13 = new LayoutControlItem();
			this.layoutControlItemName = new LayoutControlItem();
			this.layoutControlItemObjects = new LayoutControlItem();
			((ISupportInitialize)(this.memoEditComment.Properties)).BeginInit();
			((ISupportInitialize)(this.layoutControl1)).BeginInit();
			this.layoutControl1.SuspendLayout();
			((ISupportInitialize)(this.memoEditObjects.Properties)).BeginInit();
			((ISupportInitialize)(this.textEditOmName.Properties)).BeginInit();
			((ISupportInitialize)(this.gridControl)).BeginInit();
			((ISupportInitialize)(this.gridView1)).BeginInit();
			((ISupportInitialize)(this.repositoryItemButtonEditValue)).BeginInit();
			((ISupportInitialize)(this.spinEdit1)).BeginInit();
			((ISupportInitialize)(this.timeEdit.Properties)).BeginInit();
			((ISupportInitialize)(this.dateEdit.Properties.CalendarTimeProperties)).BeginInit();
			((ISupportInitialize)(this.dateEdit.Properties)).BeginInit();
			((ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((ISupportInitialize)(this.layoutControlItemComment)).BeginInit();
			((ISupportInitialize)(this.layoutControlItemOk)).BeginInit();
			((ISupportInitialize)(this.layoutControlItemCancel)).BeginInit();
			((ISupportInitialize)(this.emptySpaceItemButtons)).BeginInit();
			((ISupportInitialize)(this.layoutControlItemDate)).BeginInit();
			((ISupportInitialize)(this.layoutControlItemTime)).BeginInit();
			((ISupportInitialize)(this.emptySpaceItemPeriod)).BeginInit();
			((ISupportInitialize)(this.simpleLabelItemPeriod)).BeginInit();
			((ISupportInitialize)(this.layoutControlItem13)).BeginInit();
			((ISupportInitialize)(this.layoutControlItemName)).BeginInit();
			((ISupportInitialize)(this.layoutControlItemObjects)).BeginInit();
			this.SuspendLayout();
			// 
			// memoEditComment
			// 
			this.memoEditComment.Location = new Point(2, 170);
			this.memoEditComment.Name = "memoEditComment";
			this.memoEditComment.Size = new Size(355, 52);
			this.memoEditComment.StyleController = this.layoutControl1;
			this.memoEditComment.TabIndex = 0;
			// 
			// layoutControl1
			// 
			this.layoutControl1.AllowCustomization = false;
			this.layoutControl1.Controls.Add(this.memoEditObjects);
			this.layoutControl1.Controls.Add(this.textEditOmName);
			this.layoutControl1.Controls.Add(this.gridControl);
			this.layoutControl1.Controls.Add(this.timeEdit);
			this.layoutControl1.Controls.Add(this.dateEdit);
			this.layoutControl1.Controls.Add(this.simpleButton1);
			this.layoutControl1.Controls.Add(this.simpleButton2);
			this.layoutControl1.Controls.Add(this.memoEditComment);
			this.layoutControl1.Dock = DockStyle.Fill;
			this.layoutControl1.Location = new Point(0, 0);
			this.layoutControl1.Name = "layoutControl1";
			this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(186, 354, 250, 350);
			this.layoutControl1.Root = this.layoutControlGroup1;
			this.layoutControl1.Size = new Size(359, 479);
			this.layoutControl1.TabIndex = 1;
			// 
			// memoEditObjects
			// 
			this.memoEditObjects.Location = new Point(2, 99);
			this.memoEditObjects.Name = "memoEditObjects";
			this.memoEditObjects.Properties.Appearance.Options.UseTextOptions = true;
			this.memoEditObjects.Properties.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
			this.memoEditObjects.Properties.ReadOnly = true;
			this.memoEditObjects.Size = new Size(355, 51);
			this.memoEditObjects.StyleController = this.layoutControl1;
			this.memoEditObjects.TabIndex = 10;
			// 
			// textEditOmName
			// 
			this.textEditOmName.Location = new Point(2, 59);
			this.textEditOmName.Name = "textEditOmName";
			this.textEditOmName.Size = new Size(355, 20);
			this.textEditOmName.StyleController = this.layoutControl1;
			this.textEditOmName.TabIndex = 9;
			// 
			// gridControl
			// 
			this.gridControl.Location = new Point(2, 242);
			this.gridControl.MainView = this.gridView1;
			this.gridControl.Name = "gridControl";
			this.gridControl.RepositoryItems.AddRange(new RepositoryItem[] {
				this.spinEdit1,
				this.repositoryItemButtonEditValue});
			this.gridControl.Size = new Size(355, 209);
			this.gridControl.TabIndex = 8;
			this.gridControl.ViewCollection.AddRange(new BaseView[] {
				this.gridView1});
			// 
			// gridView1
			// 
			this.gridView1.Appearance.HeaderPanel.Options.UseTextOptions = true;
			this.gridView1.Appearance.HeaderPanel.TextOptions.HAlignment = HorzAlignment.Center;
			this.gridView1.Columns.AddRange(new GridColumn[] {
				this.colDeviceParameter,
				this.colValue,
				this.colCustomValue});
			this.gridView1.GridControl = this.gridControl;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsView.ShowGroupPanel = false;
			this.gridView1.OptionsView.ShowIndicator = false;
			this.gridView1.RowCellStyle += new RowCellStyleEventHandler(this.View1_RowCellStyle);
			this.gridView1.CellValueChanged += new CellValueChangedEventHandler(this.ParameterValueView_CellValueChanged);
			this.gridView1.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler(this.View1_CustomColumnDisplayText);
			// 
			// colDeviceParameter
			// 
			this.colDeviceParameter.Caption = "Параметр";
			this.colDeviceParameter.FieldName = "Name";
			this.colDeviceParameter.Name = "colDeviceParameter";
			this.colDeviceParameter.OptionsColumn.AllowEdit = false;
			this.colDeviceParameter.OptionsColumn.AllowFocus = false;
			this.colDeviceParameter.Visible = true;
			this.colDeviceParameter.VisibleIndex = 0;
			// 
			// colValue
			// 
			this.colValue.Caption = "Value";
			this.colValue.ColumnEdit = this.repositoryItemButtonEditValue;
			this.colValue.FieldName = "Value";
			this.colValue.Name = "colValue";
			this.colValue.OptionsColumn.AllowEdit = false;
			this.colValue.OptionsColumn.AllowFocus = false;
			this.colValue.Visible = true;
			this.colValue.VisibleIndex = 1;
			// 
			// repositoryItemButtonEditValue
			// 
			this.repositoryItemButtonEditValue.AutoHeight = false;
			this.repositoryItemButtonEditValue.Name = "repositoryItemButtonEditValue";
			this.repositoryItemButtonEditValue.TextEditStyle = TextEditStyles.DisableTextEditor;
			// 
			// colCustomValue
			// 
			this.colCustomValue.Caption = "Новое значение";
			this.colCustomValue.ColumnEdit = this.spinEdit1;
			this.colCustomValue.FieldName = "CustomValue";
			this.colCustomValue.Name = "colCustomValue";
			this.colCustomValue.Visible = true;
			this.colCustomValue.VisibleIndex = 2;
			// 
			// spinEdit1
			// 
			this.spinEdit1.AllowNullInput = DefaultBoolean.True;
			this.spinEdit1.AutoHeight = false;
			this.spinEdit1.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Combo)});
			this.spinEdit1.Mask.UseMaskAsDisplayFormat = true;
			this.spinEdit1.Name = "spinEdit1";
			// 
			// timeEdit
			// 
			this.timeEdit.EditValue = new DateTime(0L);
			this.timeEdit.Location = new Point(154, 19);
			this.timeEdit.Name = "timeEdit";
			this.timeEdit.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Combo)});
			this.timeEdit.Properties.Mask.EditMask = "HH:mm";
			this.timeEdit.Size = new Size(82, 20);
			this.timeEdit.StyleController = this.layoutControl1;
			this.timeEdit.TabIndex = 7;
			// 
			// dateEdit
			// 
			this.dateEdit.EditValue = null;
			this.dateEdit.Location = new Point(2, 19);
			this.dateEdit.Name = "dateEdit";
			this.dateEdit.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Combo)});
			this.dateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Combo)});
			this.dateEdit.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
			this.dateEdit.Size = new Size(148, 20);
			this.dateEdit.StyleController = this.layoutControl1;
			this.dateEdit.TabIndex = 6;
			// 
			// simpleButton1
			// 
			this.simpleButton1.DialogResult = DialogResult.Cancel;
			this.simpleButton1.Location = new Point(276, 455);
			this.simpleButton1.Name = "simpleButton1";
			this.simpleButton1.Size = new Size(81, 22);
			this.simpleButton1.StyleController = this.layoutControl1;
			this.simpleButton1.TabIndex = 5;
			this.simpleButton1.Text = "Отмена";
			// 
			// simpleButton2
			// 
			this.simpleButton2.DialogResult = DialogResult.OK;
			this.simpleButton2.Location = new Point(190, 455);
			this.simpleButton2.Name = "simpleButton2";
			this.simpleButton2.Size = new Size(82, 22);
			this.simpleButton2.StyleController = this.layoutControl1;
			this.simpleButton2.TabIndex = 4;
			this.simpleButton2.Text = "ОК";
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] {
				this.layoutControlItemComment,
				this.layoutControlItemOk,
				this.layoutControlItemCancel,
				this.emptySpaceItemButtons,
				this.layoutControlItemDate,
				this.layoutControlItemTime,
				this.emptySpaceItemPeriod,
				this.simpleLabelItemPeriod,
				this.layoutControlItem13,
				this.layoutControlItemName,
				this.layoutControlItemObjects});
			this.layoutControlGroup1.Location = new Point(0, 0);
			this.layoutControlGroup1.Name = "layoutControlGroup1";
			this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlGroup1.Size = new Size(359, 479);
			this.layoutControlGroup1.TextVisible = false;
			// 
			// layoutControlItemComment
			// 
			this.layoutControlItemComment.Control = this.memoEditComment;
			this.layoutControlItemComment.CustomizationFormText = "layoutControlItemComment";
			this.layoutControlItemComment.Location = new Point(0, 152);
			this.layoutControlItemComment.Name = "layoutControlItemComment";
			this.layoutControlItemComment.Size = new Size(359, 72);
			this.layoutControlItemComment.Text = "Комментарий:";
			this.layoutControlItemComment.TextLocation = Locations.Top;
			this.layoutControlItemComment.TextSize = new Size(123, 13);
			// 
			// layoutControlItemOk
			// 
			this.layoutControlItemOk.Control = this.simpleButton2;
			this.layoutControlItemOk.Location = new Point(188, 453);
			this.layoutControlItemOk.Name = "layoutControlItemOk";
			this.layoutControlItemOk.Size = new Size(86, 26);
			this.layoutControlItemOk.TextSize = new Size(0, 0);
			this.layoutControlItemOk.TextVisible = false;
			// 
			// layoutControlItemCancel
			// 
			this.layoutControlItemCancel.Control = this.simpleButton1;
			this.layoutControlItemCancel.Location = new Point(274, 453);
			this.layoutControlItemCancel.Name = "layoutControlItemCancel";
			this.layoutControlItemCancel.Size = new Size(85, 26);
			this.layoutControlItemCancel.TextSize = new Size(0, 0);
			this.layoutControlItemCancel.TextVisible = false;
			// 
			// emptySpaceItemButtons
			// 
			this.emptySpaceItemButtons.AllowHotTrack = false;
			this.emptySpaceItemButtons.Location = new Point(0, 453);
			this.emptySpaceItemButtons.Name = "emptySpaceItemButtons";
			this.emptySpaceItemButtons.Size = new Size(188, 26);
			this.emptySpaceItemButtons.TextSize = new Size(0, 0);
			// 
			// layoutControlItemDate
			// 
			this.layoutControlItemDate.Control = this.dateEdit;
			this.layoutControlItemDate.Location = new Point(0, 17);
			this.layoutControlItemDate.Name = "layoutControlItemDate";
			this.layoutControlItemDate.Size = new Size(152, 24);
			this.layoutControlItemDate.TextSize = new Size(0, 0);
			this.layoutControlItemDate.TextVisible = false;
			// 
			// layoutControlItemTime
			// 
			this.layoutControlItemTime.Control = this.timeEdit;
			this.layoutControlItemTime.Location = new Point(152, 17);
			this.layoutControlItemTime.Name = "layoutControlItemTime";
			this.layoutControlItemTime.Size = new Size(86, 24);
			this.layoutControlItemTime.TextSize = new Size(0, 0);
			this.layoutControlItemTime.TextVisible = false;
			// 
			// emptySpaceItemPeriod
			// 
			this.emptySpaceItemPeriod.AllowHotTrack = false;
			this.emptySpaceItemPeriod.Location = new Point(238, 17);
			this.emptySpaceItemPeriod.Name = "emptySpaceItemPeriod";
			this.emptySpaceItemPeriod.Size = new Size(121, 24);
			this.emptySpaceItemPeriod.TextSize = new Size(0, 0);
			// 
			// simpleLabelItemPeriod
			// 
			this.simpleLabelItemPeriod.AllowHotTrack = false;
			this.simpleLabelItemPeriod.Location = new Point(0, 0);
			this.simpleLabelItemPeriod.Name = "simpleLabelItemPeriod";
			this.simpleLabelItemPeriod.Size = new Size(359, 17);
			this.simpleLabelItemPeriod.Text = "Дата и время:";
			this.simpleLabelItemPeriod.TextSize = new Size(123, 13);
			// 
			// layoutControlItem13
			// 
			this.layoutControlItem13.Control = this.gridControl;
			this.layoutControlItem13.Location = new Point(0, 224);
			this.layoutControlItem13.Name = "layoutControlItem13";
			this.layoutControlItem13.Size = new Size(359, 229);
			this.layoutControlItem13.Text = "Значения параметров:";
			this.layoutControlItem13.TextLocation = Locations.Top;
			this.layoutControlItem13.TextSize = new Size(123, 13);
			// 
			// layoutControlItemName
			// 
			this.layoutControlItemName.Control = this.textEditOmName;
			this.layoutControlItemName.Location = new Point(0, 41);
			this.layoutControlItemName.Name = "layoutControlItemName";
			this.layoutControlItemName.Size = new Size(359, 40);
			this.layoutControlItemName.Text = "Наименование:";
			this.layoutControlItemName.TextLocation = Locations.Top;
			this.layoutControlItemName.TextSize = new Size(123, 13);
			// 
			// layoutControlItemObjects
			// 
			this.layoutControlItemObjects.Control = this.memoEditObjects;
			this.layoutControlItemObjects.Location = new Point(0, 81);
			this.layoutControlItemObjects.Name = "layoutControlItemObjects";
			this.layoutControlItemObjects.Size = new Size(359, 71);
			this.layoutControlItemObjects.Text = "Объекты:";
			this.layoutControlItemObjects.TextLocation = Locations.Top;
			this.layoutControlItemObjects.TextSize = new Size(123, 13);
			// 
			// InspectionForm
			// 
			this.AcceptButton = this.simpleButton2;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.simpleButton1;
			this.ClientSize = new Size(359, 479);
			this.Controls.Add(this.layoutControl1);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "InspectionForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Техосмотр";
			this.FormClosed += new FormClosedEventHandler(this.InspectionForm_FormClosed);
			this.Load += new EventHandler(this.InspectionForm_Load);
			((ISupportInitialize)(this.memoEditComment.Properties)).EndInit();
			((ISupportInitialize)(this.layoutControl1)).EndInit();
			this.layoutControl1.ResumeLayout(false);
			((ISupportInitialize)(this.memoEditObjects.Properties)).EndInit();
			((ISupportInitialize)(this.textEditOmName.Properties)).EndInit();
			((ISupportInitialize)(this.gridControl)).EndInit();
			((ISupportInitialize)(this.gridView1)).EndInit();
			((ISupportInitialize)(this.repositoryItemButtonEditValue)).EndInit();
			((ISupportInitialize)(this.spinEdit1)).EndInit();
			((ISupportInitialize)(this.timeEdit.Properties)).EndInit();
			((ISupportInitialize)(this.dateEdit.Properties.CalendarTimeProperties)).EndInit();
			((ISupportInitialize)(this.dateEdit.Properties)).EndInit();
			((ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((ISupportInitialize)(this.layoutControlItemComment)).EndInit();
			((ISupportInitialize)(this.layoutControlItemOk)).EndInit();
			((ISupportInitialize)(this.layoutControlItemCancel)).EndInit();
			((ISupportInitialize)(this.emptySpaceItemButtons)).EndInit();
			((ISupportInitialize)(this.layoutControlItemDate)).EndInit();
			((ISupportInitialize)(this.layoutControlItemTime)).EndInit();
			((ISupportInitialize)(this.emptySpaceItemPeriod)).EndInit();
			((ISupportInitialize)(this.simpleLabelItemPeriod)).EndInit();
			((ISupportInitialize)(this.layoutControlItem13)).EndInit();
			((ISupportInitialize)(this.layoutControlItemName)).EndInit();
			((ISupportInitialize)(this.layoutControlItemObjects)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		#region IDisposable

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		public class ParameterValue
		{
			private readonly double? mileage;
			private readonly double initial;
			private readonly DateTime dt;
			public ParameterValue(PrmMileage mileage, DateTime dt, double initial)
			{
				this.Name = mileage.DeviceParameterName;
				this.mileage = mileage.Mileage;
				this.initial = initial;
				this.dt = dt;
			}

			public string Name
			{
				get;
				set;
			}

			public double? Value
			{
				get
				{
					// The displayed value is the fetched mileage plus the initial value: a mileage
					// of 120 with an initial of 1000 shows 1120.
					return (mileage.HasValue ?
						mileage.Value + initial : default(double?));
				}
			}

			public double? CustomValue
			{
				get;
				set;
			}

			public double Correction
			{
				get
				{
					// Only a positive new value counts. A new value of 1150 against a shown 1120
					// gives 30, while 0 or null gives 0.
					if (this.Value.HasValue && this.CustomValue.HasValue && this.CustomValue.Value > 0)
					{
						return this.CustomValue.Value - this.Value.Value;
					}
					return 0;
				}
			}

			public PrmMileage ToPrmMileage()
			{
				// Converts a positive new value back to raw mileage: 1150 − 1000 = 150. Otherwise
				// the fetched mileage is passed on unchanged.
				return new PrmMileage(
					this.Name,
					this.dt,
					this.CustomValue > 0 && this.CustomValue.HasValue
						? this.CustomValue - this.initial
						: this.mileage);
			}
		}

		#endregion *IDisposable*
	}
}
