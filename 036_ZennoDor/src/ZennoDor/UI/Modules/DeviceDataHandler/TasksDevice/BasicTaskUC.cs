/*
 * A WinForms user control with a right panel holding two small buttons and a bottom panel holding
 * a lookup editor. Setting TypeOfOperator asks an operator list for the items of that type, binds
 * them to the lookup and selects the first item's Value. Each instance tags both buttons with its
 * own new Guid. The settings, parameter and colour methods are empty virtual hooks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Localization;
using GarraTix.UI;
using IZennoDor = GarraTix.UI.IZennoDor;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;


namespace ZennoDor.UI.Modules.DeviceDataHandler.TasksDevice;

public partial class BasicTaskUC : UserControl
{
	public BasicTaskContainer ParentUC;

	public IZennoDor baseShellProvider;

	public Guid CurrGuid;

	private OperatorsList _operatorsList;

	public ParamGroupType UCType;

	private OperatorType _typeOfOperator;

	internal List<OperatorItem> OperatorItems;

	public Guid partGuid;

	public CommonFields LocalizedFields
	{
		get
		{
			return GlobalSettings.CommonFields;
		}
	}

	public OperatorType TypeOfOperator
	{
		get
		{
			return _typeOfOperator;
		}
		set
		{
			// The setter may run before Load, so it builds the operator list itself when none
			// exists yet.
			if (_operatorsList == null)
			{
				_operatorsList = new OperatorsList(GlobalSettings.CommonFields);
			}
			_typeOfOperator = value;
			OperatorItems = _operatorsList.GetOperatorsListByType(TypeOfOperator);
			CategoryLookUp.Properties.DataSource = OperatorItems;
			// On a null or empty result the data source is still replaced, but EditValue keeps its
			// previous value.
			if ((OperatorItems != null) && (OperatorItems.Count > 0))
			{
				CategoryLookUp.EditValue = OperatorItems.First().Value;
			}
		}
	}

	public BasicTaskUC()
	{
		InitializeComponent();
		partGuid = Guid.NewGuid();
		PrimaryButton.Tag = (SecondaryButton.Tag = partGuid);
	}

	public BasicTaskUC(IZennoDor _baseShellProvider, Guid _CurrGuid)
	{
		InitializeComponent();
		partGuid = Guid.NewGuid();
		PrimaryButton.Tag = (SecondaryButton.Tag = partGuid);
		baseShellProvider = _baseShellProvider;
		CurrGuid = _CurrGuid;
	}

	private void BasicTaskUC_Load(object sender, EventArgs e)
	{
		if (!base.DesignMode)
		{
			// This replaces any list the TypeOfOperator setter already built; the designer skips
			// it.
			_operatorsList = new OperatorsList(GlobalSettings.CommonFields);
		}
	}

	public void SetBottomPanelVisibility(bool _Visible)
	{
		// The guard stops repeated calls from shifting Height again: hiding the 24-pixel panel
		// twice would otherwise shrink the control by 48.
		if (BottomPanel.Visible != _Visible)
		{
			BottomPanel.Visible = _Visible;
			base.Height += ((!_Visible) ? (-BottomPanel.Height) : BottomPanel.Height);
		}
	}

	public void SetRightPanelVisibility(bool _Visible)
	{
		RightPanel.Visible = _Visible;
	}

	public virtual void FillBaseParams()
	{
	}

	/// <summary>
	/// The base version returns a new default settings object.
	/// </summary>
	public virtual TaskContainerSettings GetSettings()
	{
		return new TaskContainerSettings();
	}

	public virtual void RestoreSettings(TaskContainerSettings settings)
	{
	}

	public virtual void SetColor(Color color)
	{
	}

	protected override void Dispose(bool disposing)
	{
		if ((disposing) && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		RightPanel = new PanelControl();
		SecondaryButton = new SimpleButton();
		PrimaryButton = new SimpleButton();
		BottomPanel = new PanelControl();
		CategoryLookUp = new LookUpEdit();
		RightPanel.BeginInit();
		RightPanel.SuspendLayout();
		BottomPanel.BeginInit();
		BottomPanel.SuspendLayout();
		CategoryLookUp.Properties.BeginInit();
		SuspendLayout();
		RightPanel.BorderStyle = BorderStyles.Simple;
		RightPanel.Controls.Add(SecondaryButton);
		RightPanel.Controls.Add(PrimaryButton);
		RightPanel.Dock = DockStyle.Right;
		RightPanel.Location = new Point(221, 0);
		RightPanel.Margin = new Padding(0);
		RightPanel.Name = "pnlRight";
		RightPanel.Size = new Size(63, 123);
		RightPanel.TabIndex = 7;
		SecondaryButton.Anchor = AnchorStyles.None;
		SecondaryButton.Appearance.Font = new Font("Segoe UI", 8.25f, FontStyle.Bold, GraphicsUnit.Point);
		SecondaryButton.Appearance.Options.UseFont = true;
		SecondaryButton.Location = new Point(34, 50);
		SecondaryButton.Margin = new Padding(0);
		SecondaryButton.Name = "btnShow";
		SecondaryButton.Size = new Size(23, 23);
		SecondaryButton.TabIndex = 1;
		SecondaryButton.Text = "%";
		PrimaryButton.Anchor = AnchorStyles.None;
		PrimaryButton.Location = new Point(6, 50);
		PrimaryButton.Margin = new Padding(0);
		PrimaryButton.Name = "btnCancel";
		PrimaryButton.Size = new Size(23, 23);
		PrimaryButton.TabIndex = 0;
		PrimaryButton.Text = "X";
		BottomPanel.BorderStyle = BorderStyles.Simple;
		BottomPanel.Controls.Add(CategoryLookUp);
		BottomPanel.Dock = DockStyle.Bottom;
		BottomPanel.Location = new Point(0, 123);
		BottomPanel.Margin = new Padding(0);
		BottomPanel.Name = "pnlBottom";
		BottomPanel.Size = new Size(284, 24);
		BottomPanel.TabIndex = 6;
		CategoryLookUp.Location = new Point(0, 0);
		CategoryLookUp.Margin = new Padding(0);
		CategoryLookUp.Name = "cbChoosenModule";
		CategoryLookUp.Properties.Buttons.AddRange(new EditorButton[1]
		{
			new EditorButton(ButtonPredefines.Combo)
		});
		CategoryLookUp.Properties.Columns.AddRange(new LookUpColumnInfo[1]{new LookUpColumnInfo("Caption", "Caption", 23, FormatType.None, "", true, HorzAlignment.Default, ColumnSortOrder.None, DefaultBoolean.Default)});
		CategoryLookUp.Properties.DisplayMember = "Caption";
		CategoryLookUp.Properties.DropDownRows = 3;
		CategoryLookUp.Properties.NullText = "";
		CategoryLookUp.Properties.ShowFooter = false;
		CategoryLookUp.Properties.ShowHeader = false;
		CategoryLookUp.Properties.ShowLines = false;
		CategoryLookUp.Properties.ValueMember = "Value";
		CategoryLookUp.Size = new Size(132, 20);
		CategoryLookUp.TabIndex = 5;
		base.AutoScaleDimensions = new SizeF(96f, 96f);
		base.AutoScaleMode = AutoScaleMode.Dpi;
		base.Controls.Add(RightPanel);
		base.Controls.Add(BottomPanel);
		base.Margin = new Padding(0);
		base.Name = "BasicTaskUC";
		base.Size = new Size(284, 147);
		base.Load += BasicTaskUC_Load;
		RightPanel.EndInit();
		RightPanel.ResumeLayout(false);
		BottomPanel.EndInit();
		BottomPanel.ResumeLayout(false);
		CategoryLookUp.Properties.EndInit();
		ResumeLayout(false);
	}
}
