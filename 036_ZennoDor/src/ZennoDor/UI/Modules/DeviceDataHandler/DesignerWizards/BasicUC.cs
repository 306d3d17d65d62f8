/*
 * Provides a base WinForms panel for designer wizard steps, with a right-docked panel holding two
 * buttons and a bottom-docked panel holding an operator drop-down. Setting TypeOfOperator loads
 * the operators for that type into the drop-down and selects the first one. The control's minimum
 * height is its base height plus the bottom panel's height while that panel is kept visible, and
 * SetBottomPanelVisibility grows or shrinks the control to match. Derived panels override the
 * virtual members to supply their height, fill parameters and save or restore settings.
 */
using System;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Localization;
using GarraTix.UI;
using IZennoDor = GarraTix.UI.IZennoDor;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Properties;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards;

public class BasicUC : UserControl
{
	public IZennoDor baseShellProvider;

	public Guid CurrGuid;

	internal List<DesignerParam> ParamsList;

	internal DesignerParamExpression CurrParam;

	private OperatorsList _OperatorsList;

	public ParamGroupType UCType;

	private OperatorType _TypeOfOperator;

	internal List<OperatorItem> OperatorItems;

	public Guid partGuid;

	// BottomPanel's own visibility: its Visible reads false while the control is not shown yet
	private bool bottomPanelVisible;

	private IContainer components;

	internal SimpleButton SettingsButton;

	internal SimpleButton ExpandButton;

	internal PanelControl BottomPanel;

	internal PanelControl RightPanel;

	internal LookUpEdit LookUpEditor;

	public event OnChangeUnitsDelegate OnChangeUnitsEvent;

	public CommonFields Localization => GlobalSettings.CommonFields;

	public OperatorType TypeOfOperator
	{
		get
		{
			return _TypeOfOperator;
		}
		// Creates the operator list on first use, because the setter can run before the Load
		// handler has created it.
		set
		{
			if (_OperatorsList == null)
			{
				_OperatorsList = new OperatorsList(GlobalSettings.CommonFields);
			}
			_TypeOfOperator = value;
			OperatorItems = _OperatorsList.GetOperatorsListByType(TypeOfOperator);
			LookUpEditor.Properties.DataSource = OperatorItems;
			// With no operators for the type, the previous selection is left unchanged.
			if (OperatorItems != null && OperatorItems.Count > 0)
			{
				LookUpEditor.EditValue = OperatorItems.First().Value;
			}
		}
	}

