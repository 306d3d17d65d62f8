#nullable disable

using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ZennoDor.UI.Modules.DeviceDataHandler;

public partial class DeviceDataHandlerGrpComOptGFControlSheet
{
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.GFInputLevel = new DevExpress.XtraEditors.SpinEdit();
		this.GFInputLevelLabel = new DevExpress.XtraEditors.LabelControl();
		this.GFKcStrain = new DevExpress.XtraEditors.SpinEdit();
		this.GFKcStrainLabel = new DevExpress.XtraEditors.LabelControl();
		this.PopupMenu = new DevExpress.XtraBars.BarManager(this.components);
		this.DockTopControl = new DevExpress.XtraBars.BarDockControl();
		this.DockRightControl = new DevExpress.XtraBars.BarDockControl();
		this.DockBottomControl = new DevExpress.XtraBars.BarDockControl();
		this.DockLeftControl = new DevExpress.XtraBars.BarDockControl();
		this.ClearButtonItem = new DevExpress.XtraBars.BarButtonItem();
		this.SetButtonItem = new DevExpress.XtraBars.BarButtonItem();
		this.InitializeButtonItem = new DevExpress.XtraBars.BarButtonItem();
		this.EditPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
		this.GFRelaxationTimeLabel = new DevExpress.XtraEditors.LabelControl();
		this.GFRelaxationTime = new DevExpress.XtraEditors.SpinEdit();
		this.GFRetardationTimeLabel = new DevExpress.XtraEditors.LabelControl();
		this.GFRetardationTime = new DevExpress.XtraEditors.SpinEdit();
		((System.ComponentModel.ISupportInitialize)(this.GFInputLevel.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.GFKcStrain.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.PopupMenu)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.EditPopupMenu)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.GFRelaxationTime.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.GFRetardationTime.Properties)).BeginInit();
		base.SuspendLayout();
		//
		// GFInputLevel
		//
		this.GFInputLevel.EditValue = new decimal(new int[4]);
		this.GFInputLevel.Location = new System.Drawing.Point(120, 0);
		this.GFInputLevel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
		this.GFInputLevel.Name = "GFInputLevel";
		this.GFInputLevel.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
		this.GFInputLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
		{
			new DevExpress.XtraEditors.Controls.EditorButton(),
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
		});
		this.GFInputLevel.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
		this.GFInputLevel.Properties.Increment = new decimal(new int[]
		{
			5,
			0,
			0,
			0
		});
		this.GFInputLevel.Properties.IsFloatValue = false;
		this.GFInputLevel.Properties.Mask.EditMask = "d";
		this.GFInputLevel.Properties.Mask.UseMaskAsDisplayFormat = true;
		this.GFInputLevel.Properties.MaxValue = new decimal(new int[]
		{
			1000,
			0,
			0,
			0
		});
		this.GFInputLevel.Size = new System.Drawing.Size(72, 20);
		this.GFInputLevel.TabIndex = 1;
		this.GFInputLevel.Tag = "SpeedControl.Gain";
		//
		// GFInputLevelLabel
		//
		this.GFInputLevelLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
		this.GFInputLevelLabel.Location = new System.Drawing.Point(0, 0);
		this.GFInputLevelLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
		this.GFInputLevelLabel.Name = "GFInputLevelLabel";
		this.GFInputLevelLabel.Size = new System.Drawing.Size(120, 20);
		this.GFInputLevelLabel.TabIndex = 0;
		this.GFInputLevelLabel.Text = "Сигнал обороти";
		//
		// GFKcStrain
		//
		this.GFKcStrain.EditValue = new decimal(new int[4]);
		this.GFKcStrain.Location = new System.Drawing.Point(120, 24);
		this.GFKcStrain.Margin = new System.Windows.Forms.Padding(0);
		this.GFKcStrain.Name = "GFKcStrain";
		this.GFKcStrain.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
		this.GFKcStrain.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
		{
			new DevExpress.XtraEditors.Controls.EditorButton(),
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
		});
		this.GFKcStrain.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
		this.GFKcStrain.Properties.Increment = new decimal(new int[]
		{
			5,
			0,
			0,
			0
		});
		this.GFKcStrain.Properties.IsFloatValue = false;
		this.GFKcStrain.Properties.Mask.EditMask = "d";
		this.GFKcStrain.Properties.Mask.UseMaskAsDisplayFormat = true;
		this.GFKcStrain.Properties.MaxValue = new decimal(new int[]
		{
			1000,
			0,
			0,
			0
		});
		this.GFKcStrain.Size = new System.Drawing.Size(72, 20);
		this.GFKcStrain.TabIndex = 5;
		this.GFKcStrain.Tag = "SpeedControl.INTC";
		//
		// GFKcStrainLabel
		//
		this.GFKcStrainLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
		this.GFKcStrainLabel.Location = new System.Drawing.Point(0, 24);
		this.GFKcStrainLabel.Margin = new System.Windows.Forms.Padding(0);
		this.GFKcStrainLabel.Name = "GFKcStrainLabel";
		this.GFKcStrainLabel.Size = new System.Drawing.Size(120, 20);
		this.GFKcStrainLabel.TabIndex = 4;
		this.GFKcStrainLabel.Text = "Фільтр обороти";
		//
		// PopupMenu
		//
		this.PopupMenu.DockControls.Add(this.DockTopControl);
		this.PopupMenu.DockControls.Add(this.DockBottomControl);
		this.PopupMenu.DockControls.Add(this.DockLeftControl);
		this.PopupMenu.DockControls.Add(this.DockRightControl);
		this.PopupMenu.Form = this;
		this.PopupMenu.Items.AddRange(new DevExpress.XtraBars.BarItem[]
		{
			this.ClearButtonItem,
			this.SetButtonItem,
			this.InitializeButtonItem
		});
		this.PopupMenu.MaxItemId = 3;
		//
		// DockTopControl
		//
		this.DockTopControl.CausesValidation = false;
		this.DockTopControl.Dock = System.Windows.Forms.DockStyle.Top;
		this.DockTopControl.Location = new System.Drawing.Point(0, 0);
		this.DockTopControl.Manager = this.PopupMenu;
		this.DockTopControl.Size = new System.Drawing.Size(445, 0);
		//
		// DockRightControl
		//
		this.DockRightControl.CausesValidation = false;
		this.DockRightControl.Dock = System.Windows.Forms.DockStyle.Right;
		this.DockRightControl.Location = new System.Drawing.Point(445, 0);
		this.DockRightControl.Manager = this.PopupMenu;
		this.DockRightControl.Size = new System.Drawing.Size(0, 67);
		//
		// DockBottomControl
		//
		this.DockBottomControl.CausesValidation = false;
		this.DockBottomControl.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.DockBottomControl.Location = new System.Drawing.Point(0, 67);
		this.DockBottomControl.Manager = this.PopupMenu;
		this.DockBottomControl.Size = new System.Drawing.Size(445, 0);
		//
		// DockLeftControl
		//
		this.DockLeftControl.CausesValidation = false;
		this.DockLeftControl.Dock = System.Windows.Forms.DockStyle.Left;
		this.DockLeftControl.Location = new System.Drawing.Point(0, 0);
		this.DockLeftControl.Manager = this.PopupMenu;
		this.DockLeftControl.Size = new System.Drawing.Size(0, 67);
		//
		// ClearButtonItem
		//
		this.ClearButtonItem.Caption = "Очистити";
		this.ClearButtonItem.Id = 0;
		this.ClearButtonItem.Name = "ClearButtonItem";
		this.ClearButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ClearButtonItem_ItemClick);
		//
		// SetButtonItem
		//
		this.SetButtonItem.Caption = "Встановити";
		this.SetButtonItem.Id = 1;
		this.SetButtonItem.Name = "SetButtonItem";
		this.SetButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SetButtonItem_ItemClick);
		//
		// InitializeButtonItem
		//
		this.InitializeButtonItem.Caption = "Відновити";
		this.InitializeButtonItem.Id = 2;
		this.InitializeButtonItem.Name = "InitializeButtonItem";
		this.InitializeButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.InitializeButtonItem_ItemClick);
		//
		// EditPopupMenu
		//
		this.EditPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
		{
			new DevExpress.XtraBars.LinkPersistInfo(this.ClearButtonItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.SetButtonItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.InitializeButtonItem)
		});
		this.EditPopupMenu.Manager = this.PopupMenu;
		this.EditPopupMenu.Name = "EditPopupMenu";
		this.EditPopupMenu.ShowCaption = true;
		//
		// GFRelaxationTimeLabel
		//
		this.GFRelaxationTimeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
		this.GFRelaxationTimeLabel.Location = new System.Drawing.Point(226, 24);
		this.GFRelaxationTimeLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
		this.GFRelaxationTimeLabel.Name = "GFRelaxationTimeLabel";
		this.GFRelaxationTimeLabel.Size = new System.Drawing.Size(120, 20);
		this.GFRelaxationTimeLabel.TabIndex = 6;
		this.GFRelaxationTimeLabel.Text = "Час відставання";
		//
		// GFRelaxationTime
		//
		this.GFRelaxationTime.EditValue = new decimal(new int[4]);
		this.GFRelaxationTime.Location = new System.Drawing.Point(346, 24);
		this.GFRelaxationTime.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
		this.GFRelaxationTime.Name = "GFRelaxationTime";
		this.GFRelaxationTime.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
		this.GFRelaxationTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
		{
			new DevExpress.XtraEditors.Controls.EditorButton(),
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
		});
		this.GFRelaxationTime.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
		this.GFRelaxationTime.Properties.IsFloatValue = false;
		this.GFRelaxationTime.Properties.Mask.EditMask = "d";
		this.GFRelaxationTime.Properties.Mask.UseMaskAsDisplayFormat = true;
		this.GFRelaxationTime.Properties.MaxValue = new decimal(new int[]
		{
			1000,
			0,
			0,
			0
		});
		this.GFRelaxationTime.Size = new System.Drawing.Size(72, 20);
		this.GFRelaxationTime.TabIndex = 7;
		this.GFRelaxationTime.Tag = "SpeedControl.INTR";
		//
		// GFRetardationTimeLabel
		//
		this.GFRetardationTimeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
		this.GFRetardationTimeLabel.Location = new System.Drawing.Point(226, 0);
		this.GFRetardationTimeLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
		this.GFRetardationTimeLabel.Name = "GFRetardationTimeLabel";
		this.GFRetardationTimeLabel.Size = new System.Drawing.Size(120, 20);
		this.GFRetardationTimeLabel.TabIndex = 2;
		this.GFRetardationTimeLabel.Text = "Час випередження";
		//
		// GFRetardationTime
		//
		this.GFRetardationTime.EditValue = new decimal(new int[4]);
		this.GFRetardationTime.Location = new System.Drawing.Point(346, 0);
		this.GFRetardationTime.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
		this.GFRetardationTime.Name = "GFRetardationTime";
		this.GFRetardationTime.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
		this.GFRetardationTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
		{
			new DevExpress.XtraEditors.Controls.EditorButton(),
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
		});
		this.GFRetardationTime.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
		this.GFRetardationTime.Properties.IsFloatValue = false;
		this.GFRetardationTime.Properties.Mask.EditMask = "d";
		this.GFRetardationTime.Properties.Mask.UseMaskAsDisplayFormat = true;
		this.GFRetardationTime.Properties.MaxValue = new decimal(new int[]
		{
			1000,
			0,
			0,
			0
		});
		this.GFRetardationTime.Size = new System.Drawing.Size(72, 20);
		this.GFRetardationTime.TabIndex = 3;
		this.GFRetardationTime.Tag = "SpeedControl.INTI";
		//
		// DeviceDataHandlerGrpComOptGFControlSheet
		//
		base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		base.Controls.Add(this.GFInputLevelLabel);
		base.Controls.Add(this.GFInputLevel);
		base.Controls.Add(this.GFRetardationTimeLabel);
		base.Controls.Add(this.GFRetardationTime);
		base.Controls.Add(this.GFKcStrainLabel);
		base.Controls.Add(this.GFKcStrain);
		base.Controls.Add(this.GFRelaxationTimeLabel);
		base.Controls.Add(this.GFRelaxationTime);
		base.Controls.Add(this.DockLeftControl);
		base.Controls.Add(this.DockRightControl);
		base.Controls.Add(this.DockBottomControl);
		base.Controls.Add(this.DockTopControl);
		base.Name = "DeviceDataHandlerGrpComOptGFControlSheet";
		base.SettingsGroupIndex = 1;
		base.Size = new System.Drawing.Size(445, 67);
		this.Text = "Керування обертами";
		base.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.DeviceDataHandlerGrpComOptGFControlSheet_SetControlSettings);
		base.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.DeviceDataHandlerGrpComOptGFControlSheet_GetControlSettings);
		base.Load += new System.EventHandler(this.DeviceDataHandlerGrpComOptGFControlSheet_Load);
		((System.ComponentModel.ISupportInitialize)(this.GFInputLevel.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.GFKcStrain.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.PopupMenu)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.EditPopupMenu)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.GFRelaxationTime.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.GFRetardationTime.Properties)).EndInit();
		base.ResumeLayout(false);
		base.PerformLayout();
	}

	private System.ComponentModel.IContainer components;
	private DevExpress.XtraEditors.LabelControl GFInputLevelLabel;
	private DevExpress.XtraEditors.LabelControl GFKcStrainLabel;
	private DevExpress.XtraEditors.SpinEdit GFInputLevel;
	private DevExpress.XtraEditors.SpinEdit GFKcStrain;
	private DevExpress.XtraBars.BarManager PopupMenu;
	private DevExpress.XtraBars.BarDockControl DockTopControl;
	private DevExpress.XtraBars.BarDockControl DockRightControl;
	private DevExpress.XtraBars.BarDockControl DockBottomControl;
	private DevExpress.XtraBars.BarDockControl DockLeftControl;
	private DevExpress.XtraBars.BarButtonItem ClearButtonItem;
	private DevExpress.XtraBars.BarButtonItem SetButtonItem;
	private DevExpress.XtraBars.BarButtonItem InitializeButtonItem;
	private DevExpress.XtraBars.PopupMenu EditPopupMenu;
	private DevExpress.XtraEditors.LabelControl GFRelaxationTimeLabel;
	private DevExpress.XtraEditors.SpinEdit GFRelaxationTime;
	private DevExpress.XtraEditors.LabelControl GFRetardationTimeLabel;
	private DevExpress.XtraEditors.SpinEdit GFRetardationTime;
}
