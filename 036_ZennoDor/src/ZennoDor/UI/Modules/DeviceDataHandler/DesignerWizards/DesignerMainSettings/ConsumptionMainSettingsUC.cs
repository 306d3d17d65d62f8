/*
 * Lets a user pick one of three consumption calculation modes through radio-style check boxes,
 * along with the parameters each mode needs. The constructor fills both lookups. Every radio
 * change, and the Load event once, runs one handler that enables only the chosen mode's inputs and
 * raises OnChangeConsumptionType. GetSettings then reads the controls into a new
 * ConsumptionMainSettings.
 */
#region Using directives

using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;
using DevExpress.XtraEditors;
using GarraTix;

#endregion

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings
{
	public class ConsumptionMainSettingsUC : BasicMainSettingsUC
	{
		#region .ctor

		/// <summary>
		/// Raised with true only when the plain constructive mode is checked, and false for either
		/// other mode.
		/// </summary>
		public event OnChangeConsumptionTypeDelegate OnChangeConsumptionType;

		public ConsumptionMainSettingsUC()
		{
			this.InitializeComponent();
		}

		public  ConsumptionMainSettingsUC(IZennoDor _baseShellProvider, System.Guid _CurrGuid, List<DesignerParam> _ParamsList)
			: base(_baseShellProvider, _CurrGuid, _ParamsList)
		{
			this.InitializeComponent();

			lookUpEdit_ParamOfConsumptionBase.Properties.DataSource = global::ZennoDor.Modules.DeviceDataHandler.Extenders.GetCanConsumptionDS(this.ParamsList, _baseShellProvider, null);

			// Only WebArm-group expressions are offered for the tank-volume lookup.
			m_expList = DesignerParamListExtenders.GetExpressionListByType(this.ParamsList, ParamGroupType.WebArm);
			lookUpEdit_ParamOfConsumption.Properties.DataSource = m_expList;
		}

		/// <summary>
		/// The default radio's EditValue is set before its CheckedChanged handler is attached, so
		/// no change event fires at startup. Calling the handler here syncs the enabled state and
		/// the event with that default.
		/// </summary>
		private void ConsumptionMainSettingsUC_Load(object sender, System.EventArgs e)
		{
			checkEdit_CheckedChanged(null, System.EventArgs.Empty);
		}
		#endregion

		#region Public

		/// <summary>
		/// Returns a fresh object on each call. Only the mode comes from the radios. The base
		/// parameter, coefficient and tank parameter are read whatever mode is checked, and each
		/// lookup field stays unset when nothing is selected.
		/// </summary>
		public override BasicMainSettings GetSettings()
		{
			ConsumptionMainSettings consMainSet = new ConsumptionMainSettings();

			// The radios share group 0, so at most one branch matches. If none is checked,
			// ConsumptionType keeps its default.
			if (checkEdit_RChangeConstructiv.Checked == true) consMainSet.ConsumptionType = ConsumptionType.ChangeConstructiv;
			else if (checkEdit_RConstructiv.Checked == true) consMainSet.ConsumptionType = ConsumptionType.Constructiv;
			else if (checkEdit_RCanByTank.Checked == true) consMainSet.ConsumptionType = ConsumptionType.CanByTank;

			DesignerParamExpression paramOfConsumptionBase = this.lookUpEdit_ParamOfConsumptionBase.GetSelectedDataRow() as DesignerParamExpression;
			if (paramOfConsumptionBase != null) consMainSet.ParamOfConsumptionBaseParamField = paramOfConsumptionBase.ParamField;


			consMainSet.CoefficientVoRP = (ValueOrReestrParam)this.valueOrReestrPopupEdit.EditValue;
			this.valueOrReestrPopupEdit.Refresh();


			DesignerParamExpression paramOfConsumption = lookUpEdit_ParamOfConsumption.GetSelectedDataRow() as DesignerParamExpression;
			// Stores the row's ParamGuid, the same member this lookup uses as its ValueMember.
			if (paramOfConsumption != null) consMainSet.ParamOfConsumptionByTank = paramOfConsumption.ParamGuid;

			return consMainSet;
		}

		#endregion


		#region Private

		/// <summary>
		/// Shared by all three radios. The base lookup, the "=" label and the coefficient editor
		/// are enabled only for corrected constructive mode, and the tank lookup only for
		/// tank-volume mode.
		/// </summary>
		private void checkEdit_CheckedChanged(object sender, System.EventArgs e)
		{
			this.lookUpEdit_ParamOfConsumptionBase.Enabled
				= this.labelControl_CoefficientVoRP.Enabled = this.valueOrReestrPopupEdit.Enabled = checkEdit_RChangeConstructiv.Checked;

			this.lookUpEdit_ParamOfConsumption.Enabled = checkEdit_RCanByTank.Checked;

			if (OnChangeConsumptionType != null)
			{
				OnChangeConsumptionType(checkEdit_RConstructiv.Checked);
			}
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

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>

		private void InitializeComponent()
		{
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.checkEdit_RConstructiv = new DevExpress.XtraEditors.CheckEdit();
            this.lookUpEdit_ParamOfConsumption = new DevExpress.XtraEditors.LookUpEdit();
            this.checkEdit_RCanByTank = new DevExpress.XtraEditors.CheckEdit();
            this.valueOrReestrPopupEdit = new ValueOrReestrPopupContainer();
            this.labelControl_CoefficientVoRP = new DevExpress.XtraEditors.LabelControl();
            this.lookUpEdit_ParamOfConsumptionBase = new DevExpress.XtraEditors.LookUpEdit();
            this.checkEdit_RChangeConstructiv = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_RConstructiv.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_ParamOfConsumption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_RCanByTank.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueOrReestrPopupEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_ParamOfConsumptionBase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_RChangeConstructiv.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.checkEdit_RConstructiv);
            this.panelControl1.Controls.Add(this.lookUpEdit_ParamOfConsumption);
            this.panelControl1.Controls.Add(this.checkEdit_RCanByTank);
            this.panelControl1.Controls.Add(this.valueOrReestrPopupEdit);
            this.panelControl1.Controls.Add(this.labelControl_CoefficientVoRP);
            this.panelControl1.Controls.Add(this.lookUpEdit_ParamOfConsumptionBase);
            this.panelControl1.Controls.Add(this.checkEdit_RChangeConstructiv);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(444, 90);
            this.panelControl1.TabIndex = 0;
            // 
            // checkEdit_RConstructiv
            // 
            this.checkEdit_RConstructiv.Location = new System.Drawing.Point(6, 61);
            this.checkEdit_RConstructiv.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkEdit_RConstructiv.Name = "checkEdit_RConstructiv";
            this.checkEdit_RConstructiv.Properties.Caption = "По конструктивному расходу";
            this.checkEdit_RConstructiv.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkEdit_RConstructiv.Properties.RadioGroupIndex = 0;
            this.checkEdit_RConstructiv.Size = new System.Drawing.Size(201, 20);
            this.checkEdit_RConstructiv.TabIndex = 6;
            this.checkEdit_RConstructiv.TabStop = false;
            this.checkEdit_RConstructiv.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // lookUpEdit_ParamOfConsumption
            // 
            this.lookUpEdit_ParamOfConsumption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lookUpEdit_ParamOfConsumption.Location = new System.Drawing.Point(214, 36);
            this.lookUpEdit_ParamOfConsumption.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lookUpEdit_ParamOfConsumption.Name = "lookUpEdit_ParamOfConsumption";
            this.lookUpEdit_ParamOfConsumption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEdit_ParamOfConsumption.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Param", "Param", 23, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.lookUpEdit_ParamOfConsumption.Properties.DisplayMember = "Param";
            this.lookUpEdit_ParamOfConsumption.Properties.NullText = "";
            this.lookUpEdit_ParamOfConsumption.Properties.ShowFooter = false;
            this.lookUpEdit_ParamOfConsumption.Properties.ShowHeader = false;
            this.lookUpEdit_ParamOfConsumption.Properties.ShowLines = false;
            this.lookUpEdit_ParamOfConsumption.Properties.ValueMember = "ParamGuid";
            this.lookUpEdit_ParamOfConsumption.Size = new System.Drawing.Size(225, 20);
            this.lookUpEdit_ParamOfConsumption.TabIndex = 5;
            // 
            // checkEdit_RCanByTank
            // 
            this.checkEdit_RCanByTank.Location = new System.Drawing.Point(6, 33);
            this.checkEdit_RCanByTank.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkEdit_RCanByTank.Name = "checkEdit_RCanByTank";
            this.checkEdit_RCanByTank.Properties.Caption = "Расчитывается по объему бака";
            this.checkEdit_RCanByTank.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkEdit_RCanByTank.Properties.RadioGroupIndex = 0;
            this.checkEdit_RCanByTank.Size = new System.Drawing.Size(201, 20);
            this.checkEdit_RCanByTank.TabIndex = 4;
            this.checkEdit_RCanByTank.TabStop = false;
            this.checkEdit_RCanByTank.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // valueOrReestrPopupEdit
            // 
            this.valueOrReestrPopupEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.valueOrReestrPopupEdit.Location = new System.Drawing.Point(335, 6);
            this.valueOrReestrPopupEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.valueOrReestrPopupEdit.Name = "valueOrReestrPopupEdit";
            this.valueOrReestrPopupEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.valueOrReestrPopupEdit.Properties.IsFloat = true;
            this.valueOrReestrPopupEdit.Properties.MaxValue = 9999999D;
            this.valueOrReestrPopupEdit.Properties.MinValue = 1E-09D;
            this.valueOrReestrPopupEdit.Properties.PopupFormSize = new System.Drawing.Size(170, 180);
            this.valueOrReestrPopupEdit.Properties.ShowPopupCloseButton = false;
            this.valueOrReestrPopupEdit.Size = new System.Drawing.Size(104, 20);
            this.valueOrReestrPopupEdit.TabIndex = 3;
            // 
            // labelControl_CoefficientVoRP
            // 
            this.labelControl_CoefficientVoRP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl_CoefficientVoRP.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.labelControl_CoefficientVoRP.Appearance.Options.UseFont = true;
            this.labelControl_CoefficientVoRP.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl_CoefficientVoRP.Location = new System.Drawing.Point(319, 5);
            this.labelControl_CoefficientVoRP.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.labelControl_CoefficientVoRP.Name = "labelControl_CoefficientVoRP";
            this.labelControl_CoefficientVoRP.Size = new System.Drawing.Size(8, 22);
            this.labelControl_CoefficientVoRP.TabIndex = 2;
            this.labelControl_CoefficientVoRP.Text = "=";
            // 
            // lookUpEdit_ParamOfConsumptionBase
            // 
            this.lookUpEdit_ParamOfConsumptionBase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lookUpEdit_ParamOfConsumptionBase.Location = new System.Drawing.Point(214, 6);
            this.lookUpEdit_ParamOfConsumptionBase.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lookUpEdit_ParamOfConsumptionBase.Name = "lookUpEdit_ParamOfConsumptionBase";
            this.lookUpEdit_ParamOfConsumptionBase.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEdit_ParamOfConsumptionBase.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Param", "Param", 23, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.lookUpEdit_ParamOfConsumptionBase.Properties.DisplayMember = "Param";
            this.lookUpEdit_ParamOfConsumptionBase.Properties.NullText = "";
            this.lookUpEdit_ParamOfConsumptionBase.Properties.ShowFooter = false;
            this.lookUpEdit_ParamOfConsumptionBase.Properties.ShowHeader = false;
            this.lookUpEdit_ParamOfConsumptionBase.Properties.ShowLines = false;
            this.lookUpEdit_ParamOfConsumptionBase.Properties.ValueMember = ResourceStrings.DecryptString("", 60434);
            this.lookUpEdit_ParamOfConsumptionBase.Size = new System.Drawing.Size(97, 20);
            this.lookUpEdit_ParamOfConsumptionBase.TabIndex = 1;
            // 
            // checkEdit_RChangeConstructiv
            // 
            this.checkEdit_RChangeConstructiv.EditValue = true;
            this.checkEdit_RChangeConstructiv.Location = new System.Drawing.Point(6, 6);
            this.checkEdit_RChangeConstructiv.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.checkEdit_RChangeConstructiv.Name = "checkEdit_RChangeConstructiv";
            this.checkEdit_RChangeConstructiv.Properties.Caption = "По конструктивному расходу, с коррективой";
            this.checkEdit_RChangeConstructiv.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkEdit_RChangeConstructiv.Properties.RadioGroupIndex = 0;
            this.checkEdit_RChangeConstructiv.Size = new System.Drawing.Size(201, 20);
            this.checkEdit_RChangeConstructiv.TabIndex = 0;
            this.checkEdit_RChangeConstructiv.CheckedChanged += new System.EventHandler(this.checkEdit_CheckedChanged);
            // 
            // ConsumptionMainSettingsUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "ConsumptionMainSettingsUC";
            this.Size = new System.Drawing.Size(444, 90);
            this.Load += new System.EventHandler(this.ConsumptionMainSettingsUC_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_RConstructiv.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_ParamOfConsumption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_RCanByTank.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueOrReestrPopupEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_ParamOfConsumptionBase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_RChangeConstructiv.Properties)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

		#endregion

		private readonly List<DesignerParamExpression> m_expList;
		private System.ComponentModel.IContainer components = null;

		private DevExpress.XtraEditors.PanelControl panelControl1;

		private DevExpress.XtraEditors.CheckEdit checkEdit_RConstructiv;
		private DevExpress.XtraEditors.CheckEdit checkEdit_RChangeConstructiv;
		private DevExpress.XtraEditors.LookUpEdit lookUpEdit_ParamOfConsumptionBase;
		private DevExpress.XtraEditors.LookUpEdit lookUpEdit_ParamOfConsumption;
		private DevExpress.XtraEditors.CheckEdit checkEdit_RCanByTank;
		private DevExpress.XtraEditors.LabelControl labelControl_CoefficientVoRP;
		private ValueOrReestrPopupContainer valueOrReestrPopupEdit;

	}
}
