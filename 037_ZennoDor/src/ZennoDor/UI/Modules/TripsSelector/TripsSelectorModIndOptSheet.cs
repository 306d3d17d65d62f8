/*
 * Builds an option sheet with one labelled lookup for choosing a start position.
 * InitializeComponent creates and binds the controls, and the Load handler then fills the list
 * from four translatable items.
 */
using System;
using GarraTix;
using ZennoDor.Modules.TripsSelector;

namespace ZennoDor.UI.Modules.TripsSelector;

public class TripsSelectorModIndOptSheet : GarraTix.UI.ModuleControl
{
	#region Constructor

	public TripsSelectorModIndOptSheet()
	{
		InitializeComponent();
	}

	private void Form_Load(object sender, EventArgs e)
	{
		this.startPositionComboBox.Properties.DataSource   = startPositionComboBoxItems;
		// Drop-down rows equal the item count, so the popup shows all four items without
		// scrolling.
		this.startPositionComboBox.Properties.DropDownRows = startPositionComboBoxItems.Length;
	}
	#endregion //Constructor

	#region InitializeComponent

	private System.ComponentModel.IContainer? components;
	private DevExpress.XtraEditors.LookUpEdit startPositionComboBox = null!;
	private DevExpress.XtraEditors.LabelControl startPositionLabelControl = null!;

	[Translatable] 
	public LookUpEditItem[] startPositionComboBoxItems = new []
	{
		new LookUpEditItem(ModIndSettings.Position.Start, "HowTo_Start"),
		new LookUpEditItem(ModIndSettings.Position.DestinationPoint, "GoTo_DestinationPoint"),
		new LookUpEditItem(ModIndSettings.Position.StartingPoint, "GoTo_StartingPoint"),
		new LookUpEditItem(ModIndSettings.Position.Off, "HowTo_Off")
	};

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Binds the lookup's EditValue to the "Position" member of bs, so choosing an item writes its
	/// ValueMember value back to the bound object.
	/// </summary>
	private void InitializeComponent()
	{
		this.startPositionComboBox = new DevExpress.XtraEditors.LookUpEdit();
		this.startPositionLabelControl = new DevExpress.XtraEditors.LabelControl();
		((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.startPositionComboBox.Properties)).BeginInit();
		this.SuspendLayout();
		// 
		// startPositionComboBox
		// 
		this.startPositionComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.startPositionComboBox.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bs, "Position", true));
		this.startPositionComboBox.Location      = new System.Drawing.Point(148, 0);
		this.startPositionComboBox.Margin        = new System.Windows.Forms.Padding(0);
		this.startPositionComboBox.Name          = "startPositionComboBox";
		this.startPositionComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]                          {
				 new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.         Combo)
		});
		this.startPositionComboBox.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[]                          {
				 new DevExpress.XtraEditors.Controls.LookUpColumnInfo("StartPosition", "STP")
		});
		this.startPositionComboBox.Properties.DisplayMember           = "StartPosition";
		this.startPositionComboBox.Properties.NullText                = "";
		this.startPositionComboBox.Properties.PopupFormMinSize        = new System.Drawing.Size(20, 0);
		this.startPositionComboBox.Properties.ShowFooter              = false;
		this.startPositionComboBox.Properties.ShowHeader              = false;
		this.startPositionComboBox.Properties.ValueMember             = "Position";
		this.startPositionComboBox.Size                               = new System.Drawing.Size(212, 20);
		this.startPositionComboBox.TabIndex                           = 1;
		// 
		// startPositionLabelControl
		// 
		this.startPositionLabelControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
		this.startPositionLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
		this.startPositionLabelControl.Location = new System.Drawing.Point(0, 0);
		this.startPositionLabelControl.Margin = new System.Windows.Forms.Padding(0);
		this.startPositionLabelControl.Name = "startPositionLabelControl";
		this.startPositionLabelControl.Size = new System.Drawing.Size(148, 20);
		this.startPositionLabelControl.TabIndex = 0;
		this.startPositionLabelControl.Text = "StartPosition";
		// 
		// TripsSelectorModIndOptSheet
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
		this.AutoScaleMode       = System.Windows.Forms.AutoScaleMode.Dpi;
		this.Controls.Add(this.startPositionComboBox);
		this.Controls.Add(this.startPositionLabelControl);
		this.Name                = "TripsSelectorModIndOptSheet";
		this.Size                = new System.Drawing.Size(360, 41);
		this.Text                = "TripsSelectorIndOptSheet";
		this.Load               += new System.EventHandler(Form_Load);
		((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.startPositionComboBox.Properties)).EndInit();
		this.ResumeLayout(performLayout: false);
	}
	#endregion
}
