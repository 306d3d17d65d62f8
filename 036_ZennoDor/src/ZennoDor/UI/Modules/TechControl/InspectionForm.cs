/*
 * A modal dialog records a route inspection: the user picks a local date and time, a name and a
 * comment, and reviews per-parameter readings in a grid, where they may type their own setting for
 * each. The readings are fetched in the background through the injected delegate for the chosen
 * moment. The load restarts on every date or time change, and a newer request cancels the older
 * one. Each grid row wraps one reading plus its initial value. On OK, the caller reads the chosen
 * moment (UTC), the readings (adjusted by any user setting) and per-name corrections.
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
using ZennoDor.Modules.TechControl;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace ZennoDor.UI.Modules.TechControl
{
	public partial class InspectionForm : XtraForm
	{
		/// <summary>
		/// One grid row. The displayed reading is initial + difference, and a positive user setting
		/// overrides it.
		/// </summary>
		public class ParameterValue
		{
			private readonly double initial;

			private readonly double? difference;

			private readonly DateTime dt;

			private string name;

			private double? customValue;

			public string Name
			{
				get
				{
					return name;
				}
				set
				{
					name = value;
				}
			}

			public double? Value
			{
				get
				{
					// initial is never null, so Value is null only when the fetched difference is
					// null; e.g. initial 100, difference 25 gives 125.
					double? num = initial;
					double? num2 = difference;
					if ((!num.HasValue) || !num2.HasValue)
					{
						return null;
					}
					return num.GetValueOrDefault() + num2.GetValueOrDefault();
				}
			}

			public double? CustomValue
			{
				get
				{
					return customValue;
				}
				set
				{
					customValue = value;
				}
			}

			/// <summary>
			/// How far the user setting moves the reading: setting 130 against Value 125 gives 5.
			/// It is 0 when either is missing or the setting is not above zero.
			/// </summary>
			public double Correction
			{
				get
				{
					double? value = Value;
					if (!value.HasValue || !CustomValue.HasValue || !(CustomValue > 0.0))
					{
						return 0.0;
					}
					double? customValue = CustomValue;
					double? num = Value;
					if (!customValue.HasValue || !num.HasValue)
					{
						return 0.0;
					}
					return customValue.Value - num.Value;
				}
			}

			public ParameterValue(PrmMileage mileage, DateTime dt, double initial)
			{
				Name = mileage.Name;
				this.initial = initial;
				this.dt = dt;
				difference = mileage.Value;
			}

			/// <summary>
			/// A positive setting is stored back as a difference from initial, so setting 130 with
			/// initial 100 yields 30. Otherwise the fetched difference is kept unchanged.
			/// </summary>
			public PrmMileage ToPrmMileage()
			{
				string name = Name;
				DateTime dt = this.dt;
				double? obj;
				if (CustomValue.HasValue && CustomValue.Value > 0.0)
				{
					obj = CustomValue.Value - initial;
				}
				else
				{
					obj = difference;
				}
				return new PrmMileage(name, dt, obj);
			}
		}

		private sealed partial class LoadContext
		{
			public InspectionForm form;

			public CancellationToken token;

			internal PrmMileage[] LoadMileages()
			{
				return form.getPrmMileagesFunc(form.InspectionDateTime, token);
			}
		}

		private readonly TimeZoneInfo timeZone;

		private readonly Func<DateTime, CancellationToken, PrmMileage[]> getPrmMileagesFunc;

		/// <summary>
		/// Decides whether readings are loaded at all: an empty dictionary leaves the grid disabled
		/// and skips every fetch.
		/// </summary>
		private readonly Dictionary<string, double> initialValues;

		private readonly DevPrmInfo[] devPrmInfos;

		/// <summary>
		/// Token source of the most recent load; replaced on each reload and cancelled on close.
		/// </summary>
		private CancellationTokenSource mileageSeachTokenSource;

		private readonly IZennoDor shellProvider;

		private readonly IDataViewerFormatters viewFormatters;

		/// <summary>
		/// Grid data source; the grid columns bind to its Name, Value and CustomValue.
		/// </summary>
		private readonly BindingList<ParameterValue> ps = new BindingList<ParameterValue>();

		private IContainer components;

		private MemoEdit memoEdit2;

		private DevExpress.XtraLayout.LayoutControl layoutControl1;

		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;

		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;

		private SimpleButton simpleButton1;

		private SimpleButton simpleButton2;

		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;

		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;

		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;

		private TimeEdit timeEdit1;

		private DateEdit dateEdit1;

		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;

		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;

		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;

		private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItem1;

		private DevExpress.XtraGrid.GridControl gridControl1;

		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

		private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;

		private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;

		private RepositoryItemSpinEdit repositoryItemSpinEdit1;

		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;

		private RepositoryItemButtonEdit repositoryItemButtonEdit1;

		private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;

		private TextEdit textEdit1;

		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;

		private MemoEdit memoEdit1;

		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;

		[Translatable]
		public string NoDataStr = "Нет данных";

		/// <summary>
		/// Marked as an error so code cannot call it directly; it only builds the controls without
		/// any of the required inputs.
		/// </summary>
		[Obsolete("Use constructor with parameters", true)]
		public InspectionForm()
		{
			InitializeComponent();
		}

		public InspectionForm(IZennoDor shellProvider, TimeZoneInfo timeZone, Dictionary<string, double> initialValues, DevPrmInfo[] devPrmInfos, string[] inspectionObjects, Func<DateTime, CancellationToken, PrmMileage[]> getPrmMileagesFunc)
		{
			InitializeComponent();
			this.getPrmMileagesFunc = getPrmMileagesFunc;
			this.timeZone = timeZone;
			this.initialValues = initialValues;
			this.devPrmInfos = devPrmInfos;
			this.shellProvider = shellProvider;
			viewFormatters = this.shellProvider.GetFormatters();
			// Upper bound is the largest decimal value, so in practice only the zero lower bound
			// limits what the user can enter.
			repositoryItemSpinEdit1.MaxValue = new decimal(-1, -1, -1, false, 0);
			repositoryItemSpinEdit1.MinValue = decimal.Zero;
			// Shows the selected objects as one comma-separated line, or nothing when none are
			// given.
			memoEdit1.Text = ((inspectionObjects != null && inspectionObjects.Any()) ? inspectionObjects.Aggregate((string current, string val) => current + ", " + val) : null);
			layoutControlItem8.Enabled = initialValues.Any();
		}

		private void InspectionForm_Load(object sender, EventArgs e)
		{
			// Starts at the current time in the given zone; date and time are split across the two
			// editors.
			DateTime convert = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
			dateEdit1.DateTime = convert.Date;
			timeEdit1.Time = convert;
			if (initialValues.Any())
			{
				UpdateMileages();
				// Handlers are attached after the initial values are set, so those assignments do
				// not start extra loads.
				dateEdit1.EditValueChanged += delegate
				{
					UpdateMileages();
				};
				timeEdit1.EditValueChanged += delegate
				{
					UpdateMileages();
				};
			}
			gridControl1.DataSource = ps;
			ActiveControl = simpleButton2;
		}

		private void UpdateMileages()
		{
			LoadContext context = new LoadContext();
			context.form = this;
			// Save stays disabled while readings are loading.
			simpleButton2.Enabled = false;
			gridView1.ShowLoadingPanel();
			// Cancelling the previous request keeps a slow earlier load from overwriting newer
			// results.
			if (mileageSeachTokenSource != null)
			{
				mileageSeachTokenSource.Cancel();
			}
			mileageSeachTokenSource = new CancellationTokenSource();
			context.token = mileageSeachTokenSource.Token;
			// The continuation runs on the UI thread, and only if the load completed. A cancelled
			// or failed load leaves the grid as it was.
			Task.Factory.StartNew<PrmMileage[]>(context.LoadMileages, context.token).ContinueWith(context.ApplyMileages, context.token, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());
		}

		public DateTime InspectionDateTime
		{
			get
			{
				DateTime value = dateEdit1.DateTime;
				// Only hours and minutes are taken from the time editor; seconds are dropped. For
				// example, 14:35 adds 14 h 35 min to the chosen date.
				value = value.AddMinutes(timeEdit1.Time.Minute);
				value = value.AddHours(timeEdit1.Time.Hour);
				// The Kind is reset to Unspecified so ConvertTimeToUtc treats the value as wall
				// time in timeZone instead of rejecting a Local-kind value.
				return TimeZoneInfo.ConvertTimeToUtc(new DateTime(value.Ticks, DateTimeKind.Unspecified), timeZone);
			}
		}

		public string InspectionName
		{
			get
			{
				return textEdit1.Text;
			}
		}

		public string Comment
		{
			get
			{
				return memoEdit2.Text;
			}
		}

		public PrmMileage[] PrmMileages => ps.Select((ParameterValue v) => v.ToPrmMileage()).ToArray();

		/// <summary>
		/// ToDictionary throws if two rows share a name.
		/// </summary>
		public Dictionary<string, double> Corrections => ps.ToDictionary((ParameterValue v) => v.Name, (ParameterValue v) => v.Correction);

		private void gridView1_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
		{
			if (e.Column == gridColumn1)
			{
				// The name column shows the matching caption plus its unit; a name with no
				// matching entry keeps its raw text.
				string value = (string)e.Value;
				DevPrmInfo devPrmInfo = devPrmInfos.FirstOrDefault((DevPrmInfo p) => p.alias == value);
				if (devPrmInfo != null)
				{
					string text = devPrmInfo.caption;
					if (!string.IsNullOrWhiteSpace(devPrmInfo.unit))
					{
						text = text + " " + devPrmInfo.unit;
					}
					e.DisplayText = text;
				}
			}
			else if (e.Column == gridColumn2)
			{
				if (e.Value == null)
				{
					e.DisplayText = NoDataStr;
					return;
				}
				// Uses the list index so the row is found even when the grid is sorted.
				string alias = ps[e.ListSourceRowIndex].Name;
				DevPrmInfo devPrmInfo2 = devPrmInfos.FirstOrDefault((DevPrmInfo p) => p.alias == alias);
				if (devPrmInfo2 != null && devPrmInfo2.format != null)
				{
					e.DisplayText = viewFormatters.ToCustomString(e.Value, devPrmInfo2.format);
				}
			}
		}

		private void gridView1_RowCellStyle(object sender, RowCellStyleEventArgs e)
		{
			if (e.Column != gridColumn1)
			{
				return;
			}
			string value = (string)e.CellValue;
			DevPrmInfo devPrmInfo = devPrmInfos.FirstOrDefault((DevPrmInfo p) => p.alias == value);
			if (devPrmInfo != null)
			{
				// Required parameters are bold, and ones not marked byDesigner are italic; a
				// parameter can be both.
				FontStyle fontStyle = FontStyle.Regular;
				if (devPrmInfo.required)
				{
					fontStyle |= FontStyle.Bold;
				}
				if (!devPrmInfo.byDesigner)
				{
					fontStyle |= FontStyle.Italic;
				}
				e.Appearance.Font = new Font(e.Appearance.Font, fontStyle);
			}
		}

		private void InspectionForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (mileageSeachTokenSource != null)
			{
				mileageSeachTokenSource.Cancel();
				mileageSeachTokenSource.Dispose();
			}
		}

		private void gridView1_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			simpleButton2.Enabled = tkControlCorsPass();
		}

		private bool tkControlCorsPass()
		{
			BindingList<ParameterValue> bindingList = ps;
			// Each row needs either a fetched reading or a setting of at least zero; a null
			// setting fails the comparison. An empty list passes.
			return bindingList.All((ParameterValue p) => p.Value.HasValue || p.CustomValue >= 0.0);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Only the setting column is editable; the name and reading columns take no focus. OK and
		/// Cancel also serve as the form's Enter and Esc buttons.
		/// </summary>
		private void InitializeComponent()
		{
			memoEdit2 = new MemoEdit();
			layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
			memoEdit1 = new MemoEdit();
			textEdit1 = new TextEdit();
			gridControl1 = new DevExpress.XtraGrid.GridControl();
			gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
			gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
			repositoryItemButtonEdit1 = new RepositoryItemButtonEdit();
			gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
			repositoryItemSpinEdit1 = new RepositoryItemSpinEdit();
			timeEdit1 = new DevExpress.XtraEditors.TimeEdit();
			dateEdit1 = new DevExpress.XtraEditors.DateEdit();
			simpleButton1 = new SimpleButton();
			simpleButton2 = new SimpleButton();
			layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
			emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
			layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
			simpleLabelItem1 = new DevExpress.XtraLayout.SimpleLabelItem();
			layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)memoEdit2.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
			layoutControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)memoEdit1.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)textEdit1.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)gridControl1).BeginInit();
			((System.ComponentModel.ISupportInitialize)gridView1).BeginInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemButtonEdit1).BeginInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemSpinEdit1).BeginInit();
			((System.ComponentModel.ISupportInitialize)timeEdit1.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)dateEdit1.Properties.CalendarTimeProperties).BeginInit();
			((System.ComponentModel.ISupportInitialize)dateEdit1.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem3).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem4).BeginInit();
			((System.ComponentModel.ISupportInitialize)emptySpaceItem3).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem7).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
			((System.ComponentModel.ISupportInitialize)emptySpaceItem5).BeginInit();
			((System.ComponentModel.ISupportInitialize)simpleLabelItem1).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem8).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem5).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem6).BeginInit();
			this.SuspendLayout();
			memoEdit2.Location = new Point(2, 170);
			memoEdit2.Name = "memoEdit2";
			memoEdit2.Size = new Size(355, 52);
			memoEdit2.StyleController = layoutControl1;
			memoEdit2.TabIndex = 0;
			layoutControl1.AllowCustomization = false;
			layoutControl1.Controls.Add(memoEdit1);
			layoutControl1.Controls.Add(textEdit1);
			layoutControl1.Controls.Add(gridControl1);
			layoutControl1.Controls.Add(timeEdit1);
			layoutControl1.Controls.Add(dateEdit1);
			layoutControl1.Controls.Add(simpleButton1);
			layoutControl1.Controls.Add(simpleButton2);
			layoutControl1.Controls.Add(memoEdit2);
			layoutControl1.Dock = DockStyle.Fill;
			layoutControl1.Location = new Point(0, 0);
			layoutControl1.Name = "layoutControl1";
			layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(186, 354, 250, 350);
			layoutControl1.Root = layoutControlGroup1;
			layoutControl1.Size = new Size(359, 479);
			layoutControl1.TabIndex = 1;
			memoEdit1.Location = new Point(2, 99);
			memoEdit1.Name = "memoEdit1";
			memoEdit1.Properties.Appearance.Options.UseTextOptions = true;
			memoEdit1.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			memoEdit1.Properties.ReadOnly = true;
			memoEdit1.Size = new Size(355, 51);
			memoEdit1.StyleController = layoutControl1;
			memoEdit1.TabIndex = 10;
			textEdit1.Location = new Point(2, 59);
			textEdit1.Name = "textEdit1";
			textEdit1.Size = new Size(355, 20);
			textEdit1.StyleController = layoutControl1;
			textEdit1.TabIndex = 9;
			gridControl1.Location = new Point(2, 242);
			gridControl1.MainView = gridView1;
			gridControl1.Name = "gridControl1";
			gridControl1.RepositoryItems.AddRange(new RepositoryItem[2] { repositoryItemSpinEdit1, repositoryItemButtonEdit1 });
			gridControl1.Size = new Size(355, 209);
			gridControl1.TabIndex = 8;
			gridControl1.ViewCollection.AddRange(new BaseView[1] { gridView1 });
			gridView1.Appearance.HeaderPanel.Options.UseTextOptions = true;
			gridView1.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			gridView1.Columns.AddRange(new GridColumn[3] { gridColumn1, gridColumn2, gridColumn3 });
			gridView1.GridControl = gridControl1;
			gridView1.Name = "gridView1";
			gridView1.OptionsView.ShowGroupPanel = false;
			gridView1.OptionsView.ShowIndicator = false;
			gridView1.RowCellStyle += new RowCellStyleEventHandler(gridView1_RowCellStyle);
			gridView1.CellValueChanged += new CellValueChangedEventHandler(gridView1_CellValueChanged);
			gridView1.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler(gridView1_CustomColumnDisplayText);
			gridColumn1.Caption = "Параметр";
			gridColumn1.FieldName = "Name";
			gridColumn1.Name = "gridColumn1";
			gridColumn1.OptionsColumn.AllowEdit = false;
			gridColumn1.OptionsColumn.AllowFocus = false;
			gridColumn1.Visible = true;
			gridColumn1.VisibleIndex = 0;
			gridColumn2.Caption = "Значение";
			gridColumn2.ColumnEdit = repositoryItemButtonEdit1;
			gridColumn2.FieldName = "Value";
			gridColumn2.Name = "gridColumn2";
			gridColumn2.OptionsColumn.AllowEdit = false;
			gridColumn2.OptionsColumn.AllowFocus = false;
			gridColumn2.Visible = true;
			gridColumn2.VisibleIndex = 1;
			repositoryItemButtonEdit1.AutoHeight = false;
			repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
			repositoryItemButtonEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			gridColumn3.Caption = "Установка";
			gridColumn3.ColumnEdit = repositoryItemSpinEdit1;
			gridColumn3.FieldName = "CustomValue";
			gridColumn3.Name = "gridColumn3";
			gridColumn3.Visible = true;
			gridColumn3.VisibleIndex = 2;
			repositoryItemSpinEdit1.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			repositoryItemSpinEdit1.AutoHeight = false;
			repositoryItemSpinEdit1.Buttons.AddRange(new EditorButton[1]
			{
				new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			repositoryItemSpinEdit1.Mask.UseMaskAsDisplayFormat = true;
			repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
			timeEdit1.EditValue = new DateTime(0L);
			timeEdit1.Location = new Point(154, 19);
			timeEdit1.Name = "timeEdit1";
			timeEdit1.Properties.Buttons.AddRange(new EditorButton[1]
			{
				new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			timeEdit1.Properties.Mask.EditMask = "t";
			timeEdit1.Size = new Size(82, 20);
			timeEdit1.StyleController = layoutControl1;
			timeEdit1.TabIndex = 7;
			dateEdit1.EditValue = null;
			dateEdit1.Location = new Point(2, 19);
			dateEdit1.Name = "dateEdit1";
			dateEdit1.Properties.Buttons.AddRange(new EditorButton[1]
			{
				new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			dateEdit1.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[1]
			{
				new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			dateEdit1.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			dateEdit1.Size = new Size(148, 20);
			dateEdit1.StyleController = layoutControl1;
			dateEdit1.TabIndex = 6;
			simpleButton1.DialogResult = DialogResult.Cancel;
			simpleButton1.Location = new Point(276, 455);
			simpleButton1.Name = "simpleButton1";
			simpleButton1.Size = new Size(81, 22);
			simpleButton1.StyleController = layoutControl1;
			simpleButton1.TabIndex = 5;
			simpleButton1.Text = "Отмена";
			simpleButton2.DialogResult = DialogResult.OK;
			simpleButton2.Location = new Point(190, 455);
			simpleButton2.Name = "simpleButton2";
			simpleButton2.Size = new Size(82, 22);
			simpleButton2.StyleController = layoutControl1;
			simpleButton2.TabIndex = 4;
			simpleButton2.Text = "Сохранить";
			layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			layoutControlGroup1.GroupBordersVisible = false;
			layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[11] { layoutControlItem1, layoutControlItem3, layoutControlItem4, emptySpaceItem3, layoutControlItem7, layoutControlItem2, emptySpaceItem5, simpleLabelItem1, layoutControlItem8, layoutControlItem5, layoutControlItem6 });
			layoutControlGroup1.Name = "Root";
			layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			layoutControlGroup1.Size = new Size(359, 479);
			layoutControlGroup1.TextVisible = false;
			layoutControlItem1.Control = memoEdit2;
			layoutControlItem1.CustomizationFormText = "Комментарий";
			layoutControlItem1.Location = new Point(0, 152);
			layoutControlItem1.Name = "Comment";
			layoutControlItem1.Size = new Size(359, 72);
			layoutControlItem1.Text = "Комментарий";
			layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Top;
			layoutControlItem1.TextSize = new Size(123, 13);
			layoutControlItem3.Control = simpleButton2;
			layoutControlItem3.Location = new Point(188, 453);
			layoutControlItem3.Name = "layoutControlItem3";
			layoutControlItem3.Size = new Size(86, 26);
			layoutControlItem3.TextSize = new Size(0, 0);
			layoutControlItem3.TextVisible = false;
			layoutControlItem4.Control = simpleButton1;
			layoutControlItem4.Location = new Point(274, 453);
			layoutControlItem4.Name = "layoutControlItem4";
			layoutControlItem4.Size = new Size(85, 26);
			layoutControlItem4.TextSize = new Size(0, 0);
			layoutControlItem4.TextVisible = false;
			((DevExpress.XtraLayout.LayoutControlItem)emptySpaceItem3).AllowHotTrack = false;
			emptySpaceItem3.Location = new Point(0, 453);
			emptySpaceItem3.Name = "emptySpaceItem3";
			emptySpaceItem3.Size = new Size(188, 26);
			emptySpaceItem3.TextSize = new Size(0, 0);
			layoutControlItem7.Control = dateEdit1;
			layoutControlItem7.Location = new Point(0, 17);
			layoutControlItem7.Name = "layoutControlItem7";
			layoutControlItem7.Size = new Size(152, 24);
			layoutControlItem7.TextSize = new Size(0, 0);
			layoutControlItem7.TextVisible = false;
			layoutControlItem2.Control = timeEdit1;
			layoutControlItem2.Location = new Point(152, 17);
			layoutControlItem2.Name = "layoutControlItem2";
			layoutControlItem2.Size = new Size(86, 24);
			layoutControlItem2.TextSize = new Size(0, 0);
			layoutControlItem2.TextVisible = false;
			((DevExpress.XtraLayout.LayoutControlItem)emptySpaceItem5).AllowHotTrack = false;
			emptySpaceItem5.Location = new Point(238, 17);
			emptySpaceItem5.Name = "emptySpaceItem5";
			emptySpaceItem5.Size = new Size(121, 24);
			emptySpaceItem5.TextSize = new Size(0, 0);
			((DevExpress.XtraLayout.LayoutControlItem)simpleLabelItem1).AllowHotTrack = false;
			simpleLabelItem1.Location = new Point(0, 0);
			simpleLabelItem1.Name = "simpleLabelItem1";
			simpleLabelItem1.Size = new Size(359, 17);
			simpleLabelItem1.Text = "Дата/время инспекции маршрута";
			simpleLabelItem1.TextSize = new Size(123, 13);
			layoutControlItem8.Control = gridControl1;
			layoutControlItem8.Location = new Point(0, 224);
			layoutControlItem8.Name = "layoutControlItem4";
			layoutControlItem8.Size = new Size(359, 229);
			layoutControlItem8.Text = "layoutControlItem4";
			layoutControlItem8.TextLocation = DevExpress.Utils.Locations.Top;
			layoutControlItem8.TextSize = new Size(123, 13);
			layoutControlItem5.Control = textEdit1;
			layoutControlItem5.Location = new Point(0, 41);
			layoutControlItem5.Name = "layoutControlItem5";
			layoutControlItem5.Size = new Size(359, 40);
			layoutControlItem5.Text = "Название";
			layoutControlItem5.TextLocation = DevExpress.Utils.Locations.Top;
			layoutControlItem5.TextSize = new Size(123, 13);
			layoutControlItem6.Control = memoEdit1;
			layoutControlItem6.Location = new Point(0, 81);
			layoutControlItem6.Name = "layoutControlItem6";
			layoutControlItem6.Size = new Size(359, 71);
			layoutControlItem6.Text = "Выбранные объекты";
			layoutControlItem6.TextLocation = DevExpress.Utils.Locations.Top;
			layoutControlItem6.TextSize = new Size(123, 13);
			this.AcceptButton = simpleButton2;
			this.AutoScaleDimensions = new SizeF(96f, 96f);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.CancelButton = simpleButton1;
			((Control)this).ClientSize = new Size(359, 479);
			this.Controls.Add(layoutControl1);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			IconOptions.ShowIcon = false;
			this.Name = "InspectionForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Инспекция расхода";
			this.FormClosed += new FormClosedEventHandler(InspectionForm_FormClosed);
			this.Load += new EventHandler(InspectionForm_Load);
			((System.ComponentModel.ISupportInitialize)memoEdit2.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
			layoutControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)memoEdit1.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)textEdit1.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)gridControl1).EndInit();
			((System.ComponentModel.ISupportInitialize)gridView1).EndInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemButtonEdit1).EndInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemSpinEdit1).EndInit();
			((System.ComponentModel.ISupportInitialize)timeEdit1.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)dateEdit1.Properties.CalendarTimeProperties).EndInit();
			((System.ComponentModel.ISupportInitialize)dateEdit1.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem3).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem4).EndInit();
			((System.ComponentModel.ISupportInitialize)emptySpaceItem3).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem7).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
			((System.ComponentModel.ISupportInitialize)emptySpaceItem5).EndInit();
			((System.ComponentModel.ISupportInitialize)simpleLabelItem1).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem8).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem5).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem6).EndInit();
			this.ResumeLayout(false);
		}
	}
}
