/*
 * A DevExpress user control for choosing how consumption is computed: by a precalculated
 * algorithm, by CAN bus data, or by tank, each with its own source editors. The constructor loads
 * the two lookups from the designer parameter list. GetSettings turns the current checks and
 * selections into a new ConsumptionMainSettings, and RestoreSettings does the reverse. Every
 * change to a check edit runs one handler, which enables the matching editors and raises
 * OnChangeConsumptionType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System.ComponentModel;
#nullable enable

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;

public class ConsumptionMainSettingsUC : BasicMainSettingsUC
{
	/// <summary>
	/// Consumption-group expressions. The tank lookup is bound to this list, and RestoreSettings
	/// searches the same list by ParamGuid.
	/// </summary>
	private readonly List<DesignerParamExpression> CurrAllConsumptionConstLnEx;

	private IContainer components;

	private PanelControl panelControl1;

	private CheckEdit chCllByPrecalc;

	private CheckEdit chbCllByCAN;

	private LookUpEdit lkBaseParamLst;

	private LookUpEdit lkByTankParamLst;

	private CheckEdit chbByTank;

	private LabelControl laCoefLbl;

	private ValueOrReestrPopupContainer edCoefficientEdit;

	public event OnChangeConsumptionTypeDelegate? OnChangeConsumptionType;

	/// <summary>
	/// Builds only the layout: the lookups get no data sources and CurrAllConsumptionConstLnEx
	/// stays unassigned.
	/// </summary>
	public ConsumptionMainSettingsUC()
	{
		InitializeComponent();
	}

	public ConsumptionMainSettingsUC(IZennoDor _baseShellProvider, Guid _CurrGuid, List<DesignerParam> _ParamsList)
		: base(_baseShellProvider, _CurrGuid, _ParamsList)
	{
		InitializeComponent();
		lkBaseParamLst.Properties.DataSource = ParamsList.GetCanConsumptionDS(_baseShellProvider);
		CurrAllConsumptionConstLnEx = ParamsList.GetExpressionListByType(ParamGroupType.Consumption);
		lkByTankParamLst.Properties.DataSource = CurrAllConsumptionConstLnEx;
	}

	private void ConsumptionMainSettingsUC_Load(object? sender, EventArgs e)
	{
		// Applies the enabled states for the Precalc default set in InitializeComponent, since no
		// CheckedChanged has fired yet.
		ConsumptionMainSettingsUC_MainSettingsTypeChange(null, EventArgs.Empty);
	}

	public override BasicMainSettings GetSettings()
	{
		ConsumptionMainSettings consumptionMainSettings = new ConsumptionMainSettings();
		// Checked in priority order; if none is checked, ConsumptionType keeps the default of
		// ConsumptionMainSettings.
		if (chCllByPrecalc.Checked)
		{
			consumptionMainSettings.ConsumptionType = ConsumptionType.Precalc;
		}
		else if (chbCllByCAN.Checked)
		{
			consumptionMainSettings.ConsumptionType = ConsumptionType.Can;
		}
		else if (chbByTank.Checked)
		{
			consumptionMainSettings.ConsumptionType = ConsumptionType.ByTank;
		}
		DesignerParamExpression currBaseLn;
		// With no lookup row selected, the field stays at its default rather than being cleared.
		if ((currBaseLn = lkBaseParamLst.GetSelectedDataRow() as DesignerParamExpression) != null)
		{
			consumptionMainSettings.ParamOfConsumptionBaseParamField = currBaseLn.ParamField;
		}
		consumptionMainSettings.CoefficientVoRP = (ValueOrReestrParam)edCoefficientEdit.EditValue;
		edCoefficientEdit.Refresh();
		DesignerParamExpression currByTankLn;
		if ((currByTankLn = lkByTankParamLst.GetSelectedDataRow() as DesignerParamExpression) != null)
		{
			consumptionMainSettings.ParamOfConsumptionByTank = currByTankLn.ParamGuid;
		}
		return consumptionMainSettings;
	}

	public override void RestoreSettings(BasicMainSettings settings)
	{
		// Configures the coefficient editor as a float with default 1 before any type check, so
		// this happens even when the early return below is taken.
		edCoefficientEdit.setAGParams(baseShellProvider, CurrGuid, PropType.Float, false);
		edCoefficientEdit.setDefaultValue(1);
		ConsumptionMainSettings myMainSettings;
		if ((myMainSettings = settings as ConsumptionMainSettings) == null)
		{
			return;
		}
		switch (myMainSettings.ConsumptionType)
		{
		case ConsumptionType.Precalc:
			chCllByPrecalc.Checked = true;
			chbCllByCAN.Checked = false;
			chbByTank.Checked = false;
			// Called directly because CheckedChanged does not fire when the box is already
			// checked, as Precalc is by default. It also runs once more after all three boxes are
			// set.
			ConsumptionMainSettingsUC_MainSettingsTypeChange(chCllByPrecalc, EventArgs.Empty);
			break;
		case ConsumptionType.Can:
			chCllByPrecalc.Checked = false;
			chbCllByCAN.Checked = true;
			chbByTank.Checked = false;
			ConsumptionMainSettingsUC_MainSettingsTypeChange(chbCllByCAN, EventArgs.Empty);
			break;
		case ConsumptionType.ByTank:
			chCllByPrecalc.Checked = false;
			chbCllByCAN.Checked = false;
			chbByTank.Checked = true;
			ConsumptionMainSettingsUC_MainSettingsTypeChange(chbByTank, EventArgs.Empty);
			break;
		}
		// Matched by ParamField against a freshly built data source; if nothing matches, the
		// lookup keeps its current value.
		DesignerParamExpression currBaseLn = ParamsList.GetCanConsumptionDS(baseShellProvider).OfType<DesignerParamExpression>().FirstOrDefault((DesignerParamExpression e) => e.ParamField == myMainSettings.ParamOfConsumptionBaseParamField);
		if (currBaseLn != null)
		{
			lkBaseParamLst.EditValue = currBaseLn.ParamField;
		}
		edCoefficientEdit.EditValue = myMainSettings.CoefficientVoRP;
		edCoefficientEdit.Refresh();
		DesignerParamExpression? obj = CurrAllConsumptionConstLnEx.FirstOrDefault((DesignerParamExpression e) => e.ParamGuid == myMainSettings.ParamOfConsumptionByTank);
		
		if ((object)obj != null)
		{
			lkByTankParamLst.EditValue = obj.ParamGuid;
		}
	}

	private void ConsumptionMainSettingsUC_MainSettingsTypeChange(object? sender, EventArgs e)
	{
		LookUpEdit obj = lkBaseParamLst;
		// Chained assignments: the coefficient editor, its label and the base lookup are enabled
		// only for Precalc, the tank lookup only for ByTank, so CAN disables all four.
		bool flag3 = (edCoefficientEdit.Enabled = chCllByPrecalc.Checked);
		bool value = (laCoefLbl.Enabled = flag3);
		obj.Enabled = value;
		lkByTankParamLst.Enabled = chbByTank.Checked;
		// Subscribers receive true only when the CAN option is selected.
		if (OnChangeConsumptionType != null)
		{
			OnChangeConsumptionType(chbCllByCAN.Checked);
		}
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
	/// The three check edits share RadioGroupIndex 0, so checking one unchecks the others. The
	/// lookups use ParamField and ParamGuid as value members, the same keys GetSettings and
	/// RestoreSettings read and write. The coefficient is limited to between 1E-09 and 9999999.
	/// </summary>
	private void InitializeComponent()
	{
		panelControl1 = new PanelControl();
		chbCllByCAN = new CheckEdit();
		lkByTankParamLst = new LookUpEdit();
		chbByTank = new CheckEdit();
		edCoefficientEdit = new ValueOrReestrPopupContainer();
		laCoefLbl = new LabelControl();
		lkBaseParamLst = new LookUpEdit();
		chCllByPrecalc = new CheckEdit();
		((ISupportInitialize)panelControl1).BeginInit();
		panelControl1.SuspendLayout();
		((ISupportInitialize)chbCllByCAN.Properties).BeginInit();
		((ISupportInitialize)lkByTankParamLst.Properties).BeginInit();
		((ISupportInitialize)chbByTank.Properties).BeginInit();
		((ISupportInitialize)edCoefficientEdit.Properties).BeginInit();
		((ISupportInitialize)lkBaseParamLst.Properties).BeginInit();
		((ISupportInitialize)chCllByPrecalc.Properties).BeginInit();
		SuspendLayout();
		panelControl1.Controls.Add(chbCllByCAN);
		panelControl1.Controls.Add(lkByTankParamLst);
		panelControl1.Controls.Add(chbByTank);
		panelControl1.Controls.Add(edCoefficientEdit);
		panelControl1.Controls.Add(laCoefLbl);
		panelControl1.Controls.Add(lkBaseParamLst);
		panelControl1.Controls.Add(chCllByPrecalc);
		panelControl1.Dock = DockStyle.Fill;
		panelControl1.Location = new System.Drawing.Point(0, 0);
		panelControl1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
		panelControl1.Name = "panelControl1";
		panelControl1.Size = new System.Drawing.Size(444, 90);
		panelControl1.TabIndex = 0;
		chbCllByCAN.Location = new System.Drawing.Point(6, 61);
		chbCllByCAN.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
		chbCllByCAN.Name = "chbCllByCAN";
		chbCllByCAN.Properties.Caption = "По данным CAN шины";
		chbCllByCAN.Properties.CheckStyle = CheckStyles.Radio;
		chbCllByCAN.Properties.RadioGroupIndex = 0;
		chbCllByCAN.Size = new System.Drawing.Size(201, 20);
		chbCllByCAN.TabIndex = 6;
		chbCllByCAN.TabStop = false;
		chbCllByCAN.CheckedChanged += ConsumptionMainSettingsUC_MainSettingsTypeChange;
		lkByTankParamLst.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
		lkByTankParamLst.Location = new System.Drawing.Point(214, 36);
		lkByTankParamLst.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
		lkByTankParamLst.Name = "lkByTankParamLst";
		lkByTankParamLst.Properties.Buttons.AddRange(new EditorButton[1]
		{
			new EditorButton(ButtonPredefines.Combo)
		});
		lkByTankParamLst.Properties.Columns.AddRange(new LookUpColumnInfo[1]
		{
			new LookUpColumnInfo("Name", "Name", 23, FormatType.None, "", true, HorzAlignment.Default, ColumnSortOrder.None, DefaultBoolean.Default)
		});
		lkByTankParamLst.Properties.DisplayMember = "Name";
		lkByTankParamLst.Properties.NullText = "";
		lkByTankParamLst.Properties.ShowFooter = false;
		lkByTankParamLst.Properties.ShowHeader = false;
		lkByTankParamLst.Properties.ShowLines = false;
		lkByTankParamLst.Properties.ValueMember = "ParamGuid";
		lkByTankParamLst.Size = new System.Drawing.Size(225, 20);
		lkByTankParamLst.TabIndex = 5;
		chbByTank.Location = new System.Drawing.Point(6, 33);
		chbByTank.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
		chbByTank.Name = "chbByTank";
		chbByTank.Properties.Caption = "По расходу бака";
		chbByTank.Properties.CheckStyle = CheckStyles.Radio;
		chbByTank.Properties.RadioGroupIndex = 0;
		chbByTank.Size = new System.Drawing.Size(201, 20);
		chbByTank.TabIndex = 4;
		chbByTank.TabStop = false;
		chbByTank.CheckedChanged += ConsumptionMainSettingsUC_MainSettingsTypeChange;
		edCoefficientEdit.Anchor = AnchorStyles.Right | AnchorStyles.Top;
		edCoefficientEdit.Location = new System.Drawing.Point(335, 6);
		edCoefficientEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
		edCoefficientEdit.Name = "edValueRecEdit";
		edCoefficientEdit.Properties.Buttons.AddRange(new EditorButton[1]
		{
			new EditorButton(ButtonPredefines.Combo)
		});
		edCoefficientEdit.Properties.IsFloat = true;
		edCoefficientEdit.Properties.MaxValue = 9999999.0;
		edCoefficientEdit.Properties.MinValue = 1E-09;
		edCoefficientEdit.Properties.PopupFormSize = new System.Drawing.Size(170, 180);
		edCoefficientEdit.Properties.ShowPopupCloseButton = false;
		edCoefficientEdit.Size = new System.Drawing.Size(104, 20);
		edCoefficientEdit.TabIndex = 3;
		laCoefLbl.Anchor = AnchorStyles.Right | AnchorStyles.Top;
		laCoefLbl.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
		laCoefLbl.Appearance.Options.UseFont = true;
		laCoefLbl.AutoSizeMode = LabelAutoSizeMode.Horizontal;
		laCoefLbl.Location = new System.Drawing.Point(319, 5);
		laCoefLbl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
		laCoefLbl.Name = "laCoefLbl";
		laCoefLbl.Size = new System.Drawing.Size(8, 22);
		laCoefLbl.TabIndex = 2;
		laCoefLbl.Text = "*";
		lkBaseParamLst.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
		lkBaseParamLst.Location = new System.Drawing.Point(214, 6);
		lkBaseParamLst.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
		lkBaseParamLst.Name = "lkBaseParamLst";
		lkBaseParamLst.Properties.Buttons.AddRange(new EditorButton[1]
		{
			new EditorButton(ButtonPredefines.Combo)
		});
		lkBaseParamLst.Properties.Columns.AddRange(new LookUpColumnInfo[1]
		{
			new LookUpColumnInfo("Name", "Name", 23, FormatType.None, "", true, HorzAlignment.Default, ColumnSortOrder.None, DefaultBoolean.Default)
		});
		lkBaseParamLst.Properties.DisplayMember = "Name";
		lkBaseParamLst.Properties.NullText = "";
		lkBaseParamLst.Properties.ShowFooter = false;
		lkBaseParamLst.Properties.ShowHeader = false;
		lkBaseParamLst.Properties.ShowLines = false;
		lkBaseParamLst.Properties.ValueMember = "ParamField";
		lkBaseParamLst.Size = new System.Drawing.Size(97, 20);
		lkBaseParamLst.TabIndex = 1;
		chCllByPrecalc.EditValue = true;
		chCllByPrecalc.Location = new System.Drawing.Point(6, 6);
		chCllByPrecalc.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
		chCllByPrecalc.Name = "chCllByPrecalc";
		chCllByPrecalc.Properties.Caption = "По расчётному алгоритму";
		chCllByPrecalc.Properties.CheckStyle = CheckStyles.Radio;
		chCllByPrecalc.Properties.RadioGroupIndex = 0;
		chCllByPrecalc.Size = new System.Drawing.Size(201, 20);
		chCllByPrecalc.TabIndex = 0;
		chCllByPrecalc.CheckedChanged += ConsumptionMainSettingsUC_MainSettingsTypeChange;
		base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
		base.AutoScaleMode = AutoScaleMode.Dpi;
		base.Controls.Add(panelControl1);
		base.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
		base.Name = "ConsumptionMainSettingsUC";
		base.Size = new System.Drawing.Size(444, 90);
		base.Load += new System.EventHandler(ConsumptionMainSettingsUC_Load);
		((ISupportInitialize)panelControl1).EndInit();
		panelControl1.ResumeLayout(performLayout: false);
		((ISupportInitialize)chbCllByCAN.Properties).EndInit();
		((ISupportInitialize)lkByTankParamLst.Properties).EndInit();
		((ISupportInitialize)chbByTank.Properties).EndInit();
		((ISupportInitialize)edCoefficientEdit.Properties).EndInit();
		((ISupportInitialize)lkBaseParamLst.Properties).EndInit();
		((ISupportInitialize)chCllByPrecalc.Properties).EndInit();
		ResumeLayout(performLayout: false);
	}
}
