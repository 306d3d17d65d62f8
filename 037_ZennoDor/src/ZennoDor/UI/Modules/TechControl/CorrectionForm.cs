/*
 * A dialog for entering corrections to parameter values as of a chosen date. The grid binds to the
 * caller's ParameterValue array, so edits land in those same objects, and Values reads them back.
 * Pressing a button on the value editor opens a CorrectionEditor. Its date is converted from the
 * given time zone to UTC, the mileage at that moment is fetched through the supplied function, and
 * a correction is stored on the focused row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.Modules.TechControl;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevPrmInfo = GarraTix.DevPrmInfo;

namespace ZennoDor.UI.Modules.TechControl;

public class CorrectionForm : XtraForm
{
	private readonly DevPrmInfo[] _devPrmInfos;
	private readonly ParameterValue[] _parameterValues;
	private readonly GarraTix.IZennoDor _shell;
	private readonly TimeZoneInfo _timeZone;
	private readonly Func<DateTime, CancellationToken, PrmMileage[]> _getPrmMileagesFunc;
	private IContainer components;
	private LayoutControl LayoutControl1;
	private LayoutControlGroup layoutControlGroup1;
	private DevExpress.XtraGrid.GridControl gridControl;
	private GridView gridView;
	private GridColumn colName;
	private GridColumn colValue;
	private LayoutControlItem layoutControlItem1;
	private SimpleButton CancelButton;
	private SimpleButton OkButton;
	private LayoutControlItem layoutControlItem2;
	private LayoutControlItem layoutControlItem3;
	private EmptySpaceItem emptySpaceItem1;
	private DateEdit CorrectionDateTextEdit;
	private LayoutControlItem layoutControlItem4;
	private RepositoryItemSpinEdit editRepo;

	[Translatable]
	public string CorrectForDateStr = global::ResourceStrings.Decrypt("", 61961);

	/// <summary>
	/// ToDictionary throws if two non-empty names repeat, so names must be unique.
	/// </summary>
	public Dictionary<string, double> Values => _parameterValues
		.Where(p => !string.IsNullOrEmpty(p.Name))
		.ToDictionary(m => m.Name, m => m.Value);

	/// <summary>
	/// Reads the date editor, so it reflects any change the user made after construction.
	/// </summary>
	public DateTime InitialDate => CorrectionDateTextEdit.DateTime;

	[Obsolete("Use constructor with parameters", true)]
	public CorrectionForm()
	{
		InitializeComponent();
	}

	/// <summary>
	/// InitializeComponent must run before the date editor and editRepo are touched, since it
	/// creates them.
	/// </summary>
	public CorrectionForm(ParameterValue[] values, DateTime initialDate, DevPrmInfo[] devPrmInfos, GarraTix.IZennoDor shell,
		TimeZoneInfo timeZone, Func<DateTime, CancellationToken, PrmMileage[]> getPrmMileagesFunc)
	{
		CorrectForDateStr = global::ResourceStrings.Decrypt("", 62115);
		InitializeComponent();
		CorrectionDateTextEdit.DateTime = initialDate;
		_parameterValues = values;
		_devPrmInfos = devPrmInfos;
		_shell = shell;
		_timeZone = timeZone;
		_getPrmMileagesFunc = getPrmMileagesFunc;

		((GarraTix.UI.IZennoDor)_shell).TranslateForm(this);

		// Index 1 is the ellipsis button added in InitializeComponent; this is set after
		// TranslateForm, so it uses the field's value at that point.
		editRepo.Buttons[1].ToolTip = CorrectForDateStr;
	}

	private void CorrectionForm_Load(object sender, EventArgs e)
	{
		gridControl.DataSource = _parameterValues;
	}

	private void CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
	{
		if (e.Column != colName)
		{
			return;
		}

		string text = (string)e.Value;
		// Without a matching alias the grid keeps its default text.
		DevPrmInfo devPrmInfo = _devPrmInfos.FirstOrDefault((DevPrmInfo m) => m.alias == text);
		if (devPrmInfo == null)
		{
			return;
		}

		string text2 = devPrmInfo.caption;
		if (!string.IsNullOrWhiteSpace(devPrmInfo.unit))
		{
			text2 = text2 + global::ResourceStrings.Decrypt("", 59994) + devPrmInfo.unit;
		}

		e.DisplayText = text2;
	}

	private void Form_Shown(object sender, EventArgs e)
	{
		// Selecting the layout first lets OkButton take focus, so Enter confirms at once.
		LayoutControl1.Select();
		OkButton.Focus();
	}

	private void ButtonEdit_ButtonPressed(object sender, ButtonPressedEventArgs e)
	{
		CorrectionEditor correctionEditor = new CorrectionEditor();
		((GarraTix.UI.IZennoDor)_shell).TranslateForm(correctionEditor);
		if (correctionEditor.ShowDialog(this) != DialogResult.OK)
		{
			return;
		}

		DateTime date = correctionEditor.GetDate();
		// Kind is reset to Unspecified because ConvertTimeToUtc throws when a Local or Utc kind
		// disagrees with the source zone.
		DateTime date2 = TimeZoneInfo.ConvertTimeToUtc(new DateTime(date.Ticks, DateTimeKind.Unspecified), _timeZone);
		string name = (string)gridView.GetRowCellValue(gridView.FocusedRowHandle, colName);
		double num = GetMileageAt(date2, name);
		ParameterValue parameterValue = (ParameterValue)gridView.GetRow(gridView.FocusedRowHandle);
		parameterValue.Correction = CalculateCorrection(date2, correctionEditor.GetValue(), num, parameterValue);
		// The data source is refreshed before the editor closes, so the cell shows the new
		// correction.
		gridControl.RefreshDataSource();
		gridView.CloseEditor();
	}

	/// <summary>
	/// Example: mileage 1200 and input 1500 give 300. With no mileage (0), a row dated after the
	/// chosen date gives 1500 as is. Otherwise the result is 1500 minus RawValue, so 1000 gives
	/// 500. A real mileage of zero is treated the same as no mileage.
	/// </summary>
	private static double CalculateCorrection(DateTime date, int inputValue, double prevValue, ParameterValue parameterValue)
	{
		if (prevValue > 0.0)
		{
			return inputValue - prevValue;
		}

		if (parameterValue.Date > date)
		{
			return inputValue;
		}

		return inputValue - parameterValue.RawValue;
	}

	private double GetMileageAt(DateTime date, string name)
	{
		// Runs synchronously in the button handler and cannot be cancelled.
		PrmMileage[] prmMileages = _getPrmMileagesFunc(date, CancellationToken.None);
		for (int i = 0; i < prmMileages.Length; i++)
		{
			PrmMileage prmMileage = prmMileages[i];
			if (prmMileage.Name == name)
			{
				// The first matching name wins, and a null Value becomes 0.
				return prmMileage.Value ?? 0.0;
			}
		}

		return 0.0;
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
	/// editRepo accepts whole numbers up to 10,000,000 with no null. The OK and Cancel buttons set
	/// DialogResult and are mapped to Enter and Esc.
	/// </summary>
	private void InitializeComponent()
	{
		EditorButtonImageOptions image = new EditorButtonImageOptions();
		SerializableAppearanceObject appearance = new SerializableAppearanceObject();
		SerializableAppearanceObject appearanceHovered = new SerializableAppearanceObject();
		SerializableAppearanceObject appearancePressed = new SerializableAppearanceObject();
		SerializableAppearanceObject appearanceDisabled = new SerializableAppearanceObject();
		LayoutControl1 = new LayoutControl();
		CancelButton = new SimpleButton();
		OkButton = new SimpleButton();
		gridControl = new DevExpress.XtraGrid.GridControl();
		gridView = new GridView();
		colName = new GridColumn();
		colValue = new GridColumn();
		editRepo = new RepositoryItemSpinEdit();
		CorrectionDateTextEdit = new DateEdit();
		layoutControlGroup1 = new LayoutControlGroup();
		layoutControlItem1 = new LayoutControlItem();
		layoutControlItem2 = new LayoutControlItem();
		layoutControlItem3 = new LayoutControlItem();
		emptySpaceItem1 = new EmptySpaceItem();
		layoutControlItem4 = new LayoutControlItem();
		((ISupportInitialize)LayoutControl1).BeginInit();
		LayoutControl1.SuspendLayout();
		((ISupportInitialize)gridControl).BeginInit();
		((ISupportInitialize)gridView).BeginInit();
		((ISupportInitialize)editRepo).BeginInit();
		((ISupportInitialize)CorrectionDateTextEdit.Properties.CalendarTimeProperties).BeginInit();
		((ISupportInitialize)CorrectionDateTextEdit.Properties).BeginInit();
		((ISupportInitialize)layoutControlGroup1).BeginInit();
		((ISupportInitialize)layoutControlItem1).BeginInit();
		((ISupportInitialize)layoutControlItem2).BeginInit();
		((ISupportInitialize)layoutControlItem3).BeginInit();
		((ISupportInitialize)emptySpaceItem1).BeginInit();
		((ISupportInitialize)layoutControlItem4).BeginInit();
		SuspendLayout();
		LayoutControl1.AllowCustomization = false;
		LayoutControl1.Controls.Add(CancelButton);
		LayoutControl1.Controls.Add(OkButton);
		LayoutControl1.Controls.Add(gridControl);
		LayoutControl1.Controls.Add(CorrectionDateTextEdit);
		LayoutControl1.Dock = DockStyle.Fill;
		LayoutControl1.Location = new System.Drawing.Point(0, 0);
		LayoutControl1.Name = global::ResourceStrings.Decrypt("", 59963);
		LayoutControl1.Root = layoutControlGroup1;
		LayoutControl1.Size = new System.Drawing.Size(593, 352);
		LayoutControl1.TabIndex = 0;
		CancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		CancelButton.DialogResult = DialogResult.Cancel;
		CancelButton.Location = new System.Drawing.Point(494, 328);
		CancelButton.Name = global::ResourceStrings.Decrypt("", 62858);
		CancelButton.Size = new System.Drawing.Size(97, 22);
		CancelButton.StyleController = LayoutControl1;
		CancelButton.TabIndex = 7;
		CancelButton.Text = global::ResourceStrings.Decrypt("", 60104);
		OkButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		OkButton.DialogResult = DialogResult.OK;
		OkButton.Location = new System.Drawing.Point(394, 328);
		OkButton.Name = global::ResourceStrings.Decrypt("", 61149);
		OkButton.Size = new System.Drawing.Size(96, 22);
		OkButton.StyleController = LayoutControl1;
		OkButton.TabIndex = 6;
		OkButton.Text = global::ResourceStrings.Decrypt("", 63447);
		gridControl.Location = new System.Drawing.Point(2, 42);
		gridControl.MainView = gridView;
		gridControl.Name = global::ResourceStrings.Decrypt("", 60692);
		gridControl.RepositoryItems.AddRange(new RepositoryItem[1] { editRepo });
		gridControl.Size = new System.Drawing.Size(589, 282);
		gridControl.TabIndex = 5;
		gridControl.ViewCollection.AddRange(new BaseView[1] { gridView });
		gridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
		gridView.Appearance.HeaderPanel.TextOptions.HAlignment = HorzAlignment.Center;
		gridView.Columns.AddRange(new GridColumn[2] { colName, colValue });
		gridView.GridControl = gridControl;
		gridView.Name = global::ResourceStrings.Decrypt("", 58371);
		gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
		gridView.OptionsSelection.EnableAppearanceFocusedRow = false;
		gridView.OptionsView.ShowButtonMode = ShowButtonModeEnum.ShowForFocusedRow;
		gridView.OptionsView.ShowGroupPanel = false;
		gridView.OptionsView.ShowIndicator = false;
		gridView.CustomColumnDisplayText += CustomColumnDisplayText;
		colName.Caption = global::ResourceStrings.Decrypt("", 63592);
		colName.FieldName = global::ResourceStrings.Decrypt("", 59189);
		colName.Name = global::ResourceStrings.Decrypt("", 63364);
		colName.OptionsColumn.AllowEdit = false;
		colName.Visible = true;
		colName.VisibleIndex = 0;
		colValue.Caption = global::ResourceStrings.Decrypt("", 62118);
		colValue.ColumnEdit = editRepo;
		colValue.DisplayFormat.FormatString = global::ResourceStrings.Decrypt("", 59112);
		colValue.DisplayFormat.FormatType = FormatType.Numeric;
		colValue.FieldName = global::ResourceStrings.Decrypt("", 62118);
		colValue.Name = global::ResourceStrings.Decrypt("", 60450);
		colValue.Visible = true;
		colValue.VisibleIndex = 1;
		editRepo.AllowNullInput = DefaultBoolean.False;
		editRepo.AutoHeight = false;
		editRepo.Buttons.AddRange(new EditorButton[2]
		{
			new EditorButton(ButtonPredefines.Combo),
			new EditorButton(ButtonPredefines.Ellipsis, "", -1, true, true, false, image, new KeyShortcut(Keys.None), appearance, appearanceHovered, appearancePressed, appearanceDisabled, global::ResourceStrings.Decrypt("", 60489), null, null, ToolTipAnchor.Default)
		});
		editRepo.DisplayFormat.FormatString = global::ResourceStrings.Decrypt("", 59112);
		editRepo.DisplayFormat.FormatType = FormatType.Numeric;
		editRepo.EditFormat.FormatType = FormatType.Numeric;
		editRepo.IsFloatValue = false;
		editRepo.Mask.EditMask = global::ResourceStrings.Decrypt("", 59112);
		editRepo.MaxValue = new decimal(10000000);
		editRepo.Name = global::ResourceStrings.Decrypt("", 59292);
		editRepo.ButtonPressed += ButtonEdit_ButtonPressed;
		CorrectionDateTextEdit.EditValue = null;
		CorrectionDateTextEdit.Location = new System.Drawing.Point(197, 2);
		CorrectionDateTextEdit.Name = global::ResourceStrings.Decrypt("", 62865);
		CorrectionDateTextEdit.Properties.Buttons.AddRange(new EditorButton[1]
		{
			new EditorButton(ButtonPredefines.Combo)
		});
		CorrectionDateTextEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[1]
		{
			new EditorButton(ButtonPredefines.Combo)
		});
		CorrectionDateTextEdit.Size = new System.Drawing.Size(394, 20);
		CorrectionDateTextEdit.StyleController = LayoutControl1;
		CorrectionDateTextEdit.TabIndex = 5;
		layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
		layoutControlGroup1.GroupBordersVisible = false;
		layoutControlGroup1.Items.AddRange(new BaseLayoutItem[5] { layoutControlItem1, layoutControlItem2, layoutControlItem3, emptySpaceItem1, layoutControlItem4 });
		layoutControlGroup1.Name = global::ResourceStrings.Decrypt("", 59644);
		layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
		layoutControlGroup1.Size = new System.Drawing.Size(593, 352);
		layoutControlGroup1.TextVisible = false;
		layoutControlItem1.Control = gridControl;
		layoutControlItem1.Location = new System.Drawing.Point(0, 24);
		layoutControlItem1.Name = global::ResourceStrings.Decrypt("", 61408);
		layoutControlItem1.Size = new System.Drawing.Size(593, 302);
		layoutControlItem1.Text = global::ResourceStrings.Decrypt("", 63666);
		layoutControlItem1.TextLocation = Locations.Top;
		layoutControlItem1.TextSize = new System.Drawing.Size(183, 13);
		layoutControlItem2.Control = OkButton;
		layoutControlItem2.Location = new System.Drawing.Point(392, 326);
		layoutControlItem2.MaxSize = new System.Drawing.Size(100, 26);
		layoutControlItem2.MinSize = new System.Drawing.Size(100, 26);
		layoutControlItem2.Name = global::ResourceStrings.Decrypt("", 62400);
		layoutControlItem2.Size = new System.Drawing.Size(100, 26);
		layoutControlItem2.SizeConstraintsType = SizeConstraintsType.Custom;
		layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
		layoutControlItem2.TextVisible = false;
		layoutControlItem3.Control = CancelButton;
		layoutControlItem3.Location = new System.Drawing.Point(492, 326);
		layoutControlItem3.MaxSize = new System.Drawing.Size(101, 26);
		layoutControlItem3.MinSize = new System.Drawing.Size(101, 26);
		layoutControlItem3.Name = global::ResourceStrings.Decrypt("", 61925);
		layoutControlItem3.Size = new System.Drawing.Size(101, 26);
		layoutControlItem3.SizeConstraintsType = SizeConstraintsType.Custom;
		layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
		layoutControlItem3.TextVisible = false;
		emptySpaceItem1.AllowHotTrack = false;
		emptySpaceItem1.Location = new System.Drawing.Point(0, 326);
		emptySpaceItem1.Name = global::ResourceStrings.Decrypt("", 62704);
		emptySpaceItem1.Size = new System.Drawing.Size(392, 26);
		emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
		layoutControlItem4.Control = CorrectionDateTextEdit;
		layoutControlItem4.ControlAlignment = System.Drawing.ContentAlignment.TopRight;
		layoutControlItem4.CustomizationFormText = global::ResourceStrings.Decrypt("", 63262);
		layoutControlItem4.Location = new System.Drawing.Point(0, 0);
		layoutControlItem4.Name = global::ResourceStrings.Decrypt("", 57520);
		layoutControlItem4.Size = new System.Drawing.Size(593, 24);
		layoutControlItem4.Text = global::ResourceStrings.Decrypt("", 63262);
		layoutControlItem4.TextSize = new System.Drawing.Size(183, 13);
		AcceptButton = OkButton;
		AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
		AutoScaleMode = AutoScaleMode.Dpi;
		((Form)this).CancelButton = CancelButton;
		ClientSize = new System.Drawing.Size(593, 352);
		Controls.Add(LayoutControl1);
		FormBorderStyle = FormBorderStyle.SizableToolWindow;
		IconOptions.ShowIcon = false;
		Name = global::ResourceStrings.Decrypt("", 61517);
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterScreen;
		Text = global::ResourceStrings.Decrypt("", 60186);
		Load += CorrectionForm_Load;
		Shown += Form_Shown;
		((ISupportInitialize)LayoutControl1).EndInit();
		LayoutControl1.ResumeLayout(false);
		((ISupportInitialize)gridControl).EndInit();
		((ISupportInitialize)gridView).EndInit();
		((ISupportInitialize)editRepo).EndInit();
		((ISupportInitialize)CorrectionDateTextEdit.Properties.CalendarTimeProperties).EndInit();
		((ISupportInitialize)CorrectionDateTextEdit.Properties).EndInit();
		((ISupportInitialize)layoutControlGroup1).EndInit();
		((ISupportInitialize)layoutControlItem1).EndInit();
		((ISupportInitialize)layoutControlItem2).EndInit();
		((ISupportInitialize)layoutControlItem3).EndInit();
		((ISupportInitialize)emptySpaceItem1).EndInit();
		((ISupportInitialize)layoutControlItem4).EndInit();
		ResumeLayout(false);
	}
}