	/// <summary>
	/// The minimum height follows the bottom panel's state, so the setter ignores any assigned
	/// value.
	/// </summary>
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
		// One new Guid goes to partGuid and to both buttons' Tag, so a click handler can tell
		// which panel the button belongs to.
		ExpandButton.Tag = (SettingsButton.Tag = (partGuid = Guid.NewGuid()));
		bottomPanelVisible = BottomPanel.Visible;
	}

	public BasicUC(IZennoDor _baseShellProvider, Guid _CurrGuid, List<DesignerParam> _ParamsList, DesignerParamExpression _currParam)
	{
		InitializeComponent();
		CurrGuid = _CurrGuid;
		baseShellProvider = _baseShellProvider;
		ExpandButton.Tag = (SettingsButton.Tag = (partGuid = Guid.NewGuid()));
		bottomPanelVisible = BottomPanel.Visible;
		this.ParamsList = _ParamsList;
		CurrParam = _currParam;
	}

	/// <summary>
	/// Derived panels override this to change the 42-pixel base before the bottom panel is added.
	/// </summary>
	protected virtual int GetBaseMinHeight()
	{
		return 42;
	}

	protected int GetMinHeight()
	{
		return GetBaseMinHeight() + ((bottomPanelVisible ? true : false) ? BottomPanel.Height : 0);
	}

	private void BasicUC_Load(object sender, EventArgs e)
	{
		// Skipped in the designer, and replaces any list the TypeOfOperator setter has already
		// created.
		if (!base.DesignMode)
		{
			_OperatorsList = new OperatorsList(GlobalSettings.CommonFields);
		}
	}

	internal void NotifyUnitsChanged(string version)
	{
		// The event is raised only when a handler is attached, so a panel with no subscribers does
		// nothing.
		if (this.OnChangeUnitsEvent != null)
		{
			this.OnChangeUnitsEvent(version);
		}
	}

	public void SetBottomPanelVisibility(bool _Visible)
	{
		bool visible = bottomPanelVisible;
		bool flag = _Visible;
		// Acts only on a real change, so a repeated call does not resize the control again. For
		// example, hiding the 21-pixel panel takes a 127-pixel control to 106.
		if (visible != flag)
		{
			bottomPanelVisible = _Visible;
			BottomPanel.Visible = _Visible;
			base.Height += ((_Visible ? true : false) ? BottomPanel.Height : (-BottomPanel.Height));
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
	/// Получение текущих настроек на данной панели в объект класса BasicSettings
	/// </summary>
	public virtual BasicSettings GetSettings()
	{
		return new BasicSettings();
	}

	/// <summary>
	/// Восстановление сохраненных настроек
	/// </summary>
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
		this.RightPanel = new DevExpress.XtraEditors.PanelControl();
		this.ExpandButton = new DevExpress.XtraEditors.SimpleButton();
		this.SettingsButton = new DevExpress.XtraEditors.SimpleButton();
		this.BottomPanel = new DevExpress.XtraEditors.PanelControl();
		this.LookUpEditor = new DevExpress.XtraEditors.LookUpEdit();
		((System.ComponentModel.ISupportInitialize)this.RightPanel).BeginInit();
		this.RightPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)this.BottomPanel).BeginInit();
		this.BottomPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)this.LookUpEditor.Properties).BeginInit();
		base.SuspendLayout();
		this.RightPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		this.RightPanel.Controls.Add(this.ExpandButton);
		this.RightPanel.Controls.Add(this.SettingsButton);
		this.RightPanel.Dock = System.Windows.Forms.DockStyle.Right;
		this.RightPanel.Location = new System.Drawing.Point(189, 0);
		this.RightPanel.Name = "RightPanel";
		this.RightPanel.Size = new System.Drawing.Size(54, 106);
		this.RightPanel.TabIndex = 7;
		this.ExpandButton.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.ExpandButton.Appearance.Font = new System.Drawing.Font("Wingdings 3", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
		this.ExpandButton.Appearance.Options.UseFont = true;
		this.ExpandButton.Location = new System.Drawing.Point(29, 43);
		this.ExpandButton.Name = "MoveLeftSB";
		this.ExpandButton.Size = new System.Drawing.Size(20, 20);
		this.ExpandButton.TabIndex = 1;
		this.ExpandButton.Text = "u";
		this.SettingsButton.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.SettingsButton.Location = new System.Drawing.Point(5, 43);
		this.SettingsButton.Name = "MoveRightSB";
		this.SettingsButton.Size = new System.Drawing.Size(20, 20);
		this.SettingsButton.TabIndex = 0;
		this.SettingsButton.Text = "t";
		this.BottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
		this.BottomPanel.Controls.Add(this.LookUpEditor);
		this.BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.BottomPanel.Location = new System.Drawing.Point(0, 106);
		this.BottomPanel.Name = "ButtomPanel";
		this.BottomPanel.Size = new System.Drawing.Size(243, 21);
		this.BottomPanel.TabIndex = 6;
		this.LookUpEditor.Location = new System.Drawing.Point(0, 0);
		this.LookUpEditor.Name = "OperatorsLookUp";
		this.LookUpEditor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
		{
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
		});
		this.LookUpEditor.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[1]
		{
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name")
		});
		this.LookUpEditor.Properties.DisplayMember = "Name";
		this.LookUpEditor.Properties.DropDownRows = 3;
		this.LookUpEditor.Properties.NullText = "";
		this.LookUpEditor.Properties.ShowFooter = false;
		this.LookUpEditor.Properties.ShowHeader = false;
		this.LookUpEditor.Properties.ShowLines = false;
		this.LookUpEditor.Properties.ValueMember = "Value";
		this.LookUpEditor.Size = new System.Drawing.Size(113, 20);
		this.LookUpEditor.TabIndex = 5;
		base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		base.Controls.Add(this.RightPanel);
		base.Controls.Add(this.BottomPanel);
		base.Name = "BasicUC";
		base.Size = new System.Drawing.Size(243, 127);
		base.Load += new System.EventHandler(BasicUC_Load);
		((System.ComponentModel.ISupportInitialize)this.RightPanel).EndInit();
		this.RightPanel.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)this.BottomPanel).EndInit();
		this.BottomPanel.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)this.LookUpEditor.Properties).EndInit();
		base.ResumeLayout(false);
	}
}
