using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Localization;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
	public class BasicUC : UserControl
	{
		public IZennoDor baseShellProvider;

		public Guid CurrGuid;

		internal List<DesignerParam> DesignerParams;

		internal DesignerParamExpression CurrentParam;

		private OperatorsList _OperatorsList;

		public ParamGroupType UCType;

		private OperatorType _TypeOfOperator;

		internal List<OperatorItem> OperatorItems;

		public Guid partGuid;

		private System.ComponentModel.IContainer components;

		internal SimpleButton FirstButton;

		internal SimpleButton SecondButton;

		internal PanelControl BottomPanel;

		internal PanelControl RightPanel;

		internal LookUpEdit OperatorLookUp;

		public event OnChangeUnitsDelegate OnChangeUnitsEvent;

		public CommonFields Localization => GlobalSettings.CommonFields;

		public OperatorType TypeOfOperator
		{
			get
			{
				return _TypeOfOperator;
			}
			set
			{
				if (_OperatorsList == null)
				{
					_OperatorsList = new OperatorsList(GlobalSettings.CommonFields);
				}
				_TypeOfOperator = value;
				OperatorItems = _OperatorsList.GetOperatorsListByType(TypeOfOperator);
				OperatorLookUp.Properties.DataSource = OperatorItems;
				if (OperatorItems != null && OperatorItems.Count > 0)
				{
					OperatorLookUp.EditValue = OperatorItems.First().Value;
				}
			}
		}

		public override Size MinimumSize
		{
			get
			{
				return new Size(0, GetMinHeight());
			}
			set
			{
			}
		}

		public virtual int GetHeight()
		{
			return 0;
		}

		public BasicUC()
		{
			InitializeComponent();
			partGuid = Guid.NewGuid();
			FirstButton.Tag = (SecondButton.Tag = partGuid);
		}

		public BasicUC(IZennoDor _baseShellProvider, Guid _CurrGuid, List<DesignerParam> _ParamsList, DesignerParamExpression _currParam)
		{
			InitializeComponent();
			partGuid = Guid.NewGuid();
			FirstButton.Tag = (SecondButton.Tag = partGuid);
			DesignerParams = _ParamsList;
			CurrentParam = _currParam;
			baseShellProvider = _baseShellProvider;
			CurrGuid = _CurrGuid;
		}

		protected int GetMinHeight()
		{
			return GetBaseMinHeight() + ((!BottomPanel.Visible) ? 0 : BottomPanel.Height);
		}

		protected virtual int GetBaseMinHeight()
		{
			return 42;
		}

		private void BasicUC_Load(object sender, EventArgs e)
		{
			if (!base.DesignMode)
			{
				_OperatorsList = new OperatorsList(GlobalSettings.CommonFields);
			}
		}

		internal void RaiseUnitsChanged(string _Param)
		{
			if (this.OnChangeUnitsEvent != null)
			{
				OnChangeUnitsEvent(_Param);
			}
		}

		public void SetBottomPanelVisibility(bool _Visible)
		{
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

		public virtual BasicSettings GetSettings()
		{
			return new BasicSettings();
		}

		public virtual void RestoreSettings(BasicSettings settings)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			RightPanel = new DevExpress.XtraEditors.PanelControl();
			FirstButton = new DevExpress.XtraEditors.SimpleButton();
			SecondButton = new DevExpress.XtraEditors.SimpleButton();
			BottomPanel = new DevExpress.XtraEditors.PanelControl();
			OperatorLookUp = new DevExpress.XtraEditors.LookUpEdit();
			((System.ComponentModel.ISupportInitialize)RightPanel).BeginInit();
			RightPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)BottomPanel).BeginInit();
			BottomPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)OperatorLookUp.Properties).BeginInit();
			SuspendLayout();
			RightPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			RightPanel.Controls.Add(SecondButton);
			RightPanel.Controls.Add(FirstButton);
			RightPanel.Dock = System.Windows.Forms.DockStyle.Right;
			RightPanel.Location = new System.Drawing.Point(189, 0);
			RightPanel.Name = "rightPanel";
			RightPanel.Size = new System.Drawing.Size(54, 106);
			RightPanel.TabIndex = 7;
			FirstButton.Anchor = System.Windows.Forms.AnchorStyles.None;
			FirstButton.Location = new System.Drawing.Point(5, 43);
			FirstButton.Name = "cancelButton";
			FirstButton.Size = new System.Drawing.Size(20, 20);
			FirstButton.TabIndex = 0;
			FirstButton.Text = " ";
			SecondButton.Anchor = System.Windows.Forms.AnchorStyles.None;
			SecondButton.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			SecondButton.Appearance.Options.UseFont = true;
			SecondButton.Location = new System.Drawing.Point(29, 43);
			SecondButton.Name = "acceptButton";
			SecondButton.Size = new System.Drawing.Size(20, 20);
			SecondButton.TabIndex = 1;
			SecondButton.Text = "√";
			BottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			BottomPanel.Controls.Add(OperatorLookUp);
			BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			BottomPanel.Location = new System.Drawing.Point(0, 106);
			BottomPanel.Name = "bottomPanel";
			BottomPanel.Size = new System.Drawing.Size(243, 21);
			BottomPanel.TabIndex = 6;
			OperatorLookUp.Location = new System.Drawing.Point(0, 0);
			OperatorLookUp.Name = "operatorsLUE";
			OperatorLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
			{
				new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			OperatorLookUp.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[1]
			{
				new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Value")
			});
			OperatorLookUp.Properties.DisplayMember = "Value";
			OperatorLookUp.Properties.DropDownRows = 3;
			OperatorLookUp.Properties.NullText = "";
			OperatorLookUp.Properties.ShowFooter = false;
			OperatorLookUp.Properties.ShowHeader = false;
			OperatorLookUp.Properties.ShowLines = false;
			OperatorLookUp.Properties.ValueMember = "Value";
			OperatorLookUp.Size = new System.Drawing.Size(113, 20);
			OperatorLookUp.TabIndex = 5;
			base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			base.Controls.Add(RightPanel);
			base.Controls.Add(BottomPanel);
			base.Name = "BasicUC";
			base.Size = new System.Drawing.Size(243, 127);
			base.Load += new System.EventHandler(BasicUC_Load);
			((System.ComponentModel.ISupportInitialize)RightPanel).EndInit();
			RightPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)BottomPanel).EndInit();
			BottomPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)OperatorLookUp.Properties).EndInit();
			ResumeLayout(false);
		}
	}
}
